/*
 * Binds the hint panel's buttons every time it is enabled: either close button destroys the
 * panel's GameObject, while confirm calls Android2Unity.instance.Quit without destroying the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// AndriodToUnity:提示信息
/// </summary>
public class HintInstanceMono : MonoBehaviour
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public Text contentText;
    /// <summary>
    /// 关闭
    /// </summary>
    public GameObject closeButton1;
    /// <summary>
    /// 关闭
    /// </summary>
    public GameObject closeButton2;
    /// <summary>
    /// 确定
    /// </summary>
    public GameObject confirmButton;

    void OnEnable()
    {
        CommonFunction.SetButtonClick(closeButton1, (GameObject go) =>
        {
            Destroy(gameObject);
        });

        CommonFunction.SetButtonClick(closeButton2, (GameObject go) =>
        {
            Destroy(gameObject);
        });

        CommonFunction.SetButtonClick(confirmButton, (GameObject go) =>
        {
            // 退出游戏回到主界面
            Android2Unity.instance.Quit();
        });
    }
}
