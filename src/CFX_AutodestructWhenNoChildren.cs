/*
 * Destroys its own GameObject on the first frame it has no child transforms.
 */
using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	private void Update ()
	{
		if(this.transform.GetChildCount()==0)
			Destroy(this.gameObject);
	}
}
