/*
 * Debris that lives two seconds. Start picks a random scale, speed and heading, then each frame it
 * spins and drifts in world space.
 */
using UnityEngine;

public class landpart : MonoBehaviour {
    public float random_speed_min = 1;
    public float random_speed_max = 3;
    public float random_direct_min = -20;
    public float random_direct_max = -160;

    private float speed;
    private Vector3 movement;
    private float randomrotate;
    public float randomdirect;
    
	// Use this for initialization
	void Start () {
        Destroy(this.gameObject,2);
        float randomx = Random.Range(0.1f,0.2f);
        float randomy = Random.Range(0.1f, 0.2f);
        transform.localScale = new Vector3(randomx ,randomy ,1);
        speed = Random.Range(random_speed_min, random_speed_max);
        randomdirect = Random.Range(random_direct_min, random_direct_max);
        transform.Rotate(0,0,randomdirect);
        movement = transform.right * speed;
        // The integer overload of Random.Range excludes 5, so the spin is a whole number from -5
        // to 4 degrees per frame.
        randomrotate = Random.Range(-5, 5);
    }
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0,0,randomrotate,Space.World);
        transform.Translate(movement * Time.deltaTime,Space.World);
    }
}
