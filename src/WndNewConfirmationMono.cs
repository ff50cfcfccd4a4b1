/*
 * Inspector references for a message dialog with an OK button, a close button and a background.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewConfirmationMono : BaseMono
{
    public GameObject btnClose;
    public GameObject objCloseBg;
    public Text txtMessage;
    public GameObject btnOK;
    public Text txtOK_Language;
}
