/*
 * Turns the object once, each time it is enabled, so that its forward axis lines up with one axis
 * of the main camera; camera moves after that are not followed.
 */
using UnityEngine;

public class AutoLookAtCamara : MonoBehaviour {
	public LookAtAxis lookAxis;
	void OnEnable(){
		Camera camera = Camera.main;
		switch(lookAxis){
			case LookAtAxis.X:
			transform.LookAt(transform.position + camera.transform.right);
				break;
			case LookAtAxis.Y:
			transform.LookAt(transform.position + camera.transform.up);
				break;
			case LookAtAxis.Z:
			// Looks along minus camera forward, so the object's forward points back toward the
			// camera.
			transform.LookAt(transform.position - camera.transform.forward);
				break;
			case LookAtAxis.X_against:
			transform.LookAt(transform.position - camera.transform.right);
				break;
			case LookAtAxis.Y_against:
			transform.LookAt(transform.position - camera.transform.up);
				break;
			case LookAtAxis.Z_against:
			transform.LookAt(transform.position + camera.transform.forward);
				break;
		}
	}
}
