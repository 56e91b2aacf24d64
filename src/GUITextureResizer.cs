/*
 * Scales a GUITexture's pixel inset by screen height relative to a 600-pixel base and shrinks it
 * slightly while a touch presses it, giving a pressed look. Awake caches the component and Start
 * records the original inset size, so the authored inset is what all later sizes are computed
 * from.
 */
using UnityEngine;

public class GUITextureResizer : MonoBehaviour
{
    // Base screen resolution to base size calculations 
    public const float BASE_WIDTH = 800;
    public const float BASE_HEIGHT = 600;
    private GUITexture _guiTextureRef;
    private float _baseHeightInverted;
    private float _originalPixelInsetWidth;
    private float _originalPixelInsetHeight;

    protected void Awake()
    {
        this._guiTextureRef = GetComponent<GUITexture>();
    }

    protected void Start()
    {
        this._baseHeightInverted = 1 / BASE_HEIGHT; // Done to avoid costly division at resize time
        this._originalPixelInsetWidth = this._guiTextureRef.pixelInset.width;
        this._originalPixelInsetHeight = this._guiTextureRef.pixelInset.height;
    }
    void FixedUpdate()
    {
        // Calcualte diference betweewn actual height and base width
        float scl = Screen.height * _baseHeightInverted;
        // Each touch on the texture overwrites the inset, so with several touches the last one in
        // the array decides, and touches that miss leave it unchanged. Example: at a 1200-pixel
        // height scl is 2, so a 100-wide inset becomes 195 while held and 200 on release.
        foreach (var touch in Input.touches)
        {
            if (_guiTextureRef.HitTest(touch.position) && touch.phase != TouchPhase.Ended )
            {
                this._guiTextureRef.pixelInset = new
                Rect(
                0,
                0,
                this._originalPixelInsetWidth * scl - 5,
                this._originalPixelInsetHeight * scl - 5);
            }
            else if (_guiTextureRef.HitTest(touch.position) && touch.phase == TouchPhase.Ended)
            {
                this._guiTextureRef.pixelInset = new
                Rect(
                0,
                0,
                this._originalPixelInsetWidth * scl,
                this._originalPixelInsetHeight * scl);
            }


        }

        // With no touches the unpressed size is restored. The inset origin is reset to 0,0 in
        // every case.
        if (Input.touchCount==0){
             this._guiTextureRef.pixelInset = new
            Rect(
                0,
                0,
                this._originalPixelInsetWidth * scl,
                this._originalPixelInsetHeight * scl);
        }

    }


}
