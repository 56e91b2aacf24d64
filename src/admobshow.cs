using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]
[ExecuteInEditMode]
public class admobshow : MonoBehaviour {

	AdMobPlugin plugin;
	public AdMobPluginDebugRects rectangles = new AdMobPluginDebugRects();
	// Use this for initialization
	void Start () {
		plugin = GetComponent<AdMobPlugin>();
		// The banner is shown once on start and is not hidden again here.
		plugin.Show();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
