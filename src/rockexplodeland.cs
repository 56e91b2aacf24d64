/*
 * Plays two clips at once when the object starts, each from its own added AudioSource.
 */
using UnityEngine;
public class rockexplodeland : MonoBehaviour
{
	public AudioClip sound_explosion;
	public AudioClip sound_after_explosion;
	AudioSource so_explosion;
	AudioSource so_after_explosion;
	void Start()
	{
		so_explosion = (AudioSource)gameObject.AddComponent("AudioSource");
		so_explosion.clip = sound_explosion; 
		
		so_after_explosion = (AudioSource)gameObject.AddComponent("AudioSource");
		so_after_explosion.clip = sound_after_explosion;
		so_explosion.Play();
		so_after_explosion.Play();
		// Only the two AudioSource components are removed after five seconds; the game object
		// itself stays.
		Destroy(so_explosion,5);
		Destroy(so_after_explosion,5);
	}
}
