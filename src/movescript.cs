/*
 * Drives the player tire. Each frame, Update turns touches on the c_right, c_break and c_jump
 * buttons into flags, then sets speed, the nos reserve and rotation from them. It also plays the
 * engine sounds, spawns and fades the particle effects, tints the material, sets the camera motion
 * blur, and finally moves the object along world x by speed. LateUpdate makes the camera and
 * background follow. Hitting "destroyer" or "rock(Clone)" saves the score and loads "scoremenu"
 * one second later.
 */
using UnityEngine;
using System.Collections;

public class movescript : MonoBehaviour {

	//public
	public float speed=10f;
	public float maxspeed = 6f;
	public float minspeed = 1f;

	/// <summary>
	/// At or above this speed the nos state applies: fire, blur, a red tint, a per-frame speed
	/// decay and draining of nosbox.
	/// </summary>
	public float nosspeed = 5f;	//after this speed we have problem for breaking
	public float smokespeed = 4f;

	public float gazrotate = 20f;
	public float normalrotate = 3f;

	public float gazspeedpluse = 0.05f;
	public float gazspeedmines = 0.08f;
	public float nongazspeedmines = 0.02f;

	public float jumprotatespeed = 20f;

	//nos
	public float nosspeedmin = 0.02f;
	/// <summary>
	/// Nos reserve. It drains 0.5 per frame while going at nos speed, so a full 100 lasts 200
	/// frames, and it refills 0.03 per frame below nos speed.
	/// </summary>
	public float nosbox = 100f;
	
	/// <summary>
	/// This is overwritten each frame from speed, so the value set in the inspector is not used.
	/// </summary>
	public float jumpForce=10f;


	public Transform smokeout;
	public Transform smokein;
	public Transform smokebreak;
	public Transform firein;
	public Transform fireout;
	public Transform tireexplosion;

	//color rgb
	float greencolor = 1f;
	float bluecolor = 1f;
	float redcolor = 1f;
	/// <summary>
	/// Makes the start sounds play only once, on the first frame the time scale is back to 1.
	/// </summary>
	bool startgo = true;
	//no for controller [left / right controller]
	private float rotatespeed;

	/// <summary>
	/// Set by a jump and cleared when the tire touches "land". While it is set, rotation uses
	/// jumprotatespeed and smoke and fire are not spawned.
	/// </summary>
	private bool jumprotate;
	public bool isLinkedToCamera;

	private bool grounded;

	
	private bool going;
	private bool breaking;
	private bool jumping;

	/// <summary>
	/// These record whether going, braking or jumping took effect this frame, as opposed to only
	/// being requested by a touch.
	/// </summary>
	private bool mustgoing;
	private bool mustbreaking;
	private bool mustjumping;

	/// <summary>
	/// These mark which effects are live, so that each one is faded only once.
	/// </summary>
	private bool exist_smoke;
	private bool exist_fire;
	private bool exist_breaksmoke;
	private bool exist_othersmokes;
	private bool smokestart;
	private bool nosstart;
	/// <summary>
	/// Tests such as !newsmokeout rely on Unity's object-to-bool conversion, which is false once
	/// the object has been destroyed.
	/// </summary>
	private GameObject newsmokein;
	private GameObject newsmokeout;
	private GameObject newfireout;
	private GameObject newfirein;
	private GameObject newsmokebreak;
	//------------------

	private float lastspeed;
	//--------

	private GUITexture c_right;
	private GUITexture c_break;
	private GUITexture c_jump;
	private GUIText scoretext;
	private int score;
	private bool isnosstart;
	private bool isspeedupfast;
	//------

	//talk
	public AudioClip s_break;
	public AudioClip s_jump;
	public AudioClip s_speedup;
	public AudioClip s_speednormal;
	public AudioClip s_speedupfast;
	public AudioClip s_nosspeed;
	public AudioClip s_nosstart;
	
	AudioSource so_break;
	AudioSource so_jump;
	AudioSource so_speedup;
	AudioSource so_speednormal;
	AudioSource so_speedupfast;
	AudioSource so_nosspeed;
	AudioSource so_nosstart;
	//-----

	//add lemet to tire
	private bool tiredestroyed;
	private GameObject background;
	//-----

	Touch  fingeronjump;
	// Use this for initialization
	void Start () {
		c_right = GameObject.Find("c_right").guiTexture;
		c_break = GameObject.Find("c_break").guiTexture;
		c_jump = GameObject.Find("c_jump").guiTexture;
		scoretext = GameObject.Find("GUIscore").GetComponent<GUIText>();
		//-----
		background = GameObject.Find("0-background");
		//new particle system
		newsmokeout = do_ins(smokeout , transform.position.x , transform.position.y - 0.2f);
		newsmokein = do_ins(smokein , transform.position.x , transform.position.y );
		// The smoke spawned at start fades out after 1.5 s.
		StartCoroutine(fadetodestroy(1.5f , newsmokeout));
		StartCoroutine(fadetodestroy(1.5f , newsmokein));
		//-----------------

		//talk
		so_break = (AudioSource)gameObject.AddComponent("AudioSource");
		so_break.clip = s_break;
		so_jump = (AudioSource)gameObject.AddComponent("AudioSource");
		so_jump.clip = s_jump;
		so_jump.pitch = 1.2f;
		so_jump.volume = 0.5f;
		so_speedup = (AudioSource)gameObject.AddComponent("AudioSource");
		so_speedup.clip = s_speedup;
		so_speednormal = (AudioSource)gameObject.AddComponent("AudioSource");
		so_speednormal.clip = s_speednormal;
		so_speednormal.loop = true;
		so_speedupfast = (AudioSource)gameObject.AddComponent("AudioSource");
		so_speedupfast.clip = s_speedupfast;
		so_speedupfast.volume = 0.7f;
		so_nosspeed = (AudioSource)gameObject.AddComponent("AudioSource");
		so_nosspeed.clip = s_nosspeed;
		so_nosspeed.loop = true;
		so_nosspeed.volume = 0.8f;
		so_nosstart = (AudioSource)gameObject.AddComponent("AudioSource");
		so_nosstart.clip = s_nosstart;
		//-------
				
	}
	
	// Update is called once per frame
	void Update () {
		//add talk 4 for speed
		if (Time.timeScale >= 1 && startgo){
			startgo = false;
			so_break.Play();
			so_speedupfast.Play();
			so_break.volume = 0.6f;
		}
		//----------------
		GetComponent<Rigidbody2D>().gravityScale = 1.3f + (speed/3);
		// With speed 5 this gives 5000 + 3000 = 8000.
		jumpForce = 5000 + (speed * 600);
		//grounded part
		Vector2 rstart = new Vector2(transform.position.x,transform.position.y-0.24f);
		// Any collider crossing the short segment 0.24 to 0.27 below the centre counts as ground.
		Vector2 rend = new Vector2(transform.position.x,transform.position.y-0.27f);
		grounded = Physics2D.Linecast(rstart , rend);
		//score part
		score = (int)Mathf.Round(transform.position.x/4);
		// The score is x/4 rounded; at x = 41 it is 10.
		scoretext.text = "score: " + score;

		//controller part
		if (Time.timeScale >= 1 && !tiredestroyed){
			//--------------------------
			foreach (Touch touch in Input.touches){
				// A finger that slides off the button without lifting there leaves the flag
				// unchanged.
				if (c_right.HitTest(touch.position) && touch.phase != TouchPhase.Ended){
					going = true;
				}else if (c_right.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
					going = false;
				}
				// Only a fresh press arms nosstart and the smoke burst.
				if (c_right.HitTest(touch.position) && touch.phase == TouchPhase.Began){
					smokestart = true;
					nosstart = true;
				}
				if (c_break.HitTest(touch.position) && touch.phase != TouchPhase.Ended){
					breaking = true;
				}else if(c_break.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
					breaking = false;
				}
				// Only a fresh press requests a jump, so holding the button does not repeat it.
				if (c_jump.HitTest(touch.position) && touch.phase == TouchPhase.Began){
					// The jump touch is saved, and kept current while it stays on the button, so its
					// release can be checked after the loop, even if other fingers are down.
					fingeronjump = touch;
					jumping = true;
				}else if (c_jump.HitTest(touch.position)){
					fingeronjump = touch;
				}
			//------------------------
			//<<<<<<<<<<<<<<<<<<<<<<
			} if (Input.touchCount == 0){
				// When no finger is on the screen, all three requests are cleared.
				going = false;
				breaking = false;
				jumping = false;
			}

			else if (c_jump.HitTest(fingeronjump.position) && fingeronjump.phase == TouchPhase.Ended){
				jumping = false;
			}
			
		}//end controller

		//controller part
		//go...............
		if (going && speed < maxspeed && speed >= nosspeed - nosspeedmin &&nosstart && nosbox > 0){
					rotatespeed = gazrotate;
				speed += nosspeedmin + nosspeedmin;
				//add talk 5
				if (!so_nosstart.isPlaying && !isnosstart){
					so_nosstart.Play();
					// The looping nos sound takes over 0.2 s before the start clip ends.
					StartCoroutine(waitfornosstart(so_nosstart.clip.length - 0.2f));
				} else if (!so_nosspeed.isPlaying && isnosstart){
					so_nosspeed.Play();
				}//alive part
			} 
// Above nos speed, speed decays by nosspeedmin each frame. Below it, the nos loop stops and the
// start sound can play again.
if (speed >= nosspeed){speed -= nosspeedmin;}else{
	if (so_nosspeed.isPlaying){
		so_nosspeed.Stop();
	}
	isnosstart = false;
}//if go without nos is slow

if (speed >= nosspeed && nosbox > 0 && going){nosbox = nosbox - 0.5f;}

// Refilling from empty at 0.03 per frame takes about 3334 frames.
if (nosbox < 100 && speed < nosspeed){nosbox = nosbox + 0.03f;}
		//normal going.
		if (going && speed < nosspeed - nosspeedmin ){
			// Because nosstart is cleared here below 4.98 (with the defaults), nos can only be
			// armed by a new press made once speed has reached that value.
			nosstart = false;
			mustgoing = true;
			rotatespeed = gazrotate;
			speed += gazspeedpluse;
			//add 2 talk
			if (!isspeedupfast){
				// The fast-speed-up and brake sounds play once per press, until this branch is
				// left.
				isspeedupfast = true;
				so_speedupfast.Play();
				so_break.volume = 0.6f;
				so_break.Play();
			}
			if (!so_speedup.isPlaying){
				so_speedup.Play();
				if (speed > 1.2f){
					// The clip starts further in at higher speed; at speed 3 it starts 1.5 s in.
					so_speedup.time = speed/2;
				} else {
					so_speedup.time = 0;
				}
			}
		}else{
			isspeedupfast = false;
			//remove 2 sound
			if (so_speedup.isPlaying ){
				so_speedup.Stop();
			}
			mustgoing = false;
		}//going


		// Braking works only above minspeed, and it stops the rotation.
		if (breaking && speed>minspeed){
			mustbreaking = true;
			speed -= gazspeedmines;
			rotatespeed = 0;
			if (!so_break.isPlaying){
				so_break.Play();
			} so_break.volume = 1;
		}else{

			// The brake sound is kept while the press sound that reuses it is active.
			if (so_break.isPlaying && !isspeedupfast){
				so_break.Stop();
			}
			mustbreaking = false;
		}//breaking operations

		// A jump needs the ground check. The request is used up, so it cannot fire again on
		// landing.
		if (jumping && grounded){
			mustjumping = true;
			grounded = false;
			jumprotate = true;
			jumping = false;
			rigidbody2D.AddForce(new Vector2(0,jumpForce));
			so_jump.Play();
		}else{mustjumping = false;}//jumping operations
		//END ^^

		if (!mustgoing && !mustbreaking && !mustjumping && speed > minspeed && !jumprotate  ){
			// Coasting: rotation is speed × normalrotate (speed 4 gives 12 degrees per frame), and
			// speed decays 0.02 per frame down to minspeed.
			rotatespeed = (speed * normalrotate);
			speed -= nongazspeedmines;
		}//nongas but minus speed,start
		else if (!mustgoing && !mustbreaking && !mustjumping && !jumprotate){
			rotatespeed = (speed * normalrotate);
		}
		if (jumprotate){
			// The jump spin overrides every rotation chosen above.
			rotatespeed = jumprotatespeed;
		}
		//------------------------
		if (!so_speednormal.isPlaying && !so_speedup.isPlaying && speed < nosspeed && Time.timeScale >= 1){
        	// The idle engine loop plays only below nos speed, when the speed-up sound is silent
        	// and time is not slowed.
        	so_speednormal.Play();
        } else if (so_speednormal.isPlaying){
			if (so_speedup.isPlaying ||speed >= nosspeed){
				so_speednormal.Stop();
			}
		}
		if(so_speednormal.isPlaying){
			// At speed 4 the pitch is 1.0.
			so_speednormal.pitch = 0.6f + (speed/10);
		}
		//----------------------

		//all particle systems are here
		if(!tiredestroyed){
		//new partical system
		if(speed >= smokespeed &&speed < nosspeed && newsmokeout == false && !jumprotate){
			// Steady exhaust smoke runs between smokespeed and nosspeed while on the ground.
			newsmokeout = do_ins(smokeout , transform.position.x , transform.position.y - 0.2f);
			exist_smoke = true;
		}//------*

		if (speed < smokespeed || speed >= nosspeed){
			if (newsmokeout && !mustgoing&& exist_smoke){
				exist_smoke = false;
				StartCoroutine(fadetodestroy(0, newsmokeout));
			}
		}
		//a new individual smoke system optimized
		if(mustgoing && !newsmokeout && !newsmokein && speed < smokespeed && !exist_smoke && !jumprotate && smokestart){
			// A short smoke burst follows a fresh press at low speed. The out smoke fades after
			// 0.3 s and the in smoke after 0.7 s.
			smokestart = false;
			newsmokeout = do_ins(smokeout , transform.position.x , transform.position.y - 0.2f);
			newsmokein = do_ins(smokein , transform.position.x , transform.position.y );
			StartCoroutine(fadetodestroy(0.3f, newsmokeout));
			StartCoroutine(fadetodestroy(0.7f, newsmokein));
		}//------

		//delete othersmokes
		if (jumprotate && newsmokeout && exist_othersmokes && exist_smoke){
			// In the air, the smokes are faded once; exist_othersmokes is set again on the next
			// grounded frame.
			exist_othersmokes = false;
			exist_smoke = false;
			StartCoroutine(fadetodestroy(0, newsmokeout));
		}
		if (jumprotate && newsmokein && exist_othersmokes && exist_smoke){
			exist_othersmokes = false;
			StartCoroutine(fadetodestroy(0, newsmokein));
		}

		if (!jumprotate){exist_othersmokes = true;}
		//-------

		if(mustbreaking && !newsmokebreak && !exist_breaksmoke && !jumprotate){
			// The brake smoke sits 0.1 ahead and lives until the brake is released or a jump
			// starts.
			newsmokebreak = do_ins(smokebreak ,transform.position.x + 0.1f , transform.position.y - 0.2f);
			exist_breaksmoke = true;
		}
		if (!mustbreaking || jumprotate){
				if (newsmokebreak && exist_breaksmoke){
					exist_breaksmoke = false;
					StartCoroutine(fadetodestroy(0, newsmokebreak));
				}
		}//------

		//RGB color
		if (speed >= nosspeed){
			// At nos speed and while not slowing, green and blue fall 0.02 per frame to about 0.5
			// and 0.3, making the tire redder. Below nos speed they climb back to about 1.
			if (lastspeed <= speed){
				if (greencolor >= 0.5f){greencolor -= 0.02f;}
				if (bluecolor >= 0.3f){bluecolor -= 0.02f;}}
			lastspeed =speed;
			Color color = new Color(redcolor, greencolor,bluecolor);
			renderer.material.color = color;
		}else if (speed < nosspeed){
			if (greencolor <= 1f){greencolor += 0.02f;}
			if (bluecolor <= 1f){bluecolor += 0.02f;}
			Color color = new Color(redcolor, greencolor,bluecolor);
			renderer.material.color = color;
		}//--------
		//fire system new
		if(speed >= nosspeed &&!newfireout && !newfirein && !jumprotate){
			// The fire pair exists only at nos speed on the ground. It is removed on a jump or
			// when speed drops below nos, and the in fire fades 0.4 s later than the out fire.
			newfireout = do_ins(fireout , transform.position.x , transform.position.y - 0.2f);
			newfirein = do_ins(firein , transform.position.x , transform.position.y );
			exist_fire = true;
		}
		if(jumprotate || speed < nosspeed){
			if (exist_fire){
				exist_fire = false;
				StartCoroutine(fadetodestroy(0, newfireout));
				StartCoroutine(fadetodestroy(0.4f, newfirein));
				Camera.main.GetComponent<MotionBlur>().blurAmount = 0;
			}
		}

		//blur system
		if(speed >= nosspeed){
			Camera.main.GetComponent<MotionBlur>().blurAmount = 0.6f;
		} else {
			Camera.main.GetComponent<MotionBlur>().blurAmount = 0.0f;
		}
		}//end destroytire
		// Speed is world units per second along x, while the rotation below is in degrees per
		// frame.
		Vector3 velocity = new Vector3(speed, 0, 0);
		velocity *= Time.deltaTime;
		transform.Rotate(0,0,-rotatespeed);
		transform.Translate(velocity, Space.World);
	}//end update

	void LateUpdate(){
		// The camera stays 1.6 units ahead; the background moves at 0.95 of that x for a parallax
		// effect.
		Camera.main.transform.position = new Vector3(transform.position.x+1.6f , Camera.main.transform.position.y ,Camera.main.transform.position.z);
		background.transform.position = new Vector3(((transform.position.x+1.6f)*0.95f) , background.transform.position.y , background.transform.position.z);
		if (tiredestroyed){
				// After the tire is destroyed, speed is held at 0.5 until the level changes.
				speed = 0.5f;
		}
	}

	void OnTriggerEnter2D (Collider2D other){
		if(other.gameObject.transform.name == "land"){
			jumprotate = false;
		}else if (other.gameObject.transform.name == "destroyer" || other.gameObject.transform.name == "rock(Clone)"){

		// The score is saved as "lastscore", where the score menu reads it.
		PlayerPrefs.SetInt("lastscore", score);
		PlayerPrefs.Save();
		//-----


			tiredestroyed = true;
			speed = 0.5f;
			// Moving to z = 2 puts the tire behind the explosion spawned at z = -5.
			transform.position = new Vector3(transform.position.x , transform.position.y , 2);
			Instantiate(tireexplosion, new Vector3(transform.position.x,transform.position.y,-5) , Quaternion.identity);
			StartCoroutine(waitfortireexplode(1f));
			//end
		}
	}//on contact land

	//new instantite particle
	GameObject do_ins(Transform insobject, float pos_x , float pos_y){
		// Every effect is placed at z = -3 and keeps the prefab's name.
		var newobject = Instantiate(insobject, new Vector3(pos_x, pos_y,-3) , Quaternion.identity) as Transform;
		newobject.name = insobject.transform.name;
		return newobject.gameObject;
	}
	//new destroy part
	IEnumerator fadetodestroy(float timeDelay, GameObject theobject){
		yield return new WaitForSeconds (timeDelay);

		// Alpha drops 0.5 every 0.1 s, so from 1 it takes three steps, about 0.3 s, before the
		// object is destroyed. startColor affects only newly emitted particles.
		ParticleSystem newparticle = theobject.GetComponent<ParticleSystem>();
		Color color = newparticle.startColor;
		while (color.a >= 0f){
			yield return new WaitForSeconds (0.1f);
			color.a -= 0.5f;
			newparticle.startColor = color;
			
		}
		Destroy(theobject);
	}//--------
	IEnumerator waitfornosstart(float timeDelay){
		yield return new WaitForSeconds (timeDelay);
		isnosstart = true;
	}

	IEnumerator waitfortireexplode(float timeDelay){
		yield return new WaitForSeconds (timeDelay);
		Application.LoadLevel("scoremenu");
	}
}
