using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]
[ExecuteInEditMode]
public class admobhide : MonoBehaviour {

	AdMobPlugin plugin;
	public AdMobPluginDebugRects rectangles = new AdMobPluginDebugRects();
	// Use this for initialization
	void Start () {
		plugin = GetComponent<AdMobPlugin>();
		// Hiding again every frame keeps the banner hidden in this scene even if something shows
		// it later.
		plugin.Hide();
	}
	
	// Update is called once per frame
	void Update () {
		plugin.Hide();
	}
}
