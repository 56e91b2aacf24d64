/*
 * Each frame, moves this object to the "tire" object's position plus the offsets. An axis that is
 * disabled keeps this object's own coordinate, and z never changes.
 */
using UnityEngine;

public class movewithtire : MonoBehaviour {

	private Transform tire;
	public float addpos_x;
	public float addpos_y;

	public bool dissable_y;
	public bool dissable_x;
	private float pos_y;
	private float pos_x;
	// Use this for initialization
	void Start () {
		tire = GameObject.Find("tire").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (dissable_y == false){
			pos_y = tire.position.y + addpos_y;
			}else {pos_y =transform.position.y; }

			if (dissable_x == false){
			pos_x = tire.position.x + addpos_x;
			}else{ pos_x = transform.position.x; }
			
		transform.position = new Vector3(pos_x , pos_y , transform.position.z);
	}
}
