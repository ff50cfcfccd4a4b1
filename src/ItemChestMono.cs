/*
 * Shows one summon book as a chest slot. SetData stores the entry, sets its icon and switches
 * between a count display and a "none" object; GetCurInfo returns the stored entry and Hide
 * deactivates the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChestMono : MonoBehaviour {
    public GameObject isChosenObj;
    public Text countText;
    public Image chestImage;
    public GameObject objCount;
    public GameObject objNone;
    private RefSummonBook _curInfo;
    public RefSummonBook GetCurInfo() {
        return _curInfo;
    }
	public void SetData (RefSummonBook _info) {
        _curInfo = _info;
        CommonFunction.SetIcon(chestImage, _info.bookIcon);
        ItemInfo tmp = null;
        if (tmp != null)
        {
            CommonFunction.SetObjActive(objCount, true);
            CommonFunction.SetObjActive(objNone, false);
            CommonFunction.SetText(countText, tmp.count.ToString());
            // A zero count falls back to the "none" object even though an item entry exists.
            if (tmp.count == 0)
            {
                CommonFunction.SetObjActive(objCount, false);
                CommonFunction.SetObjActive(objNone, true);
            }
        }
        else
        {
            CommonFunction.SetObjActive(objCount, false);
            CommonFunction.SetObjActive(objNone, true);
        }
	}
    public void Hide() {
        CommonFunction.SetObjActive(gameObject, false);
    }
}
