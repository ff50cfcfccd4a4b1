/*
 * Lets a pooled object return itself to the BuildingPool queue for the type GetBuildingGO stamped
 * on it.
 */
using UnityEngine;

public class BuildingPoolTick : MonoBehaviour
{
    public BuildingPoolType selfType;

    public void DestorySelf()
    {
        BuildingPool.instance.RecycleBuildingGO(selfType, transform);
    }
}
