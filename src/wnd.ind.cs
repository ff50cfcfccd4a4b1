/*
 * Holds the FPS and ping value and unit texts, plus three inspector colours each for FPS and ping
 * ranges.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndFpsMono : BaseMono
{
	public Text Txt_FpsValue;
	public Text Txt_PingValue;
	public Text Txt_FpsUnit;
	public Text Txt_PingUnit;

	public Color Col_FpsBelow30;
	public Color Col_FpsBetween4560;
	public Color Col_FpsBetween3045;

	public Color Col_PingBelow100;
	public Color Col_PingBetween100200;
	public Color Col_PingUp200;
}
