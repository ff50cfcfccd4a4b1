/*
 * Kinds of skill trigger step, with explicit values running from 0 to 36 in declaration order and
 * none skipped. Values are written out, so moving a member keeps its number.
 */
using UnityEngine;

namespace SkillTrigger
{
    public enum TriggerType
    {
        /// <summary>
        /// None is zero, so an unassigned field reads as None.
        /// </summary>
        None = 0,
        PlayAnimation = 1,
        PlayStartFx = 2,
        PlayStartFx_CustomDir = 3,
        PlayHitFx = 4,
        PlayFly = 5,
        CheckCollider = 6,
        /// <summary>
        /// Values 7 to 15 are the HitTarget variants that share one name prefix.
        /// </summary>
        HitTarget = 7,
        HitTarget_NullBuff = 8,
        HitTarget_FireSprint = 9,
        HitTarget_NormalSprint = 10,
        HitTarget_LightningSprint = 11,
        HitTarget_FireControl = 12,
        HitTarget_LightningControl = 13,
        HitTarget_LightControl = 14,
        HitTarget_Landmine = 15,
        DartHitTarget = 16,
        PlayDarkBackFly = 17,
        Aim = 18,
        PlayCastFx = 19,
        PlayCurve = 20,
        JumpToBegin =21,
        Jump = 22,
        JumpToPosition = 23,
        HideFx = 24,
        PlayFxAtAtkPos = 25,
        ActiveSelf = 26,
        FlashToPosition=27,
        Flash=28,
        DoubleFxFlyCurve = 29,
        ReturnToBeforeState=30,
        GoBackCurveDart=31,
        PlayCurveFollow=32,
        SetUITab=33,
        PlaySound=34,
        PlayFxByChargeAtk=35,
        BuffFly=36
    }
}
