/*
 * Holds the avatar image, name and message texts, CanvasGroup, running tween and display time for
 * one in-game chat entry.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatInGameItemMono : MonoBehaviour
{
    [HideInInspector]
    public Tweener tweener;
    public CanvasGroup canvasGroup;
    public Image headImage;
    public Text nameText;
    public Text chatContentText;
    /// <summary>
    /// 停留时间
    /// </summary>
    [Tooltip("停留时间")]
    public float showTime;
}
