/*
 * BeginCD activates the object if needed and starts a coroutine that shows the mask and counts
 * ChatCD_Time down by frame time, writing the remainder to one decimal and as a fill fraction,
 * then hides the mask; disabling the object stops the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 封装了的技能冷却时间的小组件
/// 现处理负责武器与技能的冷却时间显示
/// </summary>
public class SingleItemCD : MonoBehaviour {
    public GameObject   CDMask_Root_Obj;                     //CD遮罩
    public Image        CD_Image;        //冷却中进度条
    public Text         CD_Text;                 //冷却数字
    public float        ChatCD_Time = 3f;                      //CD时间

    public void BeginCD()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        StartCoroutine(BtnCD());
    }
    [Beebyte.Obfuscator.SkipRename]
    private IEnumerator BtnCD() {
        CDMask_Root_Obj.gameObject.SetActive(true);
        float counter = ChatCD_Time;
        do
        {
            counter -= Time.deltaTime;
            if (counter < 0)
            {
                counter = 0;
            }
            CD_Text.text = counter.ToString("F1");
            // With ChatCD_Time 3, after 1.5 seconds the text shows "1.5" and the fill is 0.5; the
            // clamp above makes the last frame show 0.0 and fill 0.
            CD_Image.fillAmount = counter / ChatCD_Time;
            yield return new WaitForEndOfFrame();
        } while (counter > 0);
        CDMask_Root_Obj.gameObject.SetActive(false);
    }

    

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
