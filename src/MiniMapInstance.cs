/*
 * Draws a marker on the minimap for each player and boss. Every six frames it creates markers
 * lazily, keyed by OwnerID, and maps world x,z to local x,y. Once a second it marks the player who
 * heads the sorted list with a "first" icon. Enemy markers are visible only while they hold first
 * place. The on/off switch is kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 小地图控制
/// </summary>
public class MiniMapInstance : MonoBehaviour
{
    // 存储此开关关闭状态的键值
    private const string isOnKey = "MiniMapIsOnKey";

    // 小地图单例
    public static MiniMapInstance Ins;

    // 地图长度，可根据需求调整
    public GameMapName targetMapName = GameMapName.PunBasics_Room_TeamRank;
    /// <summary>
    /// World length that spans the image width. PosRate is width divided by this value.
    /// </summary>
    public float mapLenth = 92;

    // 微调坐标
    public Vector3 adjustPos = Vector3.zero;

    //小地图的宽，在Hierarchy中设置，脚本初始化时自动获取
    private float ImageWidth;

    // 比例
    private float PosRate = 1;

    // 头像实例，动态生成
    public GameObject headInstance;

    // 地图图像
    public Image bgImage;

    // 头像生成位置
    public Transform headRootTrans;

    // 头像列表
    private Dictionary<string, MiniMap_Head> headDict = new Dictionary<string, MiniMap_Head>();

    // 计时器，间隔1秒
    private float _time = 0;
    /// <summary>
    /// Counts frames between position updates and is reset to 0 at 6.
    /// </summary>
    private int flameCount;

    private void Awake()
    {
        // The newest instance replaces the older one and destroys the older one's GameObject.
        if (Ins != null)
        {
            Destroy(Ins.gameObject);
            Debug.LogError("不该生成两个小地图单例，请检查！");
        }
        Ins = this;
    }

    void Start()
    {
        ImageWidth = bgImage.rectTransform.sizeDelta.x;
        // For example, a 276-wide image and mapLenth 92 give a PosRate of 3, so world x = 10
        // becomes local x = 30.
        PosRate = ImageWidth / mapLenth;
        DebugGame.Log("初始化小地图，宽度为：" + ImageWidth + " | 地图比例为：1:" + PosRate, DebugColor.Cyan);
    }

    void Update()
    {
        var pds = RoomDataManager.instance.GetAllPlayerData();
        int count = pds.Count;

        // 每6帧更新一次位置
        flameCount++;
        if (flameCount >= 6)
        {
            flameCount = 0;


            for (int i = 0; i < count; i++)
            {
                var pd = pds[i];
                if (pd != null && pd.BaseCtrl != null)
                {
                    if (pd.BaseCtrl is PlayerCtrl || pd.BaseCtrl is BossCtrl)
                        UpdatePos(pd);
                }
            }
        }

        // 每1秒做一次进度排名换算
        _time += Time.deltaTime;
        if (_time >= 1)
        {
            // Subtracting 1 instead of zeroing keeps the leftover time, so the once-a-second pass
            // does not drift.
            _time--;
            var pds1 = RoomDataManager.instance.getSortedPlayPrivateDataList();
            for (int i = 0; i < count; i++)
            {
                var pd = pds[i];
                if (pd != null && pd.BaseCtrl != null && headDict.ContainsKey(pd.BaseCtrl.OwnerID))
                {
                    if (pd.BaseCtrl is PlayerCtrl)
                    {
                        PlayerCtrl pctrl = pd.BaseCtrl as PlayerCtrl;
                        if (pctrl.SideID != PlayerCtrl.LocalPlayerInstance.SideID)
                        {
                            // This compares references. Only the entry that is first in the sorted
                            // list gets the first-place icon and isFirst = true, and that flag
                            // decides the visibility of enemy markers in UpdatePos.
                            if (pd == pds1[0])
                            {
                                headDict[pd.BaseCtrl.OwnerID].isFirst = true;
                                CommonFunction.SetIcon(headDict[pd.BaseCtrl.OwnerID].headIcon, "enemyFirstOne");
                            }
                            else
                            {
                                headDict[pd.BaseCtrl.OwnerID].isFirst = false;
                                CommonFunction.SetIcon(headDict[pd.BaseCtrl.OwnerID].headIcon, "enemy");
                            }
                        }
                        else
                        {
                            if (pd == pds1[0])
                            {
                                headDict[pd.BaseCtrl.OwnerID].isFirst = true;
                                CommonFunction.SetIcon(headDict[pd.BaseCtrl.OwnerID].GetComponent<MiniMap_Head>().headIcon, "partnerFirstOne");
                            }
                            else
                            {
                                headDict[pd.BaseCtrl.OwnerID].isFirst = false;
                                CommonFunction.SetIcon(headDict[pd.BaseCtrl.OwnerID].GetComponent<MiniMap_Head>().headIcon, "partner");
                            }
                        }
                    }
                }
            }
        }
    }

    // 更新位置
    private void UpdatePos(PlayerPrivateData ppd)
    {
        // 每一个ctrl的数据生成首次生成ui图标
        if (!headDict.ContainsKey(ppd.BaseCtrl.OwnerID))
        {
            // Each OwnerID gets a marker on its first update. Friend or enemy is judged against
            // the local player's SideID.
            var headGo = Instantiate(headInstance);
            headGo.transform.SetParent(headRootTrans);
            headGo.transform.localScale = Vector3.one;
            headGo.SetActive(true);

            var head = headGo.GetComponent<MiniMap_Head>();
            // 判断敌己并设置头像icon
            if (ppd.BaseCtrl is PlayerCtrl)
            {
                if (ppd.BaseCtrl.SideID == PlayerCtrl.LocalPlayerInstance.SideID)
                {
                    CommonFunction.SetIcon(head.headIcon, "partner");
                }
                else
                {
                    CommonFunction.SetIcon(head.headIcon, "enemy");
                }
            }
            else if (ppd.BaseCtrl is BossCtrl)
            {
                CommonFunction.SetIcon(head.headIcon, "bossIcon");
            }

            headDict.Add(ppd.BaseCtrl.OwnerID, head);
        }

        // 判断进度显示最前或同阵营队友
        if (headDict[ppd.BaseCtrl.OwnerID].isFirst || ppd.BaseCtrl.SideID == PlayerCtrl.LocalPlayerInstance.SideID || ppd.BaseCtrl.characterType == CharacterType.Boss)
        {
            if (!headDict[ppd.BaseCtrl.OwnerID].gameObject.activeSelf)
            {
                headDict[ppd.BaseCtrl.OwnerID].gameObject.SetActive(true);
            }
            // 现在位置比例换算 x,z轴 → x，y轴
            Vector3 pos = new Vector3(ppd.BaseCtrl.transform.position.x * PosRate, ppd.BaseCtrl.transform.position.z * PosRate, 0);
            // World x and z map to image x and y, then adjustPos is added as a fixed offset.
            headDict[ppd.BaseCtrl.OwnerID].transform.localPosition = pos + adjustPos;
        }
        else
        {
            if (headDict[ppd.BaseCtrl.OwnerID].gameObject.activeSelf)
            {
                headDict[ppd.BaseCtrl.OwnerID].gameObject.SetActive(false);
            }
        }
    }

    // 移除单位头像
    public void RemoveHead(string ownerid)
    {
        if (headDict.ContainsKey(ownerid))
        {
            // If the unit still exists, its next UpdatePos creates a new marker.
            Destroy(headDict[ownerid].gameObject);
            headDict.Remove(ownerid);
        }
    }

    public static bool IsOn()
    {
        // A missing key reads as 1, so the minimap is on by default.
        return PlayerPrefs.GetInt(isOnKey, 1) == 1;
    }

    public static void SetSwitch(bool isOn)
    {
        //保存小地图开关状态
        if (isOn)
        {
            PlayerPrefs.SetInt(isOnKey, 1);
        }
        else
        {
            PlayerPrefs.SetInt(isOnKey, 0);
        }

        //同时设置小地图开关
        if (Ins != null)
        {
            // An inactive minimap stops its Update, so markers freeze until it is switched back
            // on.
            Ins.gameObject.SetActive(isOn);
        }
    }
}
