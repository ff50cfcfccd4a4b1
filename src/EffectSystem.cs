/*
 * When this trigger touches a Wall or BoundWall, only the master client turns the owning player's
 * walking direction. It sphere-casts from one unit behind the player, along that direction, up to
 * 5 units against the Wall layer, and reflects the direction about the hit normal. Forward (1,0,0)
 * against normal (-1,0,0) becomes (-1,0,0).
 */
using UnityEngine;
using Photon.Pun;

public class EffectSystem : MonoBehaviour
{
    [HideInInspector]
    public PlayerCtrl fromPC;
    float spColliderRadius = 0.1f;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != null)
        {
            if (other.CompareTag("Wall") || other.CompareTag("BoundWall"))
            {
                // 判断是否是Master，只有master才计算反射方向
                if (PhotonNetwork.IsMasterClient)
                {
                    // centerCast
                    RaycastHit centerCastHit;
                    Vector3 origin0 = fromPC.transform.position - fromPC.WalkingDir_T.forward;

                    //Debug记录射线
                    DebugGame.DrawLine(origin0, origin0 + new Vector3(0, 2, 0), Color.cyan, 2);
                    if (!Physics.SphereCast(origin0, spColliderRadius, fromPC.WalkingDir_T.forward, out centerCastHit, 5, 1 << LayerMask.NameToLayer("Wall"))) { }
                    else
                    {
                        // 计算反射方向
                        Vector3 newDir = Vector3.Reflect(fromPC.WalkingDir_T.forward, centerCastHit.normal);
                        //Debug绘制射线
                        DebugGame.DrawLine(origin0, origin0 + newDir * 2, Color.red, 2);
                        DebugGame.DrawLine(centerCastHit.point, centerCastHit.point + new Vector3(0, 2, 0), Color.blue, 2);
                        fromPC.WalkingDir_T.rotation = Quaternion.LookRotation(newDir);
                    }
                }
            }
        }
    }
}
