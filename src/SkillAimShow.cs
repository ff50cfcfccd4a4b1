/*
 * Holds an aim indicator's owner, its recolourable image transforms and a position callback;
 * disabling it calls SetShowColor(false).
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillAimShow : MonoBehaviour
{
	public PlayerCtrl fromPC;
	public List<Transform> needChangeColorImageList;

	public System.Action<Vector3> onTriggerCollis;

	bool _isTrigger;

	public void SetShowColor(bool inCancel)
	{
		for (int i = 0; i < needChangeColorImageList.Count; i++) {
		}
	}

	void OnDisable()
	{
		SetShowColor (false);
	}
}
