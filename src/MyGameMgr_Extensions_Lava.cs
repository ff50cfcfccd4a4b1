/*
 * Publishes the lava mode's UI references through a static instance that Awake assigns.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MyGameMgr_Extensions_Lava : MonoBehaviour
{

    public static MyGameMgr_Extensions_Lava instance;
    public GameObject newModeTimeText;

    public Text AliveCount;

	public Text WarlockTimeText;


	void Awake()
	{
		// Each Awake overwrites the static, so the most recently awakened object is the one other
		// code reaches.
		instance = this;
	}
}
