/*
 * Trigger volume for one grass area. A Player-tagged collider that has a PlayerCtrl is told this
 * area number through PlayerChangeArea when it enters or leaves. For the local player only, it
 * also flips InGrass and raises the InGrassOrLava passive condition. The condition is checked on
 * the game mode's notifier at entry and cancelled on the player's own notifier at exit.
 * GrassColorTween fades the material's alpha.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SingleGrassSystem : MonoBehaviour
{
	MeshRenderer grassMR;
	public string GrassAreaNumber;
	void Awake()
	{
		grassMR = GetComponent<MeshRenderer>();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			PlayerCtrl player = other.GetComponent<PlayerCtrl>();
			if (player != null)
			{
				player.PlayerChangeArea(GrassAreaNumber, true);

				if (player == PlayerCtrl.LocalPlayerInstance)
				{
					player.InGrass = true;
                    GameModeManager.Instance.GameMode.Notify.broadcast((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.InGrassOrLava, new PassiveItemParam(null, new SkillTarget(Vector3.zero, transform.position, player.OwnerID), "0", player.OwnerID));
				}
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			PlayerCtrl player = other.GetComponent<PlayerCtrl>();
			if (player != null)
			{
				player.PlayerChangeArea(GrassAreaNumber, false);

				if (player == PlayerCtrl.LocalPlayerInstance)
				{
					player.InGrass = false;
					player.Notify.broadcast((ushort)FightMsg.CancelPassive, SkillTrigger.ConditionType.InGrassOrLava, false);
				}
			}
		}
	}

	[Beebyte.Obfuscator.SkipRenameAttribute]
	IEnumerator GrassColorTween(float targerA)
	{
		yield return null;
		// Reading grassMR.material gives this renderer its own material instance, so the fade
		// affects only this patch.
		float currentA = grassMR.material.GetColor("_Color").a;

		while (currentA != targerA)
		{
			// Alpha moves 15% of the remaining gap each frame and snaps once within 0.02, so the
			// loop always ends. Going from 1 to 0.3, it steps 0.895, then 0.806, and so on.
			currentA = Mathf.Lerp(currentA, targerA, 0.15f);
			if (Mathf.Abs(currentA - targerA) < 0.02f)
				currentA = targerA;
			grassMR.material.SetColor("_Color", new Color(1, 1, 1, currentA));
			yield return new WaitForEndOfFrame();
		}
	}
}
