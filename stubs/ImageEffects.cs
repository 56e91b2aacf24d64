// Stand-in for the image effects of the standard assets: nothing is rendered here, so each is a
// behaviour that only holds its settings.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
	public float blurAmount;
}

public class BlurEffect : MonoBehaviour { }
