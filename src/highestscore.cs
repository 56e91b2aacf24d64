using UnityEngine;

public class highestscore : MonoBehaviour {

	private GUIText text_highescore;
	
	void Start () {
		text_highescore = GetComponent<GUIText>();
		//test high scores
		var highestscore = PlayerPrefs.GetInt("highestscore");
		var lastscore = PlayerPrefs.GetInt("lastscore");

		// The best score is replaced only when the last run beats it and is saved at once; a tie
		// keeps the old value.
		if (lastscore > highestscore){
			PlayerPrefs.SetInt("highestscore",lastscore);
			PlayerPrefs.Save();
			text_highescore.text = lastscore.ToString();
		}else {
			text_highescore.text = highestscore.ToString();
		}
		//end the score task
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
