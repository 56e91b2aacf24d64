using UnityEngine;

public class ontouchgotolevel : MonoBehaviour {
	
	private GUITexture guiTextureRef;
	public string levelname;
	// Use this for initialization
	void  Awake() {
		guiTextureRef = GetComponent<GUITexture>();
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0) && guiTextureRef.HitTest(Input.mousePosition)){
			// Time scale and audio are restored before loading, since both survive a level change
			// and may still be paused.
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.LoadLevel(levelname);
		}//end touch button
	}
}
