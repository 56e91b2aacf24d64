/*
 * Draws a texture as a horizontal gauge whose visible width follows the tire's speed, clipped by a
 * GUI group and scaled by screen height over 600.
 */
using UnityEngine;

public class GUIcropengain : MonoBehaviour {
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
    void Start () {
        tire = GameObject.Find("tire");
        _baseHeightInverted = 1 / BASE_HEIGHT; // Done to avoid costly division at resize time
    }
	
	void FixedUpdate () {
        // Speed is divided by 6, plus a small random jitter. For example, speed 3 shows 0.48 to
        // 0.52 of the width.
        textureCrop_width = (tire.GetComponent<movescript>().speed) / 6f+Random.Range(-0.02f,0.02f);
        ratio = Screen.height * _baseHeightInverted;
    }
    void OnGUI()
    {
     

        

        GUI.BeginGroup(new Rect(position.x * ratio, position.y * ratio, mytexture.width * textureCrop_width * ratio , mytexture.height * textureCrop_height * ratio));
        GUI.DrawTexture(new Rect(0, 0, mytexture.width* ratio , mytexture.height* ratio ), mytexture);
        GUI.EndGroup();
    }
}
