/*
 * Abstract contract for a match mode. It has a state moving from None to Start to End, an event
 * hub exposed through Notify, and hooks for setup, per-frame update, per-second countdown, game
 * over and cleanup.
 */
using UnityEngine;

public abstract class GameModeBase
{

    public enum ModeState
    {
        None,
        Start,
        End
    }

    protected ModeState _modeState;

    public ModeState ModeState1
    {
        get { return _modeState; }
    }

    protected TimerSystem.Timer _gameTime;

    protected EventNotifyBase<ushort> _notify;

    public EventNotifyBase<ushort> Notify
    {
        get { return _notify; }
    }

    public abstract void Init();

    protected abstract void GameStart(object[] data);

    public abstract void OnUpdate();

    public abstract void GameOver();

    public abstract void Clear();

    public abstract void GameCountDownEverySec(int nowTime);

}
