/*
 * Deactivates this object and its children on start, then schedules DelayFunc to reactivate them
 * delayTime seconds later.
 */
using UnityEngine;

namespace BRIBETEC
{	
	public class Delay : MonoBehaviour {
		
		public float delayTime = 1.0f;			
		// Use this for initialization
		void Start () {
			gameObject.SetActiveRecursively(false);
			Invoke("DelayFunc",delayTime);
			
		}
		void DelayFunc()
		{
			gameObject.SetActiveRecursively(true);
		}
	
	}
}
