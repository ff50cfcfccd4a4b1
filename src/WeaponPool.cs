/*
 * Keeps reusable skill-effect GameObjects in four families of queues (attack, weapon, hit, trail),
 * each keyed by its own enum and paired with a list of Resources paths indexed by enum value.
 * Start must run first to build the queues, fill the path lists and size the load counter. The
 * InitWeaponOnStart coroutine then preloads hidden attack, weapon and hit copies under
 * poolObjStay_T, reporting progress through loadPercent and the static _isLoad flag. Get methods
 * dequeue or instantiate a copy, tag it with a tick component holding its type, and activate it;
 * Recycle methods hide and requeue it, except trails, which are destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 扩展对象池
/// </summary>
public class WeaponPool : MonoBehaviour
{
    [HideInInspector]
    public bool  NeedWaitting;
    /// <summary>
    /// Static, so the flag is shared by every instance; it turns true only when InitWeaponOnStart
    /// has finished all three preload loops.
    /// </summary>
    public static bool _isLoad = false;
    /// <summary>
    /// Parent for every preloaded, newly instantiated and recycled pooled object.
    /// </summary>
    public Transform poolObjStay_T;//暂存物体
	public Transform effectShow_T;//技能特效物体指定受击/攻击父节点

	public static WeaponPool instance = null;

    /// <summary>
    /// With a value of 0 the preload loops never run, _isLoad still becomes true, and every Get
    /// call instantiates a fresh copy.
    /// </summary>
    [Tooltip("初始化时生成在缓冲池的武器个数/每个技能")]

    public int initWeaponPoolCount = 1;	
	
	/// <summary>
	/// Each list is read by position: the entry at index i is the Resources path for enum value i
	/// of the matching pool type.
	/// </summary>
	List<string> attackGoList;
	List<string> weaponGoList;
	List<string> hitGoList;
    List<string> TrailGoList;

    /// <summary>
    /// Each enum value keys its own queue; Start fills every key from 0 up to LENGTH - 1, so
    /// lookups by any value in range never miss.
    /// </summary>
    Dictionary<AttackPoolType, Queue<Transform>> AttackPoolDic;
    Dictionary<WeaponPoolType, Queue<Transform>> WeaponPoolDic;
    Dictionary<HitPoolType, Queue<Transform>> HitPoolDic;
    Dictionary<TrailPoolType, Queue<Transform>> TrailPoolDic;
    /// <summary>
    /// Denominator for loadPercent, set at the end of Start.
    /// </summary>
    int allObjCount = 0;
    /// <summary>
    /// Fraction of preload instances created so far, written after each instantiation in
    /// InitWeaponOnStart.
    /// </summary>
    [HideInInspector]
    public float loadPercent = 0;
    /// <summary>
    /// Seconds the coroutine waits after each preloaded instance.
    /// </summary>
    public float LoadSpeed = 0.05f;

    void Awake()
    {
        // Only the first instance to wake claims the static reference; later ones leave it
        // pointing at the first and stay in the scene.
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // Reset here because the static value outlives any single component; it stays false until
        // InitWeaponOnStart reaches its end.
        WeaponPool._isLoad = false;
        AttackPoolDic = new Dictionary<AttackPoolType, Queue<Transform>>();
        WeaponPoolDic = new Dictionary<WeaponPoolType, Queue<Transform>>();
        HitPoolDic = new Dictionary<HitPoolType, Queue<Transform>>();
        TrailPoolDic = new Dictionary<TrailPoolType, Queue<Transform>>();
        attackGoList = new List<string>();
        weaponGoList = new List<string>();
        hitGoList = new List<string>();
        TrailGoList = new List<string>();
        for (int i = 0; i < (int)AttackPoolType.LENGTH; i++)
        {
            AttackPoolDic.Add((AttackPoolType)i, new Queue<Transform>());
        }
        for (int i = 0; i < (int)WeaponPoolType.LENGTH; i++)
        {
            WeaponPoolDic.Add((WeaponPoolType)i, new Queue<Transform>());
        }
        for (int i = 0; i < (int)HitPoolType.LENGTH; i++)
        {
            HitPoolDic.Add((HitPoolType)i, new Queue<Transform>());
        }
        for (int i = 0; i < (int)TrailPoolType.LENGTH; i++)
        {
            TrailPoolDic.Add((TrailPoolType)i, new Queue<Transform>());
        }
        //初始化资源名(根据ID顺序)

        //AttackPoolType =========================================
        //攻击特效，无飞行，固定位置
        //施法特效是玩家本体播放的，攻击特效是让服务端记录射击点的创建的
        //===========================================
        attackGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID之前空缺
        attackGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID之前空缺
        // GetAttackGO loads attackGoList[(int)pType], so this path serves AttackPoolType value 2,
        // after the placeholders at 0 and 1; inserting or removing an entry shifts every later
        // mapping.
        attackGoList.Add("ZX_Skill/Effect/Skill_30002_Cast");
        attackGoList.Add("ZX_Skill/Effect/Skill_6003_Cast");
        attackGoList.Add("ZX_Skill/Effect/Skill_4002_Cast");
        attackGoList.Add("ZX_Skill/Effect/Skill_1011_Cast_R");
        attackGoList.Add("ZX_Skill/Effect/Skill_4004_Attack");
        attackGoList.Add("ZX_Skill/Effect/Skill_6006_Cast");
        attackGoList.Add("ZX_Skill/Effect/Skill_7001_Attack");
        attackGoList.Add("ZX_Skill/Effect/Skill_2101_Cast");
        attackGoList.Add("ZX_Skill/Effect/Skill_6105_Attack");
        attackGoList.Add("ZX_Skill/Effect/Skill_6102_Attack_1");
        attackGoList.Add("ZX_Skill/Effect/Skill_6102_Attack_2");
        attackGoList.Add("ZX_Skill/Effect/Skill_3104_Attack");
        attackGoList.Add("ZX_Skill/Effect/Skill_80007_Passive");
        attackGoList.Add("ZX_Skill/Effect/Skill_80001_Cast");
        attackGoList.Add("ZX_Skill/NewMapEffect/Map_Lightning tower_Lighting");
        attackGoList.Add("ZX_Skill/NewMapEffect/Map_Box_CrystalUp");


        //WeaponPoolType =========================================
        //攻击技能（无飞行）攻击前停留于玩家前方（攻击项目）
        //===========================================
        weaponGoList.Add("ZX_Skill/Effect/Skill_2001_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_1001_Cast");//1001火焰攻击武器 
        weaponGoList.Add("ZX_Skill/Effect/Skill_1005_Cast");//1005火球攻击武器
        weaponGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID和后面有空缺
        weaponGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID和后面有空缺
        // Index 5, after placeholders at 3 and 4, so this path is fetched for WeaponPoolType value
        // 5 through weaponGoList[(int)pType].
        weaponGoList.Add("ZX_Skill/Effect/Skill_1002_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_1006_Projectile");
        weaponGoList.Add("ZX_Skill/Effect/Skill_30002_Hit");
        weaponGoList.Add("ZX_Skill/Effect/Skill_4005_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_4004_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_3002_Projectile");
        weaponGoList.Add("ZX_Skill/Effect/Skill_4003_Cast");//20012攻击武器
        weaponGoList.Add("ZX_Skill/Effect/Skill_3005_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_1003_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_4007_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6010_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6004_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6008_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6009_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6001_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_2008_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_1007_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6007_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_7001_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_4101_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_3101_Weapon_1");
        weaponGoList.Add("ZX_Skill/Effect/Skill_3101_Weapon_2");
        weaponGoList.Add("ZX_Skill/Effect/Skill_7004_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_3103_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_9007_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6106_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_7003_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6107_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_2102_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_2103_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6108_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6103_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6104_Cast");
        weaponGoList.Add("ZX_Skill/Effect/Skill_1101_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_7005_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_80009_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_7002_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_3102_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_9001_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_6101_Weapon");
        weaponGoList.Add("ZX_Skill/Effect/Skill_2104_Weapon");
        weaponGoList.Add("ZX_Skill/NewMapEffect/Map_Lightning tower_Lighting_Cast");
        weaponGoList.Add("ZX_Skill/NewMapEffect/Map_FireTower_010");

        //HitPool =========================================
        //受击特效，无飞行，固定位置
        //===========================================
        hitGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID之前空缺
        // Index 1, after the placeholder at 0; hitGoList[(int)pType] resolves each HitPoolType
        // value by this position.
        hitGoList.Add("ZX_Skill/Effect/Skill_2001_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_1001_Hit");//1001火焰攻击受击特效 
        hitGoList.Add("ZX_Skill/Effect/Skill_1005_Hit");//1005火球受击特效
        hitGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID和后面有空缺
        hitGoList.Add("DoNotDeleteThisPrefab");//仅仅让ID和后面有空缺
        hitGoList.Add("ZX_Skill/Effect/Skill_1002_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_1006_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_30002_Projectile");
        hitGoList.Add("ZX_Skill/Effect/Skill_4005_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_4007_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_4004_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_3002_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_4003_Hit1");//20012攻击受击
        hitGoList.Add("ZX_Skill/Effect/Skill_4003_Hit2");//20012攻击受击
        hitGoList.Add("ZX_Skill/Effect/Skill_4003_Hit3");//20012攻击受击
        hitGoList.Add("ZX_Skill/Effect/Skill_3005_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_2104_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_1003_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6010_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_1015_Cast_2");
        hitGoList.Add("ZX_Skill/Effect/Skill_6004_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6009_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6008_Hit");
        hitGoList.Add("ZX_Skill/Effect/DeathEffect");
        hitGoList.Add("ZX_Skill/Effect/Skill_6001_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_2008_Hit");
        hitGoList.Add("ZX_Skill/Effect/Deceleration_Effect");
        hitGoList.Add("ZX_Skill/Effect/Silent_Effect");
        hitGoList.Add("ZX_Skill/Effect/Skill_Shove_Effect");
        hitGoList.Add("ZX_Skill/Effect/Skill_7001_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_3101_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_7004_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_3103_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_9007_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6106_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6107_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_2102_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6108_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_7005_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_80009_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_80009_Hit_1");
        hitGoList.Add("ZX_Skill/Effect/Skill_80003_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_80008_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_80006_Hit");
        hitGoList.Add("ZX_Skill/CaptureTower/CaptureTower _hold");
        hitGoList.Add("ZX_Skill/Effect/Skill_7002_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_9001_Hit");
        hitGoList.Add("ZX_Skill/CaptureTower/CaptureTower_Portal_1");
        hitGoList.Add("ZX_Skill/Effect/Skill_1101_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6108_Hit_1");
        hitGoList.Add("ZX_Skill/Effect/Skill_80004_Cast_2");//图腾Cast
        hitGoList.Add("ZX_Skill/Effect/Skill_80004_Cast");//图腾Cast
        hitGoList.Add("ZX_Skill/Effect/Skill_80004_Cast_1");//图腾Cast
        hitGoList.Add("ZX_Skill/Effect/Skill_80005_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_1001_BurningEffect");
        hitGoList.Add("ZX_Skill/Effect/Skill_2101_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6007_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_4101_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6104_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_6004_Hit_1");
        hitGoList.Add("ZX_Skill/Effect/Skill_2103_Hit");
        hitGoList.Add("ZX_Skill/Effect/Skill_SuperMan_Cast_NONE");
        hitGoList.Add("ZX_Skill/Effect/Skill_7003_Hit");
        //Trail ============================================
        //飘动的轨迹

        TrailGoList.Add("ZX_Skill/Effect/Skill_2103_Trail");
        // Trail paths are read only by GetTrailGO; they are neither preloaded nor counted in
        // allObjCount.
        TrailGoList.Add("ZX_Skill/Effect/Skill_3102_Trail");
        // For example, with initWeaponPoolCount 1 the lists above give (18 + 64 + 48) × 1 = 130
        // objects to preload.
        allObjCount = (attackGoList.Count + hitGoList.Count + weaponGoList.Count) * initWeaponPoolCount;
      
    }

    /// <summary>
    /// Preloads initWeaponPoolCount copies of each attack, weapon and hit prefab into their queues,
    /// one per wait of LoadSpeed seconds; it reads the lists and dictionaries built in Start, so
    /// Start must have run. If each loop runs once per list entry, 130 waits of 0.05 s take at
    /// least 6.5 seconds.
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator InitWeaponOnStart()
    {
		DebugGame.Log(System.DateTime.Now.ToString("yyyyMMddHHmmss") + ":开始加载武器池!", DebugColor.Green);
		DebugGame.Log(System.DateTime.Now.ToString("yyyyMMddHHmmss") + ":开始加载武器池!", DebugColor.Blue);
		DebugGame.Log(System.DateTime.Now.ToString("yyyyMMddHHmmss") + ":开始加载武器池!", DebugColor.Orange);
		DebugGame.Log(System.DateTime.Now.ToString("yyyyMMddHHmmss") + ":开始加载武器池!", DebugColor.Red);
        // Counts instances made across all three pools, so loadPercent keeps rising from one pool
        // to the next instead of restarting.
        int tempCount = 0;
        //===攻击对象池
        for (int i = 0; i < initWeaponPoolCount; i++)
        {
            // The loop is bounded by the enum's LENGTH, not the list length, so each list needs
            // at least LENGTH entries or the index goes out of range.
            for (int j = 0; j < (int)AttackPoolType.LENGTH; j++)
            {
                // The check is on the path string, not on the loaded asset.
                if (attackGoList[j] != null)
                {
                    // The clone is parented under poolObjStay_T at the world origin.
                    Transform t = (Instantiate(Resources.Load(attackGoList[j]), Vector3.zero, Quaternion.identity, poolObjStay_T) as GameObject).transform;
                    DestroyParticles(t.gameObject);
                    // Preloaded copies stay inactive until a Get call turns them on.
                    t.gameObject.SetActive(false);
                    AttackPoolDic[(AttackPoolType)j].Enqueue(t);
                    tempCount++;
                    // The float cast avoids integer division, which would keep the result at 0
                    // until the last object; for example, 65 of 130 gives 0.5.
                    loadPercent = tempCount / (float)allObjCount;
                    // Yields after each instance, spreading instantiation over many frames.
                    yield return new WaitForSeconds(LoadSpeed);

                }
                else
                {
                    DebugGame.Log("AttackPoolType预制体为空！ID=" + j, DebugColor.Red);
                    
                }
            }
        }
        //===武器对象池
        for (int i = 0; i < initWeaponPoolCount; i++)
        {
            for (int j = 0; j < (int)WeaponPoolType.LENGTH; j++)
            {
                if (weaponGoList[j] != null)
                {
                    Transform t = (Instantiate(Resources.Load(weaponGoList[j]), Vector3.zero, Quaternion.identity, poolObjStay_T) as GameObject).transform;
                    DestroyParticles(t.gameObject);
                    t.gameObject.SetActive(false);
                    WeaponPoolDic[(WeaponPoolType)j].Enqueue(t);
                    tempCount++;
                    loadPercent = tempCount / (float)allObjCount;
                    yield return new WaitForSeconds(LoadSpeed);
                }
                else
                {
                    DebugGame.Log("WeaponPoolType预制体为空！ID=" + j, DebugColor.Red);
                }
            }
        }

        //===受击对象池
        for (int i = 0; i < initWeaponPoolCount; i++)
        {
            for (int j = 0; j < (int)HitPoolType.LENGTH; j++)
            {
                if (hitGoList[j] != null)
                {
                    Transform t = (Instantiate(Resources.Load(hitGoList[j]), Vector3.zero, Quaternion.identity, poolObjStay_T) as GameObject).transform;
                    DestroyParticles(t.gameObject);
                    t.gameObject.SetActive(false);
                    HitPoolDic[(HitPoolType)j].Enqueue(t);
                    tempCount++;
                    loadPercent = tempCount / (float)allObjCount;
                    yield return new WaitForSeconds(LoadSpeed);
                }
                else
                {
                    // Casting j to HitPoolType logs the enum name rather than the number printed
                    // by the other two loops.
                    DebugGame.Log("HitPoolType预制体为空！ID=" + (HitPoolType)j, DebugColor.Red);
                }
            }
		}
       
        // Set only after all three loops, so readers of _isLoad never see it true while copies are
        // still being made.
        WeaponPool._isLoad = true;
		DebugGame.Log(System.DateTime.Now.ToString("yyyyMMddHHmmss") + ":完成加载武器池!", DebugColor.Red);

    }


    /// <summary>
    /// 取武器，不要用于固定位置在主角前方的（均为攻击武器）
    /// </summary>
    /// <param name="pType"></param>
    /// <returns></returns>
    public GameObject GetGO(WeaponPoolType pType,SkillParameterData para =null)
    {
        GameObject t;
        // A queued copy is reused when one exists; otherwise a new one is built from the path
        // list.
        if (WeaponPoolDic[pType].Count > 0)
        {
            t = WeaponPoolDic[pType].Dequeue().gameObject;
        }
        else
        {
            // bornV3 is applied only to a freshly instantiated copy; a dequeued one keeps the
            // origin position set when it was recycled.
            Vector3 botPos = Vector3.zero;
            if (para != null)
                botPos = para.bornV3;            
            // Loads the prefab from Resources on each miss, so a type whose queue is often empty
            // pays a load and an instantiate per call.
            t = Instantiate(Resources.Load(this.weaponGoList[(int)pType]) as GameObject, botPos, Quaternion.identity, poolObjStay_T);
        }
        DestroyParticles(t);
        // Reuses the PoolTick already on a recycled copy or adds one to a new copy, and records
        // pType on it in either case.
        if (t.GetComponent<PoolTick>() != null)
        {
            t.GetComponent<PoolTick>().selfType = pType;

        }
        else
        {
            t.AddComponent<PoolTick>().selfType = pType;
        }
        // Born runs after selfType is set, and the object is activated only after both.
        t.GetComponent<PoolTick>().Born();
        t.SetActive(true);
        return t;
    }

    /// <summary>
    /// 取特效（受击特效均在对象池内）
    /// </summary>
    /// <param name="pType"></param>
    /// <returns></returns>
    public GameObject GetHitGO(HitPoolType pType)
    {
        GameObject t;
        // Same reuse-or-instantiate path as GetGO; a new copy always appears at the world origin.
        if (HitPoolDic[pType].Count > 0)
        {
            t = HitPoolDic[pType].Dequeue().gameObject;

        }
        else
        {
            t = Instantiate(Resources.Load(this.hitGoList[(int)pType]) as GameObject, Vector3.zero, Quaternion.identity, poolObjStay_T);
        }
        DestroyParticles(t);
        if (t.GetComponent<HitPoolTick>() != null)
        {
            t.GetComponent<HitPoolTick>().selfType = pType;
            
        }
        else
        {
            t.AddComponent<HitPoolTick>().selfType = pType;
            
        }
        t.GetComponent<HitPoolTick>().Born();
        t.SetActive(true);
        return t;
    }

	/// <summary>
	/// 取特效（攻击特效均在对象池内，固定位置，agent的特效一般走这里）
	/// </summary>
	/// <param name="pType"></param>
	/// <returns></returns>
	public GameObject GetAttackGO(AttackPoolType pType)
	{
		GameObject t;
		// Same pattern for attack effects, using AttackPoolTick and the attackGoList index.
		if (AttackPoolDic[pType].Count > 0)
		{
			t = AttackPoolDic[pType].Dequeue().gameObject;

		}
		else
		{
			t = Instantiate(Resources.Load(this.attackGoList[(int)pType]) as GameObject, Vector3.zero, Quaternion.identity, poolObjStay_T);
		}
		DestroyParticles(t);

		if (t.GetComponent<AttackPoolTick>() != null)
		{
			t.GetComponent<AttackPoolTick>().selfType = pType;

		}
		else
		{
			t.AddComponent<AttackPoolTick>().selfType = pType;

		}

		t.GetComponent<AttackPoolTick>().Born();
		t.SetActive(true);
		return t;
	}
    /// <summary>
    /// 取轨迹（轨迹对象池在对象池内）
    /// </summary>
    /// <param name="pType"></param>
    /// <returns></returns>
    public GameObject GetTrailGO(TrailPoolType pType, Vector3 bornPos)
    {
        GameObject t;
        // RecycleTrailGO destroys trails instead of queueing them, so this queue stays empty and
        // each call builds a new copy at bornPos.
        if (TrailPoolDic[pType].Count > 0)
        {
            t = TrailPoolDic[pType].Dequeue().gameObject;

        }
        else
        {
            t = Instantiate(Resources.Load(this.TrailGoList[(int)pType]) as GameObject, bornPos, Quaternion.identity, poolObjStay_T);
        }

        DestroyParticles(t);

        if (t.GetComponent<TrailPoolTick>() != null)
        {
            t.GetComponent<TrailPoolTick>().selfType = pType;

        }
        else
        {
            t.AddComponent<TrailPoolTick>().selfType = pType;

        }

        t.GetComponent<TrailPoolTick>().Born();
        t.SetActive(true);
        return t;
    }


    private void DestroyParticles(GameObject go)
    {
    }
 

    /// <summary>
    /// pType must be the type the object was fetched with, since the queue chosen here is where
    /// later GetAttackGO calls for that type take it from.
    /// </summary>
    public void RecycleAttackGO(AttackPoolType pType,Transform t)
    {
        // The Get methods here do not restore this scale; only the steps run before activation in
        // those methods touch a reused object.
        t.localScale = Vector3.zero;
        // Moves the object back under the shared parent before hiding it, so a recycled effect no
        // longer follows whatever it was attached to.
        t.SetParent(poolObjStay_T);
        t.gameObject.SetActive(false);
        t.position = Vector3.zero;
        // Recycling the same transform twice enqueues it twice, so two later Get calls would
        // return the same object.
        AttackPoolDic[pType].Enqueue(t);
    }

    public void RecycleGO(WeaponPoolType pType, Transform t)
    {
        // Same reset steps as RecycleAttackGO, returning the object to its weapon queue.
        t.localScale = Vector3.zero;
        t.SetParent(poolObjStay_T);
        t.gameObject.SetActive(false);
        t.position = Vector3.zero;
        WeaponPoolDic[pType].Enqueue(t);
    }
    public void RecycleHitGO(HitPoolType pType, Transform t)
    {
        // Same reset steps, returning the object to its hit queue.
        t.localScale = Vector3.zero;
        t.SetParent(poolObjStay_T);
        t.gameObject.SetActive(false);
        t.position = Vector3.zero;
        HitPoolDic[pType].Enqueue(t);
    }

    public void RecycleTrailGO(TrailPoolType pType, Transform t)
    {
        // Unlike the other recycle methods, the trail object is destroyed and pType is not used.
        Destroy(t.gameObject);
    }
}
