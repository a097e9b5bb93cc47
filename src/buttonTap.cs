/*
 * Plays two AudioScript clips on click, then restarts the particle system; after the Stop, the
 * second check always calls Play.
 */
using UnityEngine;
public class buttonTap : MonoBehaviour {
	public ParticleSystem particles;
	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown()
	{
		AudioScript.instance.playMusic(8);
		AudioScript.instance.playMusic(0);
		if(particles.isPlaying)
		{
			particles.Stop();
		}
		if(particles.isPlaying==false)
		{
			particles.Play();
		}
	}

}
