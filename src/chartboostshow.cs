using UnityEngine;
using System.Collections;

public class chartboostshow : MonoBehaviour {

	// Use this for initialization
	private GUITexture guiTextureRef;
	bool goout;
	void  Awake() {
		guiTextureRef = GetComponent<GUITexture>();
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0) && guiTextureRef.HitTest(Input.mousePosition)){
			CBShowAd.myShowAd();
			// The exit call comes 1.5 seconds after the tap.
			StartCoroutine(waitfortrue(1.5f));
		}
		if (goout){
			goout = false;
			CBShowAd.myexitShowAd();
		}
	}
	IEnumerator waitfortrue(float timeDelay){
		yield return new WaitForSeconds (timeDelay);
		goout = true;
	}
}
