/*
 * Runs the stored one-shot close callback, if any, then deactivates this object.
 */
using UnityEngine;

public class Panel_Close : MonoBehaviour
{
    System.Action PanelClose;

    public void moveCompleted()
    {
        if (PanelClose != null)
        {
            PanelClose();
            PanelClose = null;
        }

        this.gameObject.SetActive(false);
    }
}
