/*
 * Spins the object each frame by mySpeeds degrees per second about its local axes.
 */
using UnityEngine;

public class RotateAnimation : MonoBehaviour {
	
	public Vector3 mySpeeds = new Vector3(0, 100,0);
	void Update (){
		transform.Rotate (mySpeeds * Time.deltaTime);
	}
}
