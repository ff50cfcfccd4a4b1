/*
 * Shows an on-screen frame rate averaged over half-second windows whenever isShow is set. Awake
 * publishes the component as a static instance.
 */
using ExitGames.Client.Photon;
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
	public static ShowFPS instance;

	public bool isShow;

	private int frames;
	private string fps;
	private float updateInterval = 0.5F;
	private float accum;
	private float timeLeft;
	
	public GUIStyle showStyle;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		timeLeft = updateInterval;
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		// Each frame adds its instantaneous rate. At a steady 60 fps, 30 frames add about 1800,
		// which averages to 60.00; a timeScale of 0 adds nothing.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeLeft <= 0.0 )
		{
			fps = ( accum / (float)frames ).ToString("f2");
			timeLeft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}

	void OnGUI()
	{
		if (isShow)
		{

			GUIStyle param = new GUIStyle();
			param.fontSize = 40;

			GUILayout.Label ("FPS:" + fps, param);
		}
	}
}
