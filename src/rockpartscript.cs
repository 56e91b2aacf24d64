/*
 * A rock fragment: it gets a random small scale, flies on a fixed random heading while spinning,
 * bursts into an explosion on touching "land", and otherwise removes itself after three seconds.
 */
using UnityEngine;
public class rockpartscript : MonoBehaviour {
	float speed;
	public float random_speed_min = 1.0F;
	public float random_speed_max = 3.0F;
	public float random_direct_min = -20;
	public float random_direct_max = -160;	
	private Vector3 movement;
	float randomrotate;
	public float randomdirect;
	public Transform explosion_prefabs;
	// Use this for initialization

	void Start () {
		
		float randomx=Random.Range(0.1f,0.3f);	
		float randomy=Random.Range(0.1f,0.3f);
		// Each axis is scaled independently between 0.1 and 0.3, so fragments vary in size and
		// aspect ratio.
		transform.localScale = new Vector3(randomx, randomy, 1);
		speed = Random.Range(random_speed_min, random_speed_max);
		randomdirect = Random.Range(random_direct_min, random_direct_max);
		transform.Rotate(0,0,randomdirect);
		// As with the rock, the heading is fixed after the rotation, so the per-frame spin does
		// not steer it.
		movement = transform.right * speed;
		randomrotate = Random.Range (-5, 5);
		Destroy(gameObject,3);
		

	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 0,randomrotate, Space.World);
		transform.Translate(movement  * Time.deltaTime,Space.World);

	
		}

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.transform.name=="land")
		{
			do_ins();
			Destroy(gameObject);
		}
	}
	void do_ins()
	{
		Instantiate(explosion_prefabs, new Vector3(transform.position.x, transform.position.y, -4), Quaternion.identity);
	}
}
