/*
 * Plain data holder for where a skill starts and what it aims at: start rotation, start position,
 * target id, target type, a relative-rotation flag and press time. It is filled either through the
 * parameterless constructor and property setters, as PhotonReceive does, or through the full
 * constructor, as ParseRune_Appoint does. The full constructor leaves PressTime at 0.
 */
using System;
using UnityEngine;

public class SkillTarget
{
    private Vector3 _startEuler;
    private Vector3 _startPos;
    private String _targetId;
    private bool _relativeEuler;

    private SkillTargetEnum _targetType;

    /// <summary>
    /// 按键按了多长时间
    /// </summary>
    private float _pressTime;

    public SkillTarget() {
    }

    /// <summary>
    /// The rotation comes before the position, and both are Vector3, so swapped arguments compile
    /// without error; targetType defaults to Enemy and relativeEuler to false.
    /// </summary>
    public SkillTarget(Vector3 startEuler, Vector3 pos, String targetId, SkillTargetEnum targetType = SkillTargetEnum.Enemy,bool relativeEuler = false)
    {
        this._startEuler = startEuler;
        this._startPos = pos;
        this._targetId = targetId;
        this._targetType = targetType;
        this._relativeEuler = relativeEuler;
    }

    public Vector3 StartEuler
    {
        get { return _startEuler; }
        set { this._startEuler = value; }
    }

    public Vector3 StartPos
    {
        get { return _startPos; }
        set { this._startPos = value; }
    }

    public string TargetId
    {
        get { return _targetId; }
        set { this._targetId = value; }
    }

    public SkillTargetEnum TargetType
    {
        get { return _targetType; }
        set { this._targetType = value; }
    }

    public float PressTime
    {
        get
        {
            return _pressTime;
        }

        set
        {
            _pressTime = value;
        }
    }

    public bool RelativeEuler
    {
        get
        {
            return _relativeEuler;
        }

        set
        {
            _relativeEuler = value;
        }
    }
}
