/*
 * Holds Inspector references for a passive skill panel: four icon and name pairs and one
 * description text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassiveSkillInfoMono : BaseMono
{

    public Image Passive_Icon1;
    public Text Name1;
    public Image Passive_Icon2;
    public Text Name2;
    public Image Passive_Icon3;
    public Text Name3;
    public Image Passive_Icon4;
    public Text Name4;
    public Text Txt_Des;

}
