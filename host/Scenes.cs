// The engine's part of the start: the scenes' root objects and their scripts, as the engine's scene files
// would place them (no level content: engine scenes are not written), and the prefabs the lobby instantiates.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Scene_Ui_New", 0,
            new SceneObject("LaunchManager", typeof(LaunchManager)),
            new SceneObject("MgrNewMain", typeof(MgrNewMain)),
            new SceneObject("Canvas/Ui_Offline", typeof(WndNewMono)),
            new SceneObject("Android2Unity", typeof(Android2Unity)),
            new SceneObject("AdsManager", typeof(AdsManager)),
            new SceneObject("WordsFilter", typeof(WordsFilter)),
            new SceneObject("TimerSystem", typeof(TimerSystem)));

        Engine.RegisterScene("PunBasics_Room_30001", 1, Battle());
        Engine.RegisterScene("PunBasics_Room_30002", 2, Battle());

        Engine.RegisterPrefab("Canvas_Hint", new SceneObject("Canvas_Hint", typeof(HintInstanceMono)));
        Engine.RegisterPrefab("Canvas_OfflineHint", new SceneObject("Canvas_OfflineHint"), new SceneObject("Canvas_OfflineHint/Text", typeof(Text)));
    }

    static SceneObject[] Battle()
    {
        return new[]
        {
            new SceneObject("MyGameManager", typeof(MyGameManager), typeof(GameModeManager)),
            new SceneObject("Extensions", typeof(MyGameMgr_Extensions_Normal), typeof(MyGameMgr_Extensions_Lava), typeof(WarLockScene)),
            new SceneObject("RoomDataManager", typeof(RoomDataManager)),
            new SceneObject("GamePool", typeof(GamePool)),
            new SceneObject("WeaponPool", typeof(WeaponPool)),
            new SceneObject("BuildingPool", typeof(BuildingPool)),
            new SceneObject("SliderBarManager", typeof(SliderBarManager)),
            new SceneObject("Main Camera", typeof(Camera), typeof(FollowTarget)),
            new SceneObject("HpUIRoot", typeof(HpUIRoot)),
            new SceneObject("LavaSystem", typeof(LavaSystem)),
            new SceneObject("LavaDeadLine", typeof(LavaDeadLine)),
        };
    }
}
