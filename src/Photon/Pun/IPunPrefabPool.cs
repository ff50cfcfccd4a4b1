/*
 * Pool contract: Instantiate builds a GameObject from a prefab id, position and rotation; Destroy
 * takes one back.
 */
using ExitGames.Client.Photon;
using UnityEngine;


namespace Photon.Pun
{
    public interface IPunPrefabPool
    {
        GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

        void Destroy(GameObject gameObject);
    }
}
