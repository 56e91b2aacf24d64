/*
 * Moves a rock in a straight line at a random speed and angle while it spins, and removes it once
 * it falls four units behind the object named "tire". Touching "land" spawns a full-size
 * explosion, shakes the main camera and adds a landing sound. Touching another rock spawns a
 * smaller explosion, four fragments and a rock sound.
 */
using UnityEngine;
public class rockmovement : MonoBehaviour
{
	float speed;
	public float random_speed_min = 1.0F;
	public float random_speed_max = 3.0F;
	public float random_direct_min = -20;
	public float random_direct_max = -160;	
	private Vector3 movement;
	float randomrotate;
	public float randomdirect;
	public Transform explosion_prefabs;
	public Transform rockfire_prefabs;	
	public Transform partrock_prefabs;
	public Transform au_rockex_prefabs;
	public Transform au_landex_prefabs;
	private GameObject tire;
	void Start()
	{
		tire=GameObject.Find("tire");
		speed = Random.Range(random_speed_min, random_speed_max);
		randomdirect = Random.Range(random_direct_min, random_direct_max);
		transform.Rotate(0,0,randomdirect);
		// Computed once, after the Start rotation, so the travel direction stays fixed even though
		// Update keeps spinning the rock.
		movement = transform.right * speed;
		// This is the integer overload of Random.Range, so the spin is a whole number of degrees
		// per frame from -5 to 4.
		randomrotate = Random.Range (-5, 5);		
	}
	void Update()
	{
		transform.Rotate(0, 0,randomrotate, Space.World);
		transform.Translate(movement  * Time.deltaTime,Space.World);
		if(gameObject.transform.position.x<tire.transform.position.x-4)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)//碰撞檢測
	{
		if(other.gameObject.transform.name=="land")//碰到底部
		{
			do_ins();
		}
		else if(other.gameObject.transform.name=="rock(Clone)")//碰到石頭
		{
			do_insrock();
		}
		// Fragments spawn at this rock's position, so excluding them here keeps the rock's own
		// debris from destroying it; any other contact does.
		if(other.gameObject.transform.name!="partrock(Clone)")
		{
		Destroy(gameObject);
		}
	}
	void do_ins()
	{
		Instantiate(explosion_prefabs, new Vector3(transform.position.x, transform.position.y, -5), Quaternion.identity);
		Camera.main.GetComponent<camerashake>().DoShake();//輸出震動
		Instantiate(au_landex_prefabs, new Vector3(transform.position.x, transform.position.y, - 3), Quaternion.identity);
	}
	void do_insrock()
	{
		Transform newexplosion = Instantiate(explosion_prefabs, new Vector3(transform.position.x, transform.position.y, -5), Quaternion.identity) as Transform; 
		newexplosion.localScale = new Vector3(0.6f, 0.6f, 1);
		for(int i=0;i<4;i++)
		{
		Instantiate(partrock_prefabs, new Vector3(transform.position.x, transform.position.y, -3), Quaternion.identity);
		}
		Instantiate(au_rockex_prefabs, new Vector3(transform.position.x, transform.position.y, -3), Quaternion.identity);
	}
}
