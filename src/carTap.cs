/*
 * When clicked, enables the Animator on the object named car, hides this object, restarts the
 * firework particle system looked up in Start, and plays sound 0.
 */
using UnityEngine;

public class carTap : MonoBehaviour {

    public ParticleSystem particles;


    void Start()
    {
        particles = GameObject.Find("Firework_Trails_Gravity").GetComponent<ParticleSystem>();
    }
    void OnMouseDown()
    {
       
        GameObject.Find("car").GetComponent<Animator>().enabled = true;
        gameObject.SetActive(false);

        particles.Stop();
        particles.Play();
        AudioScript.instance.playMusic(0);
    }
}
