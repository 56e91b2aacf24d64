/*
 * Destroys anything entering this trigger except an object named tire, removing the whole parent
 * when the collider has one.
 */
using UnityEngine;

public class destroyerscript : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.transform.name != "tire")
        {
      
            if (other.gameObject.transform.parent)
            {
                Destroy(other.gameObject.transform.parent.gameObject);
            }
            else
            {
                Destroy(other.gameObject);
            }
      

        }


    }
}
