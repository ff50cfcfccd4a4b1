/*
 * Builds a character's weapon model. It loads the weapon's data by id, instantiates its prefab
 * from Resources under the player's weapon attach point, puts the model on the default layer, and
 * positions it from a table keyed by hero prefab name and weapon position id. Clear destroys the
 * model, and the data and the object stay readable through the two properties.
 */
using UnityEngine;

public class WeaponComponent : IComponent
{
    protected WeaponData _wponData;
    protected GameObject _wpon;

    public WeaponData WponData { get { return _wponData; } }
    public GameObject Wpon { get { return _wpon; } }

    public void Init(CharacterBaseCtrl ctrl, int id)
    {
        _wponData = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataByID(id);

        // The prefab path is "Hero_Weapon/" followed by the weapon's model name.
        _wpon = UnityEngine.Object.Instantiate(Resources.Load("Hero_Weapon/" + _wponData.ModelName)) as GameObject;
        // ctrl is cast with as, so it must be a PlayerCtrl for its WeaponTrans to be reached.
        _wpon.transform.parent = (ctrl as PlayerCtrl).WeaponTrans;

        // GetComponentsInChildren returns the root and its active children, and each of them is
        // set to the default layer.
        var renders = _wpon.GetComponentsInChildren<Transform>();
        for (int i = 0, len = renders.Length; i < len; i++)
        {
            renders[i].gameObject.layer = LayerManager.LAYER_DEFAULT;
        }
        _wpon.layer = LayerManager.LAYER_DEFAULT;

        _wpon.transform.localScale = Vector3.one;//缩放值1

        string tmpHeroName = string.Empty;
        // Finds the prefab name of the hero whose id matches this character; with no match,
        // tmpHeroName stays empty.
        for (int i = 0; i < MyGameManager.Instance.playerPrefabList.Count; i++)
        {
            if (MyGameManager.Instance.playerPrefabList[i].HeroId == ctrl.ppData.HeroID)
            {
                tmpHeroName = MyGameManager.Instance.playerPrefabList[i].HeroPrefab.name;
                break;
            }
        }

        RefPosition rp = BaseRefDataSingleton<RefPositionList>.Instance.GetRefPositionByHeroIdAndWeaponId_Fight(tmpHeroName, _wponData.PositionId);
        // Without a matching position entry, the weapon keeps the transform it had after parenting
        // and the scale reset above.
        if (rp != null)
        {
            _wpon.transform.localRotation = Quaternion.Euler(rp.bRotaX, rp.bRotaY, rp.bRotaZ);
            _wpon.transform.localPosition = new Vector3(rp.bLocalX, rp.bLocalY, rp.bLocalZ);
        }
    }

    public void Clear()
    {
        UnityEngine.Object.Destroy(_wpon);
    }

    public void OnUpdate()
    {
    }
}
