/*
 * Lets a single tap on this object's 2D collider blow it up. It spawns an explosion scaled to 0.6,
 * four rock-part copies and one au_landex object at its position, and then destroys itself.
 */
using UnityEngine;

public class rocktouchboom : MonoBehaviour {
	public Transform explosion_prefabs;
	public Transform partrock_prefabs;
	public Transform au_landex_prefabs;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		foreach(Touch t in Input.touches){
        	// The check is inside the loop, so nothing happens while two or more fingers are down.
        	if (Input.touchCount == 1){
                Vector3 wp = Camera.main.ScreenToWorldPoint(t.position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                // This matches only when OverlapPoint returns this object's own collider at the
                // tapped world point.
                if(collider2D == Physics2D.OverlapPoint(touchPos)){
                    do_insrock();
					Destroy(gameObject);
    			}
        	}
    	}
		
	}
	void do_insrock(){
		var newexplosion = Instantiate(explosion_prefabs, new Vector3(transform.position.x,transform.position.y,-4) , Quaternion.identity) as Transform;
		// The explosion sits at z = -4, in front of the parts at z = -3.
		newexplosion.localScale = new Vector3(0.6f,0.6f,1);
		Instantiate(partrock_prefabs, new Vector3(transform.position.x,transform.position.y,-3) , Quaternion.identity);
		Instantiate(partrock_prefabs, new Vector3(transform.position.x,transform.position.y,-3) , Quaternion.identity);
		Instantiate(partrock_prefabs, new Vector3(transform.position.x,transform.position.y,-3) , Quaternion.identity);
		Instantiate(partrock_prefabs, new Vector3(transform.position.x,transform.position.y,-3) , Quaternion.identity);
		Instantiate(au_landex_prefabs, new Vector3(transform.position.x,transform.position.y,-3) , Quaternion.identity);
	}
}
