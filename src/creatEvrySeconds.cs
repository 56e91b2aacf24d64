/*
 * Spawns the prefab ahead of the tire forever from a coroutine Start. The first spawn comes after
 * 1.5 seconds plus timeDelay.
 */
using UnityEngine;
using System.Collections;

public class creatEvrySeconds : MonoBehaviour {
    public Transform prefab;
    public float timeDelay = 1f;
    private float randomx;
    private float player_x;
    
    // Use this for initialization
    IEnumerator Start(){
        GameObject player = GameObject.Find("tire");
        var movescript = player.GetComponent<movescript>();
        yield return new WaitForSeconds(1.5f);
        while (true){
            player_x = player.transform.position.x;
            yield return new WaitForSeconds(timeDelay);
            // The x position is sampled before the wait and speed after it. For example, x 10 and
            // speed 2 give a spawn x from 13 to 19.
            randomx = Random.Range(player_x + movescript.speed*1.5f, player_x + movescript.speed * 4.5f);
            Instantiate (prefab, new Vector3 (randomx, 3f, -3), Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {
}
}
