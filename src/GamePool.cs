/*
 * Keeps reusable instances of effect prefabs in per-name queues. On Start a coroutine waits 0.2
 * seconds, then loads a path list from Resources and instantiates one copy of each listed prefab.
 * Each copy is parked inactive under PoolObjStay, and LoadPercent is updated after it, with a
 * pause of LoadSpeed seconds between items. GetGO hands out a pooled copy or, failing that, a
 * freshly loaded one, and records it as running; RecycleGO resets an object and queues it again;
 * RecycleRunningFxs returns every tracked object. _pools and _runningFxs are created only after
 * the first wait, so GetGO and RecycleGO must not run before then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 效果物体跟武器池
/// </summary>
public class GamePool : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this only while it is null, so the first GamePool to wake keeps the slot and
    /// later ones do not replace it.
    /// </summary>
    public static GamePool instance;

    /// <summary>
    /// Keys are prefab names; each queue holds inactive instances waiting to be handed out.
    /// </summary>
    private Dictionary<string, Queue<Transform>> _pools;
    /// <summary>
    /// 正在运行的特效
    /// </summary>
    private List<GameObject> _runningFxs;

    /// <summary>
    /// 缓存物体的父物体
    /// </summary>
    public Transform PoolObjStay;

    /// <summary>
    /// Number of paths in the loaded list, used as the divisor for LoadPercent.
    /// </summary>
    private int _allObjCount;
    [HideInInspector]
    public float LoadPercent;
    public float LoadSpeed = 0.1f;
    public bool LoadFinish;

    /// <summary>
    /// Prefix used only by GetGO's fallback load; the startup loader takes full paths from the path
    /// asset instead.
    /// </summary>
    private string _loadPath = "ZX_Skill/NewEffect/";

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        StartCoroutine(InitWeaponOnStart());
    }

    IEnumerator InitWeaponOnStart()
    {
        yield return new WaitForSeconds(0.2f);

        LoadFinish = false;

        _runningFxs = new List<GameObject>();
        _pools = new Dictionary<string, Queue<Transform>>();

        int tempCount = 0;

        var paths = Resources.Load("ScriptableObjectData/MyFxPathScriptableObject") as MyFxPath;

        _allObjCount = paths.FxPaths.Count;

        for (int i = 0; i < _allObjCount; i++)
        {
            GameObject go = Resources.Load<GameObject>(paths.FxPaths[i]);
            GameObject insGo = GameObject.Instantiate(go);
            // Queues are keyed by the prefab's name, so two paths whose prefabs share a name feed
            // the same queue.
            if (!_pools.ContainsKey(go.name))
            {
                _pools.Add(go.name, new Queue<Transform>());
            }
            _pools[go.name].Enqueue(insGo.transform);

            insGo.transform.SetParent(PoolObjStay);
            // Renaming drops the "(Clone)" suffix Unity adds, so the object's name equals its pool
            // key, which RecycleRunningFxs relies on.
            insGo.name = go.name;
            insGo.SetActive(false);

            tempCount++;

            // With 4 paths, after the third item tempCount is 3 and LoadPercent is 3/4 = 0.75; it
            // reaches exactly 1 on the last item.
            LoadPercent = (float)tempCount / (float)(_allObjCount);
            yield return new WaitForSeconds(LoadSpeed);
        }

        LoadFinish = true;
    }

    /// <summary>
    /// 得到池子中对象. active=false 强制不激活
    /// </summary>
    public GameObject GetGO(string name, bool active = true)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        GameObject resultGo = null;

        if (_pools.ContainsKey(name))
        {
            //池子里有
            if (_pools[name].Count > 0)
            {
                Transform t = _pools[name].Dequeue();
                // Unity's null check is also true for a destroyed object, so a destroyed queued
                // entry is dropped and the method falls through to loading a new copy.
                if (t != null)
                {
                    resultGo = t.gameObject;
                }
            }
        }

        //池子里没有
        if (resultGo == null)
        {
            // For name "Fire" this loads "ZX_Skill/NewEffect/Fire"; a missing resource returns
            // null without touching the running list.
            GameObject go = Resources.Load(_loadPath + name) as GameObject;

            if (go == null) return null;
            resultGo = Instantiate(go, Vector3.zero, Quaternion.identity);           
            resultGo.name = go.name;
        }

        // Both pooled and newly created objects are tracked here, so RecycleRunningFxs can later
        // return either kind.
        _runningFxs.Add(resultGo);
        // With active set to false the object comes back hidden but is still counted as running.
        resultGo.SetActive(active);
        return resultGo;
    }

    /// <summary>
    /// 回收物体到池子
    /// </summary>
    public void RecycleGO(string name, Transform trans)
    {
        if (trans != null)
        {
            trans.localScale = Vector3.one;
            trans.SetParent(PoolObjStay);
            trans.gameObject.SetActive(false);
            trans.position = Vector3.zero;

            // A name with no queue yet gets one, so objects created by GetGO's fallback load join
            // the pool once recycled.
            if (_pools.ContainsKey(name))
            {
                _pools[name].Enqueue(trans);
            }
            else
            {
                _pools.Add(name, new Queue<Transform>());
                _pools[name].Enqueue(trans);
            }

            // Removing an object that is not in the list has no effect.
            _runningFxs.Remove(trans.gameObject);
        }
    }

    public void RecycleRunningFxs()
    {
        int count = _runningFxs.Count;
        // The loop runs backwards because RecycleGO removes entries from _runningFxs during the
        // loop; null entries are skipped and stay in the list.
        for (int i = count - 1; i >= 0; i--)
        {
            if (_runningFxs[i] != null)
                RecycleGO(_runningFxs[i].name, _runningFxs[i].transform);
        }
    }
}
