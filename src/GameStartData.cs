using UnityEngine;

public class GameStartData : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // The bundle path is built from Application.dataPath, so it points into the project or
        // player data folder.
        AssetBundleTools.LoadBundle(Application.dataPath + @"/Bundles/106_XiaoQiao_skill.assetbundle");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
