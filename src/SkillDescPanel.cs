/*
 * Tooltip panel for a rune skill. Show looks up the name and description by skill id, takes the CD
 * from the runtime data, and places Root beside the given transform; Hide deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillDescPanel : MonoBehaviour
{
	public GameObject Root;
	public Text SkillName;
	public Text SkillDesc;
	public Text Tag;
	public Text Cd;

	public void Show(Transform parent, RuneSkillData dt)
	{
		RefRuneSkillData showData = BaseRefDataSingleton<RefRuneSkillDataList>.Instance.GetDataByRuneSkillId(dt.SkillId);
		Root.transform.parent = parent.parent;
		Root.SetActive(true);
		SkillName.text = showData.Name;
		SkillDesc.text = showData.Desc;
		Cd.text = dt.CD.ToString();
		Root.transform.position = parent.TransformPoint(new Vector3(-233, 156, 0));
	}
	
	public void Hide()
	{
		Root.SetActive(false);
	}
}
