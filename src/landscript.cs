/*
 * Chains ground tiles along the tire's path. Each tile clones itself once to its right when the
 * tire is within ten tile widths, and is removed when it falls more than 4 units behind the tire.
 * It breaks into four debris objects when a rock clone hits it after it has spawned its successor.
 */
using UnityEngine;

public class landscript : MonoBehaviour {
    public Transform partland_prefabs;
    GameObject tire;
    float tire_x;
    float land_x;
    float land_width;
    bool canspawnnext = true;

    // Use this for initialization
    void Start () {
        tire = GameObject.Find("tire");

    }
	
	// Update is called once per frame
	void Update () {
        tire_x = tire.transform.position.x;
        land_x = transform.position.x;
        land_width = gameObject.renderer.bounds.size.x;
        
        // Example: a tile of width 2 at x 20 spawns once tire_x passes 0, placing the clone at x
        // 22. canspawnnext limits each tile to one clone.
        if (tire_x > land_x - land_width * 10 && canspawnnext)
        {
            canspawnnext = false;
            do_ins();
            
        }


        if (land_x < tire_x-4)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.transform.name == "rock(Clone)" && !canspawnnext)
        {
            do_inspartland(partland_prefabs);
            Destroy(this.gameObject);
        }


    }
    void do_ins()
    {

        GameObject landparts = (GameObject) Instantiate(this.gameObject,new Vector3(land_x+land_width,transform.position.y,-1),Quaternion.identity);
        landparts.name = "land";
    }

    void do_inspartland(Transform theobject)
    {
        Instantiate(theobject, new Vector3(transform.position.x, transform.position.y,-4), Quaternion.identity);
        Instantiate(theobject,new Vector3(transform.position.x,transform.position.y,-4),Quaternion.identity);
        Instantiate(theobject,new Vector3(transform.position.x,transform.position.y,-4),Quaternion.identity);
        Instantiate(theobject, new Vector3(transform.position.x, transform.position.y,-4), Quaternion.identity);
    }
}
