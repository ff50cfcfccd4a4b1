/*
 * Button click hook that plays a fixed one-shot sound through MgrMusic.Instance.
 */
using UnityEngine;

public class MusicButtonMono : MonoBehaviour {

	//点击按钮音效
	public void OnPlayClickMusic(){
		MgrMusic.Instance.SoundPlayShot(3,1.0f);
	}
}
