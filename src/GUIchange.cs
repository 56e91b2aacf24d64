/*
 * Flashes a GUITexture and swaps its texture when the tire's speed reaches a threshold read once
 * from movescript in Start. The changecolor flag makes each crossing a two-phase pulse: brightness
 * climbs 0.03 per fixed step to at least 1, then falls back to 0.5.
 */
using UnityEngine;

public class GUIchange : MonoBehaviour
{
    public Texture2D c_raght;
    public Texture2D c_raghtfast;
    private GameObject tire;
    private float nosspeed;
    private float gazspeedmines;
    private float colors = 0.5f;
    private bool changecolor;

    void Start()
    {

        tire = GameObject.Find("tire");
        nosspeed = tire.GetComponent<movescript>().nosspeed;
        gazspeedmines = tire.GetComponent<movescript>().gazspeedmines;
        guiTexture.texture = c_raght;

    }

    void FixedUpdate()
    {

        float sped = tire.GetComponent<movescript>().speed;
        // Above the threshold the fast texture appears only after the brighten phase ends; from
        // 0.5 that takes 17 steps and ends at 1.01.
        if (sped >= nosspeed - gazspeedmines)
        {
         
            if ((colors < 1) && (!changecolor))
            {
                colors = colors + 0.03f;
                guiTexture.color = new Color(colors, colors, colors);
            } else
            {
                changecolor = true;

            }
            if (changecolor){
                guiTexture.texture = c_raghtfast;
                if (colors > 0.5f)
                {
                    colors = colors - 0.03f;
                    guiTexture.color = new Color(colors, colors, colors);
                }
            }
        }

        else
        {
            
            guiTexture.texture = c_raght;
            // Below the threshold the same pulse runs with changecolor starting true, so dropping
            // back also flashes before fading to 0.5.
            if ((colors < 1) && (changecolor))
            {
                colors = colors + 0.03f;
                guiTexture.color = new Color(colors, colors, colors);
            }
            else
            {
                changecolor = false;

            }
            if (!changecolor)
            {
                guiTexture.texture = c_raght;
                if (colors > 0.5f)
                {
                    colors = colors - 0.03f;
                    guiTexture.color = new Color(colors, colors, colors);
                }
            }
        }


    }





}
