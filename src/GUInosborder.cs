/*
 * Draws a whole texture at half width and two-thirds height, scaled by screen height over 600, the
 * same size GUIcropnos draws its texture at.
 */
using UnityEngine;

public class GUInosborder : MonoBehaviour {

    public const float BASE_WIDTH = 800;
    public const float BASE_HEIGHT = 600;
    public Vector2 position = new Vector2(0, 0);

    public Texture mytexture;
    float textureCrop_width = 1f;
    float textureCrop_height = 1f;
    float _baseHeightInverted;
    float ratio;
    // Use this for initialization
    void Start()
    {
        _baseHeightInverted = 1 / BASE_HEIGHT; // Done to avoid costly division at resize time
    }

    void FixedUpdate()
    {
              // Refreshed every fixed step so the drawn size follows the screen height. At 600
              // pixels it is 1, and the texture keeps half its width.
              ratio = Screen.height * _baseHeightInverted;
    }
    void OnGUI()
    {

        GUI.BeginGroup(new Rect(position.x* ratio, position.y* ratio, mytexture.width * textureCrop_width * ratio/2, mytexture.height * textureCrop_height * ratio/1.5f));
        GUI.DrawTexture(new Rect(0, 0, mytexture.width * ratio/2, mytexture.height * ratio/1.5f), mytexture);
        GUI.EndGroup();
    }
}
