//豆子类
using DG.Tweening;
using Photon.Pun;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Collectible bean. A trigger touch by a "Collector" asks the game manager to make it fly;
/// BeginFly then lets Update pull it toward the player until it is within 0.3 units. There it
/// grants exp and returns to the pool.
/// </summary>
public class BeanSystem : MonoBehaviour
{
    [HideInInspector]
    public string beanID;
    [HideInInspector]
    public int beanType = 1;

    [HideInInspector]
    public int beanExp;

    public SpriteRenderer beanIcon;
    [HideInInspector]
    public RefSkill beanRefSkill;

    /// <summary>
    /// Blocks pickup during the 0.5 s jump tween and after a pickup request has been sent, so the
    /// request goes out once; OnDisable resets it.
    /// </summary>
    private bool isLock;
    private Sequence myJumpSeq;

    private PlayerCtrl _target;
    private bool _startFly;
    /// <summary>
    /// Starts at 0.3 and grows by 0.02 each frame, capped at 1.
    /// </summary>
    private float _flyRate;

    public void BeginFly(string playerID)
    {
        _target = RoomDataManager.instance.GetPlayerCtrl(playerID) as PlayerCtrl;
        if (_target != null)
        {
            _startFly = true;
            if (myJumpSeq != null && myJumpSeq.IsPlaying())
            {
                myJumpSeq.Kill();
            }
            _flyRate = 0.3f;
        }
        else
        {
            _startFly = false;
            DebugGame.LogError("豆子追踪玩家为空playerID=" + playerID);
            // With no player to follow, the bean goes straight back to the pool.
            GetComponent<BuildingPoolTick>().DestorySelf();
        }
    }

    /// <summary>
    /// When _isDeath is true, the bean appears at _deathPos and then jumps to _locPos.
    /// </summary>
    public void UpdatePosition(Vector3 _locPos, Vector3 _deathPos, bool _isDeath)
    {
        if (!_isDeath)
        {

            transform.position = _locPos;
        }
        else
        {
            transform.position = _deathPos;
            StartCoroutine(AddBeansObj_Delay(this.gameObject, _locPos));
        }
    }

    public void SetRefSkill(int skID)
    {
        beanRefSkill = RefSkillList.Instance.GetRefSkillBySkillId(skID);
        CommonFunction.SetIcon(beanIcon, beanRefSkill.skillIcon);
    }
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator AddBeansObj_Delay(GameObject obj, Vector3 targetPos)
    {
        myJumpSeq = obj.transform.DOJump(targetPos, 0.75f, 1, 0.5f).SetEase(Ease.Linear);
        isLock = true;
        yield return new WaitForSeconds(0.5f);
        isLock = false;
    }

    private void Update()
    {
        if (!_startFly)
        {
            return;
        }
        // 0.09 is a squared distance, so the bean flies until it is within 0.3 units.
        if (_target != null && Vector3.SqrMagnitude(_target.transform.position - transform.position) > 0.09f)
        {
            // At rate 0.3 and 10 units away, the bean moves 3 units this frame; the next frame
            // uses 0.32.
            transform.position = Vector3.Lerp(transform.position, _target.transform.position, _flyRate);
            _flyRate = Mathf.Clamp(_flyRate + 0.02f, 0.3f, 1f);
        }
        else
        {
            int exp = 0;
            var rnd = new System.Random();
            int packageRatio = 0; //随机包大于此数才生成

            // Types 0, 1 and 2 give 1, 4 and 16 exp, types 3 and 4 give none, and any other type
            // gives 1 or 2 because Next excludes its upper bound.
            switch (beanType)
            {
                case 0:
                    exp = 1;
                    break;
                case 1:
                    exp = 4;
                    break;
                case 2:
                    exp = 16;
                    break;
                case 3:
                    exp = 0;
                    break;
                case 4: // 主人吃实例追随物
                    exp = 0;
                    break;
                default:
                    exp = rnd.Next(1, 3);
                    break;
            }
            if (_target != null)
            {
                _target.EatBean(beanID, exp, beanType, packageRatio);
            }

            // Returned to the pool instead of destroyed; clearing _startFly stops Update from
            // acting again.
            GetComponent<BuildingPoolTick>().DestorySelf();
            _startFly = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {


        CheckPick(other);
    }

    private void OnTriggerStay(Collider other)
    {

        CheckPick(other);
    }

    private void CheckPick(Collider other)
    {
        if (!isLock && other.CompareTag("Collector"))
        {
            var playerCtrl = other.transform.root.gameObject.GetComponent<PlayerCtrl>();
            // Only the client that owns a living player sends the fly request.
            if (playerCtrl != null && playerCtrl.photonView.IsMine && playerCtrl.HasDead == false)
            {
                isLock = true;
                MyGameManager.Instance.BeanWannaFly(beanID, playerCtrl.OwnerID);
            }
        }
    }

    /// <summary>
    /// Pooled beans are disabled on recycle, so clearing the flags here lets a reused bean start
    /// fresh.
    /// </summary>
    private void OnDisable()
    {
        isLock = false;
        _startFly = false;
    }
}
