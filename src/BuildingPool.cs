//缓存池
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Photon.Pun;

/// <summary>
/// Pools GameObjects in one queue per BuildingPoolType (types 0 to 7). GetBuildingGO reuses a
/// queued object or loads the Resources path at buildingGoList[type]; RecycleBuildingGO disables
/// the object and queues it again. instance and the queues are set in Start, so calls made before
/// Start fail.
/// </summary>
public class BuildingPool : MonoBehaviour
{
    public static BuildingPool instance;
    public int initWeaponPoolCount = 2;
    public Transform poolObjStay_T;
    public Transform effectShow_T;

    List<string> buildingGoList;
    Dictionary<BuildingPoolType, Queue<Transform>> BuildingPoolDic;

    void Start()
    {
        instance = this;
        BuildingPoolDic = new Dictionary<BuildingPoolType, Queue<Transform>>();
        buildingGoList = new List<string>();
        for (int i = 0; i < 8; i++)
        {
            BuildingPoolDic.Add((BuildingPoolType)i, new Queue<Transform>());
        }
    }
    /// <summary>
    /// Pre-creates 50 objects of each of the 8 types, one every 0.1 s: 400 objects over about 40 s.
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator InitWeaponOnStart()
    {
        for (int i = 0; i < 50; i++) // 初始化50份
        {
            for (int j = 0; j < 8; j++) //8种静态预设物
            {
                var injectProp = Instantiate(Resources.Load(buildingGoList[j]), Vector3.zero, Quaternion.identity, poolObjStay_T) as GameObject;
                var prop_T = injectProp.transform;
                prop_T.gameObject.SetActive(false);
                BuildingPoolDic[(BuildingPoolType)j].Enqueue(prop_T);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    public GameObject GetBuildingGO(BuildingPoolType pType)
    {
        GameObject t = null;
        if (BuildingPoolDic[pType].Count > 0)
        {
            t = BuildingPoolDic[pType].Dequeue().gameObject;
        }
        else
        {
            t = Instantiate(Resources.Load(buildingGoList[(int)pType]) as GameObject, Vector3.zero, Quaternion.identity, poolObjStay_T);
        }
        // Stamps the type on the object's BuildingPoolTick so DestorySelf returns it to the right
        // queue.
        if(t.GetComponent<BuildingPoolTick>() != null)
        {
            t.GetComponent<BuildingPoolTick>().selfType = pType;
        }
        else
        {
            t.AddComponent<BuildingPoolTick>().selfType = pType;
        }
        t.SetActive(true);

        return t;
    }

    public void RecycleBuildingGO(BuildingPoolType pType, Transform t)
    {
        // Scale is zeroed on recycle and GetBuildingGO does not restore it, so callers must set
        // the scale after taking an object.
        t.localScale = Vector3.zero;
        t.position = Vector3.zero;
        t.SetParent(poolObjStay_T);
        t.gameObject.SetActive(false);
        BuildingPoolDic[pType].Enqueue(t);
    }
}
