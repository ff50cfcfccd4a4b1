/*
 * While the linked ground's State is Up, any PlayerCtrl body touching the cap is pushed away every
 * physics step by an explosion force of 300 from the cap's position.
 */
using UnityEngine;

public class LavaCap : MonoBehaviour
{
    public LavaGround Ground;
    private void OnCollisionStay(Collision collision)
    {
        if (Ground.State == LavaState.Up)
        {
            var ctrl = collision.transform.GetComponent<PlayerCtrl>();
            if (ctrl != null)
                ctrl.GetComponent<Rigidbody>().AddExplosionForce(300f, transform.position, 5, 5);
        }
    }
}
