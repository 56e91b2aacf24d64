/*
 * Pauses the game when a touch lands on this GUITexture while time runs at full speed. It stops
 * time, pauses audio, enables the main camera's BlurEffect, moves the in-game GUI to y 5 and moves
 * the pause menu to the origin.
 */
using UnityEngine;

public class GUIpuseicon : MonoBehaviour
{

    private GUITexture guiTextureRef;
    private Transform GUIongame;
    private Transform pusemenus;

    void Awake()
    {
        this.guiTextureRef = GetComponent<GUITexture>();
    }

    protected void Start()
    {
        GUIongame = GameObject.Find("GUIongame").transform;
        pusemenus = GameObject.Find("pusemenus").transform;
        
    }
     

        

   

    /// <summary>
    /// The timeScale check means touches do nothing once paused. The starttimer object is optional
    /// and is moved only if found.
    /// </summary>
    void Update()
    {
        
        
        if (Time.timeScale >= 1)
        {
            foreach (var touch in Input.touches)
            {


                if (this.guiTextureRef.HitTest(touch.position) && touch.phase != TouchPhase.Ended)
                {
                    GameObject starttimer = GameObject.Find("starttimer");
                    if (starttimer != null)
                    {
                        starttimer.transform.position = new Vector3(0, 5, 0);
                    }


                    Time.timeScale = 0;
                    GUIongame.position = new Vector3(0, 5, 0);
                    pusemenus.position = new Vector3(0, 0, 0);
                    AudioListener.pause = true;
                    Camera.main.GetComponent<BlurEffect>().enabled = true;
                }
            }
        }





    }




}
