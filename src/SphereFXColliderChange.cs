/*
 * Changes a sphere collider's radius each frame by ColliderChange per second, held between
 * InitRaudis and EndRadius, and restarts it from InitRaudis whenever the object is enabled.
 */
using UnityEngine;

public class SphereFxColliderChange : MonoBehaviour
{
	public float InitRaudis;
	public float EndRadius;
	public float ColliderChange;
	public SphereCollider SphereCollider;

	void OnEnable()
	{
		SphereCollider.radius = InitRaudis;
	}

	void Update()
	{
		// With InitRaudis 1, EndRadius 3 and ColliderChange 2, the radius is 2 after half a second
		// and stays at 3 from one second onward.
		SphereCollider.radius = Mathf.Clamp(SphereCollider.radius + (ColliderChange * Time.deltaTime) , InitRaudis , EndRadius);
	}
}
