/*
 * Fits the second rect into a centred band on very tall screens. It reads the first rect's size.
 * When height divided by width exceeds 2, it insets the second rect top and bottom so its height
 * becomes twice the width.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleUIAdapt : MonoBehaviour
{

    public RectTransform _rectInfo_1, _rectInfo_2;

    void Start()
    {
        //适配ipad系列标准屏
        DebugGame.Log("Canvas:" + _rectInfo_1.sizeDelta.x + " , UI_Offline right: " +  _rectInfo_1.sizeDelta.y, DebugColor.Blue);

        float screen_width = _rectInfo_1.sizeDelta.x;
        float screen_height = _rectInfo_1.sizeDelta.y;
        float offset = screen_height / screen_width;

        if (offset > 2f)
        {
            DebugGame.Log("UI_Offline left:" + _rectInfo_2.offsetMin.x + " , UI_Offline right: " + _rectInfo_2.offsetMax.x);
            screen_width *= 2f;
            // Example: 1080 by 2400 gives a ratio of 2.22 and a doubled width of 2160, so the
            // inset is (2400 - 2160) / 2 = 120 at the bottom and the top.
            float offset_update = (screen_height - screen_width) / 2f;
            _rectInfo_2.offsetMin = new Vector2(0f, offset_update);
            _rectInfo_2.offsetMax = new Vector2(0, -offset_update);
            DebugGame.Log("UI_Offline new left:" + _rectInfo_2.offsetMin.x + " , UI_Offline new right: " + _rectInfo_2.offsetMax.x);
        }

    }

    
}
