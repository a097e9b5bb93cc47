using UnityEngine;

public class AudioScript : MonoBehaviour {

	public static AudioScript instance;
	// One source per sound number.
	public AudioSource[] sounds;

	void Awake () {
		instance = this;
	}

	// Plays sound n; a negative n stops sound -n.
	public void playMusic(int n)
	{
		if(n < 0)
		{
			sounds[-n].Stop();
		}
		else
		{
			sounds[n].Play();
		}
	}
}
