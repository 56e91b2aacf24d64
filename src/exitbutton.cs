using UnityEngine;

public class exitbutton : MonoBehaviour {

	private GUITexture guiTextureRef;
	// Use this for initialization
	void  Awake() {
		guiTextureRef = GetComponent<GUITexture>();
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0) && guiTextureRef.HitTest(Input.mousePosition))	{
			// Quit has no effect in the editor and only closes a built player.
			Application.Quit();
		}//end touch button
	}
}
