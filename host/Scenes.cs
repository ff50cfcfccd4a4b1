// The engine's part of the start: the scenes' root objects and their scripts, as the engine's scene files
// would place them (no level content: engine scenes are not written), and the prefabs the lobby instantiates.
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        List<SceneObject> lobby = new List<SceneObject>
        {
            // Its tutorial level is left empty: the code loads it from Resources.
            new SceneObject("LaunchManager", typeof(LaunchManager)) { Values = { ["GuidePlane"] = null } },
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
        // The shop: each tab's scroll holds its grid, each group its texts and button; the row templates (cloned per
        // skin / weapon) are buttons, hidden themselves.
        foreach (string path in new[] { "objScrollSkin/objGridSkin", "objScrollArms/objGridArms", "objUnlocked/txtUnlocked_Language", "objGroupQuest/txtQuestName",
            "objGroupQuest/txtQuestFill", "objGroupPurchaseGold/btnUnlockPurchaseGold", "objGroupPurchaseGold/txtUnlockGold_Language",
            "objGroupPurchaseGold/txtUnlockGold_Value", "objGroupPurchaseDiamond/btnUnlockPurchaseDiamond" })
            lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewShopMono/" + path, path.Contains("/txt") ? new[] { typeof(Text) } : new System.Type[0]));
        lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewShopMono/objItemSkin", typeof(WndNewShopItemMono), typeof(Button)) { Active = false });
        lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewShopMono/objItemArms", typeof(WndNewShopItemMono), typeof(Button)) { Active = false });
        // The result's rank bar and the lottery's Return button open with their tween.
        lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewResultMono/objFillAni", typeof(EasyTween)));
        lobby.Add(new SceneObject("Canvas/Ui_Offline/wndNewLotteryMono/btnReturn", typeof(EasyTween)));
        Engine.RegisterScene("Scene_Ui_New", 0, lobby.ToArray());

        Engine.RegisterScene("PunBasics_Room_30001", 1, Battle("", typeof(MyGameMgr_Extensions_Normal)));
        Engine.RegisterScene("PunBasics_Room_30002", 2, Battle("", typeof(MyGameMgr_Extensions_Normal)));
        // The tutorial's level is a prefab that the lobby instantiates, with the same root scripts.
        List<SceneObject> guide = new List<SceneObject> { new SceneObject("GuidePlane") };
        guide.AddRange(Battle("GuidePlane/", typeof(MyGameMgr_Extensions_LavaGuide)));
        Engine.RegisterPrefab("GuidePlane", guide.ToArray());

        // Missing art: the icon prefabs hold a blank sprite.
        Engine.RegisterPrefab("Sprite/*", new SceneObject("Sprite", typeof(SpriteRenderer)) { Values = { ["m_Sprite"] = Resources.Load<Sprite>("Sprite") } });
        // The lobby's hero models carry their preview script (with its weapon mount).
        Engine.RegisterPrefab("ModelUi/*", new SceneObject("Hero", typeof(ModelMono)));
        // The quit prompt's message holds the editor's default text until Android2Unity fills it in.
        Engine.RegisterPrefab("Canvas_Hint", new SceneObject("Canvas_Hint", typeof(HintInstanceMono)),
            new SceneObject("Canvas_Hint/contentText", typeof(Text)) { Values = { ["m_Text"] = "New Text" } });
        Engine.RegisterPrefab("Canvas_OfflineHint", new SceneObject("Canvas_OfflineHint"), new SceneObject("Canvas_OfflineHint/Text", typeof(Text)));
        // The skill aim indicators: the meshes that the pointer scripts size and build, and the target circle.
        Engine.RegisterPrefab("ZX_Skill/Pointer/DynamicRect", new SceneObject("DynamicRect", typeof(MeshFilter), typeof(MeshRenderer), typeof(RectMesh)));
        Engine.RegisterPrefab("ZX_Skill/Pointer/DynamicSector", new SceneObject("DynamicSector", typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshFan)));
        Engine.RegisterPrefab("ZX_Skill/Pointer/circle", new SceneObject("circle", typeof(SpriteRenderer)));
    }

    // A lava level's root scripts (no level content: no hero prefab list, spawn points or lava tiles); the manager's
    // view carries its RPCs, the countdown text its tween, the rank switch is a UI object and the lava's reflection
    // has a blank material.
    static SceneObject[] Battle(string root, System.Type extension)
    {
        List<SceneObject> objects = new List<SceneObject>
        {
            new SceneObject(root + "MyGameManager", typeof(MyGameManager), typeof(GameModeManager), typeof(PhotonView)),
            new SceneObject(root + "MyGameManager/countDownText", typeof(Text), typeof(EasyTween)),
            new SceneObject(root + "Extensions", extension, typeof(MyGameMgr_Extensions_Lava), typeof(WarLockScene)),
            new SceneObject(root + "Extensions/rankPanelSwitchBtn", typeof(RectTransform)),
            new SceneObject(root + "Extensions/ReflectionRender", typeof(MeshRenderer)) { Values = { ["m_SharedMaterial"] = Resources.Load<Material>("Materials/LavaReflection") } },
            new SceneObject(root + "RoomDataManager", typeof(RoomDataManager)),
            new SceneObject(root + "GamePool", typeof(GamePool)),
            new SceneObject(root + "WeaponPool", typeof(WeaponPool)),
            new SceneObject(root + "BuildingPool", typeof(BuildingPool)),
            new SceneObject(root + "SliderBarManager", typeof(SliderBarManager)),
            new SceneObject(root + "Main Camera", typeof(Camera), typeof(FollowTarget)),
            new SceneObject(root + "HpUIRoot", typeof(HpUIRoot)),
            new SceneObject(root + "LavaSystem", typeof(LavaSystem)),
            new SceneObject(root + "LavaDeadLine", typeof(LavaDeadLine)),
        };
        // The result and lottery windows, hidden until the match opens them.
        objects.Add(new SceneObject(root + "MyGameManager/wndNewResultMono", typeof(WndNewResultMono)) { Active = false });
        objects.Add(new SceneObject(root + "MyGameManager/wndNewLotteryMono", typeof(WndNewLotteryMono)) { Active = false });
        // The tutorial is placed into the lobby, which has its own event system.
        if (root.Length == 0) objects.Add(new SceneObject("EventSystem", typeof(EventSystem)));
        return objects.ToArray();
    }
}
