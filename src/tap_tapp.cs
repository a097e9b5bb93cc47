/*
 * Each click toggles the assigned particle effect, stopping it if it is playing and starting it
 * otherwise. Sound 8 plays first, then 14 or 15 depending on the object name, negated when
 * stopping.
 */
using UnityEngine;

public class tap_tapp : MonoBehaviour {

	public ParticleSystem particles;
    
	void Start () {
	}
	

    void OnMouseDown()
    {
		AudioScript.instance.playMusic(8);
        if (particles.isPlaying)
        {
			particles.Stop();
			if(gameObject.name=="tap"){
				AudioScript.instance.playMusic(-14);
			} else{
				AudioScript.instance.playMusic(-15);
			}
        }
        else if (!particles.isPlaying)
		{
			particles.Play ();
			if(gameObject.name=="tap"){
				AudioScript.instance.playMusic(14);
			} else{
				AudioScript.instance.playMusic(15);
			}

        }
    }


}
