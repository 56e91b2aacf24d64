/*
 * Draws a gauge that reveals part of a texture in proportion to movescript's nosbox. The texture
 * is drawn at half width and two-thirds height, scaled by screen height over 600.
 */
using UnityEngine;

public class GUIcropnos : MonoBehaviour {
    public const float BASE_WIDTH = 800;
    public const float BASE_HEIGHT = 600;
    public Vector2 position = new Vector2(0, 0);

    GameObject tire;
    public Texture mytexture;
    float textureCrop_width;
    float textureCrop_height = 1f;
    float _baseHeightInverted;
    float ratio;
    // Use this for initialization
    void Start()
    {
        tire = GameObject.Find("tire");
        _baseHeightInverted = 1 / BASE_HEIGHT; // Done to avoid costly division at resize time
    }

    void FixedUpdate()
    {
        textureCrop_width = tire.GetComponent<movescript>().nosbox/100f;
   

        ratio = Screen.height * _baseHeightInverted;
    }
    void OnGUI()
    {

        // The group clips the drawn texture. For example, nosbox 50 gives crop 0.5, so half of the
        // half-width image shows.
        GUI.BeginGroup(new Rect(position.x * ratio, position.y * ratio, mytexture.width * ratio* textureCrop_width/2, mytexture.height * ratio* textureCrop_height/1.5f));
        GUI.DrawTexture(new Rect(0, 0, mytexture.width*ratio/2 , mytexture.height*ratio/1.5f), mytexture);
        GUI.EndGroup();
    }

}
