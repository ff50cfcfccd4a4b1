/*
 * A skill trigger that plays a configured sound at the owner's position as soon as it starts, then
 * ends at once. ParseParam reads the sound name, the volume percent and the sound type from config
 * columns 5 to 7.
 */
using UnityEngine;

/// <summary>
/// 播放音频
/// </summary>
public class SkillTrigger_PlaySound : SkillTrigger.SkillTriggerBase
{
    private string _soundName;
    private float _volPercent;
    private MgrMusic.SoundType _type;

    public override void Start()
    {
        base.Start();
        MgrMusic.Instance.PlaySound(_subSkill.Ctrl.transform.position, _soundName, _volPercent, _type);
        End();
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);

        _soundName = strs[5].Trim();
        _volPercent = ValueParseTool.ToFloat(strs[6]);
        // The type column holds the integer value of a MgrMusic.SoundType member.
        _type = (MgrMusic.SoundType)ValueParseTool.ToInt(strs[7]);
    }
}
