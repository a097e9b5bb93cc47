/*
 * Pressing this object restarts the scene's firework particle effect and plays AudioScript sound
 * 5.
 */
using UnityEngine;

public class flushtap : MonoBehaviour {

	public ParticleSystem particles;


	void Start () {
		particles = GameObject.Find("Firework_Trails_Gravity").GetComponent<ParticleSystem>();
	}
	void OnMouseDown()
	{
		particles.Stop();
		particles.Play();
		AudioScript.instance.playMusic(5);
		
	}
}
