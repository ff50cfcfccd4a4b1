/*
 * Lets the user spin the player model by dragging with the left mouse button; only mostly
 * horizontal moves rotate it, and drags over UI are ignored.
 */
using UnityEngine;
using DG.Tweening;

public class ModelMono : MonoBehaviour
{

	public Material unknownTexture;
	public Material selectTexture;
	public Material unSelectTexture;
	public SkinnedMeshRenderer smRender;
	public GameObject selectModel;
	public GameObject unKnownModel;
	public Animator playerAni;
	public Vector3 StartPosition;
	public Vector3 previousPosition;
	private Vector3 offset;
	public GameObject armsModel;
	public int heroId;
	private void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			StartPosition= Input.mousePosition;
			previousPosition = Input.mousePosition;
		}
		if (Input.GetMouseButton (0)) {
			// previousPosition is updated before the UI check, so a drag that leaves the UI does
			// not jump.
			offset = Input.mousePosition - previousPosition;
			previousPosition = Input.mousePosition;
			if (CommonFunction.IsPointerOverUIObject ()) {
				return;
			}
			// Skips frames where the cursor is back at the press point.
			if (StartPosition != previousPosition) {
				if(Mathf.Abs (offset.x) >= Mathf.Abs (offset.y))
				{
					// Cross of (dx,0,0) with forward is world minus Y for dx greater than 0 and
					// plus Y for dx less than 0, and the angle in degrees equals the drag length
					// in pixels.
					playerAni.transform.Rotate (Vector3.Cross (new Vector3 (offset.x, 0, 0), Vector3.forward).normalized, offset.magnitude, Space.World);
				}
			}

		}
	}
}
