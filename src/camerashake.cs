/*
 * Shakes this object around the position captured by DoShake. The random offset's radius starts at
 * 0.15 and drops 0.01 per fixed step, ending after about 15 steps, when Shaking clears.
 */
using UnityEngine;

public class camerashake : MonoBehaviour {
    public bool Shaking;
    private float ShakeDecay;
    private float ShakeIntensity;
    private Vector3 OriginalPos;
	// Use this for initialization
	void Start () {
        Shaking = false;
    }
	
	void FixedUpdate () {
        
        if (ShakeIntensity > 0)
        {
            transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
            ShakeIntensity -= ShakeDecay;
        }
        else if (Shaking)
        {
            Shaking = false;
        }

      
    }
    public void DoShake()
    {
        OriginalPos = transform.position;
        ShakeIntensity = 0.15f;
        ShakeDecay = 0.01f;
        Shaking = true;
    }



}
