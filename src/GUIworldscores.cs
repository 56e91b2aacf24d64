/*
 * Opens the world leaderboard when a tap is released over this object's GUITexture. It reports the
 * "highestscore" stored in PlayerPrefs and then shows the Google Play Games leaderboard UI. Start
 * activates Play Games as the Social platform, and the cast of Social.Active depends on that.
 */
using UnityEngine;

public class GUIworldscores : MonoBehaviour {

	private GUITexture guiTextureRef;
	// Use this for initialization
	void  Awake() {
		guiTextureRef = GetComponent<GUITexture>();
	}
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonUp(0) && guiTextureRef.HitTest(Input.mousePosition)){
			// If the player is not signed in, the score is reported and the UI opened only inside
			// the success callback of the sign-in.
			if (!Social.localUser.authenticated){
				Social.localUser.Authenticate((bool success) => {
					if (success){
						var score = PlayerPrefs.GetInt("highestscore");
						
						// Report to share to worldscores
						Social.ReportScore (score, "LEADERBOARD_ID_PLACEHOLDER", (bool towsuccess) => {
						});
						((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
					}
				});
			}else {
				var score = PlayerPrefs.GetInt("highestscore");
				
				// Report to share to worldscores
				Social.ReportScore (score, "LEADERBOARD_ID_PLACEHOLDER", (bool towsuccess) => {
				});
				((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
			
			}
		}
		
	}

}
