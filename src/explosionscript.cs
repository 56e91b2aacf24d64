using UnityEngine;

public class explosionscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Lifetime is fixed at 1.06 s, whatever plays on the object.
        Destroy(this.gameObject, 1.06f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
