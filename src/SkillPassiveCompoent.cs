/*
 * Shows one passive skill in the UI. SetRefSkill keeps the passive data and player for the
 * read-only properties and sets the icon and name. The skillLvl text is not filled here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillPassiveCompoent : MonoBehaviour
{
    [Tooltip("被动技能专用")]
    public GameObject skillButton;
    public Image skillImage;
    public Text skillLvl;
    public Text skillName;

    private PlayerCtrl _playerCtrl;
    public PlayerCtrl PlayerCtrl { get { return _playerCtrl; } }

    private PassiveData _passiveDt;
    public PassiveData PassiveDt { get { return _passiveDt; } }

    public void SetRefSkill(PassiveData dt, PlayerCtrl playerCtrl)
    {
        _passiveDt = dt;
        _playerCtrl = playerCtrl;

        CommonFunction.SetIcon(skillImage, dt.Icon_Id);
        CommonFunction.SetText(skillName, dt.Name);
    }
}
