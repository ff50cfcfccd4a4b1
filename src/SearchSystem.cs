/*
 * Finds the nearest living, visible enemy of the local player within a capped horizontal radius of
 * fromPC, and turns direction_T toward it. Start subscribes SearchImmediatly to fromPC's
 * SearchEnemy message, so fromPC must be set before Start; BeginSearch can also supply it. Each
 * search stores its result in temp_T, and SkillEventComponent reads temp_T after broadcasting that
 * message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SearchSystem : MonoBehaviour
{

	bool needSearch;

	public PlayerCtrl fromPC;
	public Transform direction_T;
	[HideInInspector]public Transform temp_T;

	int frameCounter;
	List<PlayerCtrl> aroundPlayers = new List<PlayerCtrl>();

	// Use this for initialization
	void Start()
	{
		fromPC.Notify.add<float>((ushort)FightMsg.SearchEnemy, SearchImmediatly);
	}

	void SearchImmediatly(float dis)
	{
		temp_T = GetTarget(dis);
		if (temp_T != null)
		{
			fromPC.ResetLastDir();
			Vector3 playerPos = temp_T.position;
			// The target point is lifted or lowered to direction_T's own height, so LookAt turns
			// it only around the vertical axis.
			playerPos.y = direction_T.position.y;
			direction_T.LookAt(playerPos);
		}
		else if (!fromPC.characterAni.Equals(null))
		{//角色直接拿转给角色身体的转角
			direction_T.rotation = fromPC.characterAni.transform.rotation;
		}
	}

	public Transform GetTarget(float dis)
	{
		Transform finalResult = null;
		// The radius is capped at 12. A request of 20 searches 12, compared squared as 144; a
		// player 5 units away horizontally gives 25 and is kept unless a closer one follows.
		dis = Mathf.Min(dis, 12f);
		float lastMinDis = dis * dis;
		int count = RoomDataManager.instance.GetAllPlayerData().Count;
		for (int i = 0; i < count; i++)
		{
			if (RoomDataManager.instance.GetAllPlayerData()[i] != null)
			{
				var tarPlayer = RoomDataManager.instance.GetAllPlayerData()[i].BaseCtrl;
				// Exclusion and the side check use the local player, while distances are measured
				// from fromPC.
				if (tarPlayer != null &&
					tarPlayer != PlayerCtrl.LocalPlayerInstance &&
					tarPlayer.Health > 0 &&
					(tarPlayer.playerStateNum[(int)PlayerState.Invisible] == 0) &&
					PlayerCtrl.LocalPlayerInstance.SideID != tarPlayer.SideID)
				{
					var playerPos = fromPC.transform.position - tarPlayer.transform.position;
					playerPos.y = 0;
					var playerSqrDIs = Vector3.SqrMagnitude(playerPos);
					// Strict less-than keeps the earlier player when two are at equal distance.
					if (playerSqrDIs < lastMinDis)
					{
						lastMinDis = playerSqrDIs;
						finalResult = tarPlayer.transform;
					}
				}
			}
		}
		return finalResult;
	}

	public void BeginSearch(PlayerCtrl from, Transform dir_t)
	{
		fromPC = from;
		direction_T = dir_t;
		needSearch = true;
	}
}
