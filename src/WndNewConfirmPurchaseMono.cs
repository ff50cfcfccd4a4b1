/*
 * Inspector references for a purchase confirmation window: title, item icon, price type icon,
 * price, and buy and close buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewConfirmPurchaseMono : BaseMono
{
    public GameObject btnClose;
    public Text txtTitle_Language;
    public Image imgItemIcon;
    public GameObject btnBuy;
    public Image imgPriceType;
    public Text txtitemPrice;
}
