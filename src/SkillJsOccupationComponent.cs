/*
 * A skill button gated by the player's occupation value instead of a reuse timer. Init stores the
 * player and dims the icon, and SetReuseTime is overridden to do nothing. Every fifth frame,
 * Update sets the fill to the occupation ratio and enables the joystick only when the fill is
 * full.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillJsOccupationComponent : SkillJsComponent
{
    public Image FillOccupation;
    public Animator FxAnimator;
    public GameObject[] Fxs;

    public Image Bg;

    PlayerCtrl _ctrl;
    int _frame;
    public void Init(PlayerCtrl playerCtrl)
    {
        _ctrl = playerCtrl;
        skillImage.color = new Color(1,1,1,0.5f);
        Bg.color = new Color(1, 1, 1, 0.5f);
    }

    public override void SetReuseTime(float time, Callback callback = null)
    {
        
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        _frame++;
        if(_frame >= 5)
        {
            _frame = 0;
            // Float division: occupation 30 of a max of 120 gives 0.25. Init must have run first,
            // because _ctrl is read here.
            FillOccupation.fillAmount = (float)_ctrl.ppData.Occupation / (int)_ctrl.MaxOccupation;

            if (FillOccupation.fillAmount < 1)
            {
                Js.SetEnable(false);
                // FxAnimator.enabled doubles as the lit/dimmed state, so colours and effects only
                // change on a transition. The Fxs objects are hidden when dimming but are not
                // reactivated here.
                if (FxAnimator.enabled)
                {
                    skillImage.color = new Color(1, 1, 1, 0.5f);
                    Bg.color = new Color(1, 1, 1,0.5f);
                    FxAnimator.enabled = false;
                    for (int i = 0,max = Fxs.Length; i < max; i++)
                    {
                        Fxs[i].SetActive(false);
                    }
                }
            }
            else
            {
                Js.SetEnable(true);
                if (FxAnimator.enabled == false)
                {
                    skillImage.color = new Color(1, 1, 1, 1);
                    Bg.color = new Color(1, 1, 1, 1);
                    FxAnimator.enabled = true;
                }
            }
            
        }
    }
}
