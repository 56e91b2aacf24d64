/*
 * Gives an explosion sprite a random scale of 0.4 to 0.8 per axis, then fades its material alpha
 * and destroys it.
 */
using UnityEngine;
using System.Collections;
public class smallexplosion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		float randomx=Random.Range(0.4f,0.8f);	
		float randomy=Random.Range(0.4f,0.8f);
		transform.localScale = new Vector3(randomx, randomy, 1);
		StartCoroutine(fadetodestroy( 0,gameObject));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator fadetodestroy(float timeDelay,GameObject theobject) {
		yield return new WaitForSeconds(timeDelay);
		Color color = renderer.material.color;
		
		// Alpha drops 0.05 every 0.05 seconds until below zero; from full opacity that is about
		// one second.
		while (color.a >= 0.0f) {
			yield return new WaitForSeconds(0.05f);
			color.a = color.a - (0.05f);
			renderer.material.color= color;
			
			
			
		}
		Destroy(theobject);
	}
}
