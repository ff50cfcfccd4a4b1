using UnityEngine;
using System.Collections;
using Beebyte.Obfuscator;

public class DelayedDestroyController : MonoBehaviour {

	public float destroyDelay = 2.5f;

	void Start(){
		StartCoroutine(DelayedDestroy());
	}
	//delayed destroy of this object
	[SkipRename]
	protected IEnumerator DelayedDestroy() {
		//wait some time
		yield return new WaitForSeconds(destroyDelay);
		//destroy this object
		Destroy(gameObject);
	}

}
