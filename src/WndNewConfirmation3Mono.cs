/*
 * Inspector references for a message dialog with yes and cancel buttons and their labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewConfirmation3Mono : BaseMono
{
    public Text txtMessage;
    public GameObject btnYes;
    public GameObject btnCancel;

    public Text txtYes_Language;
    public Text txtCancel_Language;
}
