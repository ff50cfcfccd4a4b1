/*
 * Holds inspector references to a skinned mesh renderer and an Animator.
 */
using UnityEngine;

public class SheepLogic : MonoBehaviour
{
    //羊的资源

    public SkinnedMeshRenderer SmRender;

    public Animator Animator;

}
