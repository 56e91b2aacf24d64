using UnityEngine;

public class GUItextresizer : MonoBehaviour
{
    public const float BASE_WIDTH = 800;
    public const float BASE_HEIGHT = 600;
    private GUIText _guiTextRef;
    private float _baseHeightInverted;
    private float _originalPixelInsetWidth;
    private float _originalPixelInsetHeight;
    private int fontsize;
    private float pos_x;
    private float pos_y;
    

    protected void Awake()
    {
        this._guiTextRef = GetComponent<GUIText>();
    }

    protected void Start()
    {
        this._baseHeightInverted = 1 / BASE_HEIGHT; // Done to avoid costly division at resize time
        // Base values are captured once, so scaling always starts from the design values and does
        // not compound each frame.
        fontsize = this._guiTextRef.fontSize;
        pos_x = this._guiTextRef.pixelOffset.x;
        pos_y = this._guiTextRef.pixelOffset.y;
    
    }
    void Update()
    {
        // Calcualte diference betweewn actual height and base width
        float scl = Screen.height * _baseHeightInverted;
        // Font size must be an integer: 20 at 600 px stays 20, at 900 px becomes 30.
        this._guiTextRef.fontSize = Mathf.RoundToInt(fontsize*scl);
        // Resize sprite to match size calcualted from it's actual width
        this._guiTextRef.pixelOffset = new
        Vector2(pos_x * scl, pos_y * scl);

    }


}
