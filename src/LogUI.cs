/*
 * Holds references for a log panel and keeps its GameObject across scene loads through
 * DontDestroyOnLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogUI : MonoBehaviour {
    public GameObject CloseButton;
    public GameObject ClearButton;
    public Transform logParent_T;
    public Text logText;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    
}
