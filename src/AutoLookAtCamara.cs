using UnityEngine;

public class AutoLookAtCamara : MonoBehaviour {
	public LookAtAxis lookAxis;
	/// <summary>
	/// Faces once, on enable; camera moves made later are not followed. Needs a camera tagged
	/// MainCamera.
	/// </summary>
	void OnEnable(){
		Camera camera = Camera.main;
		switch(lookAxis){
			case LookAtAxis.X:
			transform.LookAt(camera.transform.right);
				break;
			case LookAtAxis.Y:
			transform.LookAt(camera.transform.up);
				break;
			case LookAtAxis.Z:
			transform.LookAt(-camera.transform.forward);
				break;
			case LookAtAxis.X_against:
			transform.LookAt(-camera.transform.right);
				break;
			case LookAtAxis.Y_against:
			transform.LookAt(-camera.transform.up);
				break;
			case LookAtAxis.Z_against:
			transform.LookAt(camera.transform.forward);
				break;
		}
	}
}
