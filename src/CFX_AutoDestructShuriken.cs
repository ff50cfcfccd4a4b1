/*
 * Every half second, checks whether the particle system and its children have finished; then it
 * either deactivates or destroys the object.
 */
using UnityEngine;
using System.Collections;
using Beebyte.Obfuscator;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	[SkipRename]
	IEnumerator CheckIfAlive ()
	{
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				// Deactivating keeps the object for reuse, and OnEnable restarts the check when it
				// is enabled again.
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
