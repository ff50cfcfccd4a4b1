/*
 * Common base for window components, holding the isALLWnd flag, which defaults to true.
 */
using UnityEngine;

public class BaseMono : MonoBehaviour
{
    //是否受总UI管理，默认受管理
    public bool isALLWnd = true;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

  
}
