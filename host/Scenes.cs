// The engine's part of the start: the scenes' root objects and their scripts, as the engine's scene files
// would place them (no level content: engine scenes are not written), and the prefabs the lobby instantiates.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        List<SceneObject> lobby = new List<SceneObject>
        {
            new SceneObject("LaunchManager", typeof(LaunchManager)),
            new SceneObject("MgrNewMain", typeof(MgrNewMain)),
            new SceneObject("Canvas", typeof(Canvas)),
            new SceneObject("Canvas/Ui_Offline", typeof(WndNewMono)),
            new SceneObject("Canvas/Ui_Offline/wndNewPurchaseMono", typeof(WndNewPurchaseMono)) { Active = false },
            new SceneObject("EventSystem", typeof(EventSystem)),
            new SceneObject("Android2Unity", typeof(Android2Unity)),
            new SceneObject("AdsManager", typeof(AdsManager)),
            new SceneObject("WordsFilter", typeof(WordsFilter)),
            new SceneObject("TimerSystem", typeof(TimerSystem)),
        };
        // The windows, hidden until opened (the main and common ones show from the start).
        foreach (System.Reflection.FieldInfo f in typeof(WndNewMono).GetFields())
            if (typeof(BaseMono).IsAssignableFrom(f.FieldType) && f.Name != "wndNewMainMono" && f.Name != "wndNewCommonMono" && f.Name != "wndNewPurchaseMono")
                lobby.Add(new SceneObject("Canvas/Ui_Offline/" + f.Name, f.FieldType) { Active = false });
        // The top-up window's packs and gifts: buttons whose itemId the scene sets.
        for (int i = 1; i <= 5; i++)
            lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewPurchaseMono/objItem_" + i, typeof(WndNewPurchaseItemMono), typeof(Button)) { Values = { ["itemId"] = "Diamond" + i } });
        for (int i = 1; i <= 3; i++)
            lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewPurchaseMono/objGift_" + i, typeof(WndNewPurchaseGiftItemMono)) { Values = { ["itemId"] = "Gift" + i } });
        Engine.RegisterScene("Scene_Ui_New", 0, lobby.ToArray());

        Engine.RegisterScene("PunBasics_Room_30001", 1, Battle());
        Engine.RegisterScene("PunBasics_Room_30002", 2, Battle());

        // Missing art: the icon prefabs are blank sprite holders.
        Engine.RegisterPrefab("Sprite/*", new SceneObject("Sprite", typeof(SpriteRenderer)));
        Engine.RegisterPrefab("Canvas_Hint", new SceneObject("Canvas_Hint", typeof(HintInstanceMono)));
        Engine.RegisterPrefab("Canvas_OfflineHint", new SceneObject("Canvas_OfflineHint"), new SceneObject("Canvas_OfflineHint/Text", typeof(Text)));
    }

    static SceneObject[] Battle()
    {
        return new[]
        {
            new SceneObject("MyGameManager", typeof(MyGameManager), typeof(GameModeManager)),
            new SceneObject("EventSystem", typeof(EventSystem)),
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
