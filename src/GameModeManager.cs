/*
 * Scene component that picks the match mode from the room type and creates it. It then forwards
 * Unity's update and destroy calls, and the per-second countdown, to that mode. Start also makes
 * sure a TimerSystem exists and registers the skill trigger manager and its parser.
 */
using UnityEngine;

public class GameModeManager : MonoBehaviour
{

    private static GameModeManager _instance;

    public static GameModeManager Instance
    {
        get { return _instance; }
    }

    protected GameModeBase _gameMode;

    public GameModeBase GameMode
    {
        get { return _gameMode; }
    }

    //额外功能，全局
    public MyGameMgr_Extensions_Normal Extension;

    private void Start()
    {
        // Instance stays null until this Start runs, so code running in an earlier Awake or Start
        // sees null.
        _instance = this;
        if (TimerSystem.Inst == null)
        {
            GameObject obj = new GameObject("TimerSystem");
            obj.AddComponent<TimerSystem>();
        }

        InitMode();
    }

    void InitMode()
    {
        switch (GameDataManager.RoomType)
        {
            case RoomType.TeamRank:
            case RoomType.SelfRoom:
            case RoomType.GuideRoom:
                _gameMode = new GameMode_Normal();
                break;
            case RoomType.LavaRank:
                _gameMode = new GameMode_WarlockBattle();
                break;
            case RoomType.LavaRankDeadFight:
                _gameMode = new GameMode_WarlockDeadFight();
                break;
            case RoomType.LavaGuide:
                _gameMode = new GameMode_WarlockGuide();
                break;
            case RoomType.SoloRank:
                _gameMode = new GameMode_SoloRank();
                break;
            // Any room type not listed gets the plain base behaviour.
            default:
                _gameMode = new GameModeBasic();
                break;
        }
        if (_gameMode != null)
        {
            _gameMode.Init();
        }

        //添加技能触发管理器
        gameObject.AddComponent<SkillTrigger.SkillTriggerManager>();
        SkillTrigger.ParseSkillTxt.Instance.Init();
    }

    void Update()
    {
        _gameMode.OnUpdate();
    }

    void OnDestroy()
    {
        _gameMode.Clear();
        GamePool.instance.RecycleRunningFxs();
    }


    /// <summary>
    /// Entry point for the per-second tick; all countdown logic lives in the active mode.
    /// </summary>
    public void GameModeCountDownEverySec(int nowTime)
    {
        _gameMode.GameCountDownEverySec(nowTime);
    }

}
