/*
 * Hides the object and its children on Start and schedules DelayFunc to reactivate them after
 * delayTime seconds.
 */
using UnityEngine;

public class Delay : MonoBehaviour {
	//延迟时间
	public float delayTime = 1.0f;
	
	void Start() {
		gameObject.SetActiveRecursively(false);
		Invoke("DelayFunc",delayTime);
	}
	void DelayFunc() {
		gameObject.SetActiveRecursively(true);
	}
}
