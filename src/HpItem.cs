/*
 * Keeps an overhead widget for one character: after Init binds a controller and subscribes to its
 * move-skill message, RefreshPos is called with the character's world position to project the
 * widget onto the screen. It hides the widget when HP is empty or the character is dead, and for
 * the local player it advances a cooldown timer that fills Cd and plays a ready effect. Init must
 * run before RefreshPos, SetFace and ClearData, which all use _ctrl.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpItem : MonoBehaviour
{
    public string ID;
    public Text NameText;
    public Image Hp;//血量
    public Text HpText;
    public Text DamageText;
    public Text PlayerStateText;
    public Image Exp;//经验
    public Transform Texts;
    public GameObject face;
    public Text ChatText;
    public Image Cd;
    public GameObject UseSkillFail;
    public GameObject CdOk;
    public GameObject[] Levels;//攀升等级 level 数量
    CharacterBaseCtrl _ctrl;

    RectTransform _rectTrans;
    Camera _3dCamera;
    Camera _2dCamera;

    float _moveSkillCd;//我的技能 cd
    public bool InitDown = false;
    /// <summary>
    /// Counts up from 0 to _moveSkillCd; equal means ready. It is reset to full at Init and while
    /// hidden, so no ready effect fires on reappearing.
    /// </summary>
    private float _cdClockTime;

    private void Start()
    {
        _rectTrans = transform as RectTransform;
        _2dCamera = _rectTrans.root.GetComponent<Camera>();
    }

    public void Init(CharacterBaseCtrl pc, float moveSkillCdTime)
    {
        _ctrl = pc;
        Active(true);
        _moveSkillCd = moveSkillCdTime;
        _cdClockTime = _moveSkillCd;
        // Only the local player's widget shows the cooldown and failure indicators.
        if (_ctrl != PlayerCtrl.LocalPlayerInstance)
        {
            Cd.gameObject.SetActive(false);
            UseSkillFail.SetActive(false);
        }
        else
        {
            Cd.gameObject.SetActive(true);
            UseSkillFail.SetActive(true);
        }
        // ClearData releases this same handler; skipping that leaves the controller calling a
        // destroyed widget.
        _ctrl.Notify.add<bool>((ushort)FightMsg.UseMoveSkill, MoveSkillCD);
    }

    public void Active(bool active)
    {
        // A destroyed Unity object compares equal to null, so calls after destruction return here.
        if (this == null)
        {
            return;
        }
        if (gameObject != null && gameObject.activeSelf != active)
        {
            gameObject.SetActive(active);
            Texts.gameObject.SetActive(active);
        }
    }

    private void MoveSkillCD(bool success)
    {
        if (success)
        {
            // Success restarts the timer at 0; a failed use only plays the failure animation.
            _cdClockTime = 0;
        }
        else
        {
            ShowCdFx(false);
        }
    }

    public void SetFace(GameObject Face)
    {
        face = Face;
        Transform[] trans = face.GetComponentsInChildren<Transform>();
        foreach (Transform t in trans)
        {
            t.gameObject.layer = (LayerMask.NameToLayer("Default"));
        }
        face.transform.parent = _ctrl.transform;
        // With a scale rate of 1 the face sits at y = 2.33 above the character.
        face.transform.localPosition = new Vector3(0, 2.33f - _ctrl.ppData.playerScaleRate + 1f, 0);//设置face 的局部坐标
    }

    public void ClearData()
    {
        _ctrl.Notify.release<bool>((ushort)FightMsg.UseMoveSkill, MoveSkillCD);
        // Texts is put back under this widget so Destroy removes it along with the widget.
        Texts.parent = _rectTrans;
        GameObject.Destroy(gameObject);
    }

    public void ShowCdFx(bool active)
    {
        CdOk.SetActive(active);
        if (active == true)
            CdOk.transform.GetChild(0).GetComponent<Animator>().Play("Cd1_ani 1");
        else
            UseSkillFail.GetComponent<Animator>().Play("Cd1_ani", 0, 0);
    }

    public void RefreshPos(Vector3 pos)
    {
        if (Hp.fillAmount <= 0 || _ctrl == null || _ctrl.HasDead)
        {
            Active(false);
            _cdClockTime = _moveSkillCd;
            return;
        }

        //扫描技能cd
        if (_ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            if (_cdClockTime < _moveSkillCd)
            {
                _cdClockTime += Time.deltaTime;
                // The effect fires once, when the timer crosses the limit; with a 3 s cooldown, Cd
                // reaches 1 after 3 s.
                if (_cdClockTime >= _moveSkillCd)
                {
                    ShowCdFx(true);
                }
            }
            Cd.fillAmount = _cdClockTime / _moveSkillCd;
        }
        ////先计算自己的全局位置
        Vector2 myPos = Camera.main.WorldToScreenPoint(pos + Vector3.up * 0.5f);                        //角色坐标进行转换
        if (_rectTrans == null)
        {
            _rectTrans = transform as RectTransform;
        }
        Vector3 destpos;
        // A null camera maps the screen point as for an overlay canvas.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_rectTrans, myPos, null, out destpos))
        {
            transform.position = destpos;
            Texts.position = destpos;
            if (face != null)
            {
                face.transform.LookAt(FollowTarget.instance.cam.transform);
            }
        }
    }

    public void SetLevel(int level)
    {
    }

    public void SetStars(int count)
    {
        // A count of 3 shows only Levels[2]; 0 or more than the array length shows none.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == (count - 1))
            {
                Levels[i].SetActive(true);
            }
            else
            {
                Levels[i].SetActive(false);
            }
        }
    }

    private void OnDestroy()
    {
        if (face != null)
        {
            // The face goes back to the pool under its object name.
            GamePool.instance.RecycleGO(face.name, face.transform);
        }
    }
}
