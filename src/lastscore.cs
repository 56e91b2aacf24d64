using UnityEngine;

public class lastscore : MonoBehaviour {

	private GUIText mylastscore;
	
	void Start () {
		mylastscore = GetComponent<GUIText>();
		// Shows 0 until a run has ended and saved a score.
		mylastscore.text = PlayerPrefs.GetInt("lastscore").ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
