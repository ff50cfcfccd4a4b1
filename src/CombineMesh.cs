/*
 * At startup, merges the meshes of this object and its children into one mesh per material name.
 * Each MeshFilter's mesh and its world matrix are grouped by the name of its renderer's shared
 * material. The source renderers and filters, or whole child objects, are then destroyed. A new
 * "Combine" child gets one object per material name, holding the combined mesh and that material.
 * Those objects receive shadows but do not cast them.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombineMesh : MonoBehaviour {


	// Use this for initialization
	void Start () {
		MeshFilter[] meshFilters = gameObject.GetComponentsInChildren<MeshFilter>();
		Dictionary<string,Material > dicMateiral=new Dictionary<string, Material>();
		Dictionary<string, List<CombineInstance>> dicMeshs = new Dictionary<string, List<CombineInstance>>();

		for (int i = 0; i < meshFilters.Length; i++) {
			CombineInstance combineInstance = new CombineInstance();
			combineInstance.mesh = meshFilters [i].mesh;
			// The world matrix bakes every vertex into world space, so the combined mesh holds
			// world positions rather than positions relative to this object.
			combineInstance.transform = meshFilters [i].transform.localToWorldMatrix;

			MeshRenderer  meshRender=meshFilters [i].GetComponent<MeshRenderer> ();
			Material materials=meshRender.sharedMaterial;
		

			// Materials are keyed by name, so the first material seen for a name is used for every
			// mesh whose material has that same name.
			if (!dicMateiral.ContainsKey(materials.name)) {
					dicMateiral.Add(materials.name,materials);
			}

			if (dicMeshs.ContainsKey(materials.name)) {
					dicMeshs[materials.name].Add(combineInstance);
			} else {
					List<CombineInstance> combList=new List<CombineInstance>();
						combList.Add(combineInstance);
				  dicMeshs[materials.name]=combList;
			}

			// On the root, only its renderer and filter are removed, so this object and this
			// script survive. Children are destroyed whole, and Destroy only takes effect after
			// the current frame's update.
			if (meshFilters[i].gameObject == gameObject) {
				Destroy (meshRender);
				Destroy (meshFilters[i]);
			} else {
				Destroy (meshFilters[i].gameObject);
			}
		}

		GameObject goCombine=new GameObject("Combine");
		goCombine.transform.parent = this.transform;
		GameObject go=null;
		foreach (KeyValuePair<string,Material> kvp in dicMateiral) {
					GameObject gameObject = new GameObject (kvp.Key);


					gameObject.transform.parent = goCombine.transform;
					MeshFilter meshFilter = gameObject.AddComponent<MeshFilter> ();
					meshFilter.mesh = new Mesh ();
					// All meshes in a group share one material, so passing true merges them into a
					// single submesh.
					meshFilter.mesh.CombineMeshes (dicMeshs [kvp.Key].ToArray (), true);

					MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer> ();
					meshRenderer.sharedMaterial = kvp.Value;
					meshRenderer.castShadows = false;
					meshRenderer.receiveShadows = true;
					go = gameObject;
		}
	}

}
