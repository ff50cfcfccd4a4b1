/*
 * Inspector references for a guide panel with a countdown, title, guide text, tips and a close
 * button.
 */
using UnityEngine;
using UnityEngine.UI;



public class WndNewGuidePanelMono : BaseMono
{
    public Text TxtCountDownTime;
    public GameObject CloseBtn;
    public GameObject CountDownObj;
    public GameObject GuideTxtObj;
    public Text TitleTxt;
    public GameObject TipsObj;
    public Text TipsTxt;

}
