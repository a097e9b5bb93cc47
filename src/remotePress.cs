/*
 * Each click toggles the tvdisplay sprite's alpha between 1 and 0, tracked by tv, and restarts the
 * firework particles, playing sound 8 and then sound 0.
 */
using UnityEngine;

public class remotePress : MonoBehaviour {

	public bool tv;
	public ParticleSystem particles;
	// Use this for initialization
	void Start () {
		particles = GameObject.Find("Firework_Trails_Gravity").GetComponent<ParticleSystem>();
		
	}
	
	void OnMouseDown () {

		AudioScript.instance.playMusic (8);
		if(!tv)
		{
			tv = true;
			GameObject.Find("tvdisplay").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f); 
			// Stopping before Play restarts a burst that is still running.
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(0);
		}
		else
		{
			GameObject.Find("tvdisplay").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f); 
			tv = false;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(0);
		}
	}
}
