/*
 * Runs the resume-and-countdown step when a tap is released over this object's GUITexture. It
 * slows time to 0.03, moves the pause menu to y=5, turns off the camera blur and spawns a copy of
 * the starttimer prefab. Update then shows 3, 2, 1 and "Go !" in that copy on later frames, using
 * startgame and oldtime. It ends by restoring time scale 1, unpausing audio, fading out the text
 * and moving the in-game GUI to the origin.
 */
using UnityEngine;
using System.Collections;

public class GUIresume : MonoBehaviour {

	private GUITexture guiTextureRef;
	private Transform GUIongame;
	private Transform pusemenus;
	private bool startgame;
	//add new timer 3 2 1
	public Transform starttimer;
	private GUIText newstarttimer;
	private float oldtime;
	//-------------------
	// Use this for initialization
	
	void  Awake() {
		guiTextureRef = GetComponent<GUITexture>();
	}
	
	void Start () {
		GUIongame = GameObject.Find("GUIongame").transform;
		pusemenus = GameObject.Find("pusemenus").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0) && guiTextureRef.HitTest(Input.mousePosition) )	{
			// Time is slowed rather than stopped so that timeSinceLevelLoad, which is scaled time,
			// keeps moving for the countdown.
			Time.timeScale = 0.03f;
			pusemenus.position = new Vector3(0,5,0);
			Camera.main.GetComponent<BlurEffect>().enabled = false;
			newstarttimer = do_ins(starttimer, starttimer.transform.position.x , starttimer.transform.position.y ); 
			oldtime = Time.timeSinceLevelLoad;
			startgame = true;
		}
		if (startgame){
			// At timeScale 0.03, each 0.01 step of scaled time lasts about a third of a real
			// second, so 3, 2, 1 take about one real second in all.
			if (Time.timeSinceLevelLoad - oldtime < 0.01f){newstarttimer.text = ""+3;}
			else if (Time.timeSinceLevelLoad - oldtime < 0.02f){newstarttimer.text = ""+2;}
			else if (Time.timeSinceLevelLoad - oldtime < 0.03f){newstarttimer.text = ""+1;}
			else if (Time.timeSinceLevelLoad - oldtime < 0.04f || Time.realtimeSinceStartup > 0.04f){
				//GO !!!
				newstarttimer.text = "Go !";
				Time.timeScale = 1;
				startgame = false;
				AudioListener.pause = false;
				StartCoroutine(fadetodestroy(0f, newstarttimer));
				GUIongame.position = new Vector3(0,0,0);
				
			}
		}//end
	}
	
	void  FixedUpdate () {

	}
	/// <summary>
	/// Lowers the text's alpha by 0.05 every 0.05 s until it drops below zero, which takes about
	/// twenty steps, and then destroys the object.
	/// </summary>
	IEnumerator fadetodestroy(float timeDelay, GUIText theobject){
		yield return new WaitForSeconds (timeDelay);
		Color color = theobject.color;
		while (color.a >= 0f){
			yield return new WaitForSeconds (0.05f);
			color.a -= 0.05f;
			theobject.color = color;
			
		}
		Destroy(theobject.gameObject);
	}
	//new instantiate GUI fading
	GUIText do_ins(Transform insobject , float pos_x , float pos_y){
		var newobject = Instantiate(insobject, new Vector3(pos_x, pos_y,insobject.transform.position.z) , Quaternion.identity) as Transform;
		// The copy keeps the prefab's name instead of the automatic "(Clone)" one.
		newobject.name = insobject.transform.name;
		return newobject.gameObject.GetComponent<GUIText>();
	}

}
