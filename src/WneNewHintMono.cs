/*
 * Holds a hint window's message text and its closing background object.
 */
using UnityEngine;
using UnityEngine.UI;

public class WneNewHintMono : BaseMono 
{
	public GameObject objCloseBg;

	public Text txtMessage;
}
