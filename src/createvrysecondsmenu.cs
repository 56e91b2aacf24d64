using UnityEngine;
using System.Collections;

public class createvrysecondsmenu : MonoBehaviour {

	// Use this for initialization
	public Transform prefab;
	float randomx;
	public float timeDelay = 1f;
	
	IEnumerator Start () {
		while (true) {
			
			yield return new WaitForSeconds(timeDelay);
			// The integer overload is used, so x is one of -3 to 2, and 3 is never picked.
			randomx = Random.Range(-3,3);
			var rocks = Instantiate(prefab, new Vector3(randomx,3, -3), Quaternion.identity) as Transform;
			// The name is fixed because the tire checks for this exact name on collision.
			rocks.name = "rock(Clone)";
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
