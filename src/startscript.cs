/*
 * Runs a 3-2-1-Go countdown at level start in slowed time with music playing, then restores normal
 * speed, stops the music and fades out the countdown text.
 */
using UnityEngine;
using System.Collections;

public class startscript : MonoBehaviour {
	bool startgame=false;
	GUIText starttimer;
	// Use this for initialization
	void Start () {
		starttimer = (GameObject.Find("starttimer")).GetComponent<GUIText>();
		audio.Play ();
		Time.timeScale=0.3f;
	}
	
	void FixedUpdate()
	{
		if(startgame==false)
		{
		// timeSinceLevelLoad is scaled, so at timeScale 0.3 each 0.1-second step lasts about a
		// third of a real second.
		if(Time.timeSinceLevelLoad<0.1f){
			starttimer.text=""+3;
		}
		else if(Time.timeSinceLevelLoad<0.2f){
			starttimer.text=""+2;
		}
		else if(Time.timeSinceLevelLoad<0.3f){
			starttimer.text=""+1;
			
		}
		else if(Time.timeSinceLevelLoad<0.4f){
			starttimer.text="Go !";
			Time.timeScale=1;
			startgame=true;
			StartCoroutine(fadetodestroy( 0,starttimer));
			if (audio.isPlaying)
			{   
				
				audio.Stop ();           
				
			}
		}
		else if (Time.realtimeSinceStartup>0.4f)
		{
			// Reaches "Go" even if no fixed step falls inside the 0.3 to 0.4 window.
			starttimer.text="Go !";
			Time.timeScale=1;
			startgame=true;
			StartCoroutine(fadetodestroy( 0,starttimer));
			if (audio.isPlaying)
			{   
				
				audio.Stop ();           
				
			}
		}
		}
		
	}
	IEnumerator fadetodestroy(float timeDelay,GUIText theobject) {
		yield return new WaitForSeconds(timeDelay);
		Color color = theobject.color;
		
		while (color.a >= 0.0f) {
			yield return new WaitForSeconds(0.05f);
			color.a = color.a - (0.05f);
			theobject.color= color;
			
			
			
		}
		Destroy(theobject.gameObject);
	}
}
