/*
 * Handles colliders tagged Player entering or leaving this trigger by fetching their PlayerCtrl;
 * GrassAreaNumber is set per instance.
 */
using UnityEngine;
public class GrassSystem : MonoBehaviour {

    public int GrassAreaNumber;

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			PlayerCtrl playerCtrl = other.GetComponent<PlayerCtrl>();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			PlayerCtrl playerCtrl = other.GetComponent<PlayerCtrl>();
		}
	}
}
