/*
 * Shows a set of arrow indicators, of which only the one at nowIndex is visible at a time. The
 * SetArrowState methods pick part 0, 1 or 2 and fill its head icon and name from the bound
 * player's hero data. SetPosition and SetRotateAngle then act on that active part.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArrowSystem : MonoBehaviour
{
    public int nowIndex = 0;
    public List<ArrowPart> arrowPart_List;
    public PlayerCtrl playerCtrl;

    public const string Method_SetIcon = "IE_SetIcon";

    public void SetDisable()
    {
        gameObject.SetActive(false);
    }

    public void SetEnable()
    {
        gameObject.SetActive(true);
    }

    public void SetPosition(Vector2 pos)
    {
        // Offset from the active head to this object's root; adding it to pos moves the root so
        // that the head lands on pos. Example: root (100,100) and head (120,90) give an offset of
        // (-20,10), so pos (0,0) puts the root at (-20,10). The z of the position becomes 0.
        Vector2 offect_Vector2 = transform.position - arrowPart_List[nowIndex].arrowHeadObj.transform.position;
        transform.position = pos + offect_Vector2;
    }

    public void SetRotateAngle(Vector3 angle)
    {
        arrowPart_List[nowIndex].rotateImage.transform.eulerAngles = angle;
    }

    /// <summary>
    /// index must lie inside arrowPart_List. Every other part's image, circle and head root are
    /// hidden before this part is shown.
    /// </summary>
    private void SetPartActive(int index)
    {
        nowIndex = index;
        for (int i = 0; i < arrowPart_List.Count; i++)
        {
            if (i != nowIndex)
            {
                arrowPart_List[i].rotateImage.gameObject.SetActive(false);
                arrowPart_List[i].Circle_Image.gameObject.SetActive(false);
                arrowPart_List[i].Head_Root_Obj.SetActive(false);
            }
        }
        arrowPart_List[nowIndex].rotateImage.gameObject.SetActive(true);
        arrowPart_List[nowIndex].Circle_Image.gameObject.SetActive(true);
        arrowPart_List[nowIndex].Head_Root_Obj.SetActive(true);
    }

    public void SetArrowStateToNormal()
    {
        SetPartActive(0);
        RefreshData();
    }
    public void SetArrowStateToTeammateFirst()
    {
        SetPartActive(1);
        RefreshData();
    }
    public void SetArrowStateToOtherTeamFirst()
    {
        SetPartActive(2);
        RefreshData();
    }
    private void RefreshData()
    {
        // With no player bound, the part keeps its previous icon and name.
        if (playerCtrl != null)
        {
            RefHero refHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(playerCtrl.ppData.HeroID);
            if (refHero != null)
            {
                CommonFunction.SetIcon(arrowPart_List[nowIndex].HeadIcon_Image, refHero.heroIcon);
            }
            else
            {
                DebugGame.LogError("未找到图标： playerCtrl.ppData.HeroID=" + playerCtrl.ppData.HeroID);
            }
            arrowPart_List[nowIndex].nameText.text = playerCtrl.ppData.NickName;
        }
    }

    [Beebyte.Obfuscator.SkipRename]
    private IEnumerator IE_SetIcon()
    {
        HeroInfo _heroInfo = null;
        while (_heroInfo == null)
        {
            _heroInfo = null;
            if (_heroInfo == null)
            {
                _heroInfo = null;
            }
            yield return new WaitForSeconds(0.3f);
        }
        if (_heroInfo != null)
        {
            CommonFunction.SetIcon(arrowPart_List[nowIndex].HeadIcon_Image, _heroInfo.refHero.heroIcon);
        }
    }
}
