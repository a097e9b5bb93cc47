/*
 * Public handlers that each play sound 0 first. mainMenu and Restart call StaticVariables.ResetAll
 * before loading the MainMenu or Gardening scene, and Rate calls TsAdsManager.RateUs.
 */
using UnityEngine;

public class finalController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void mainMenu()
    {
        AudioScript.instance.playMusic(0);
        StaticVariables.ResetAll();
        Application.LoadLevel("MainMenu");
    
    }
    public void Restart()
    {
        AudioScript.instance.playMusic(0);
        StaticVariables.ResetAll();
        Application.LoadLevel("Gardening");
    }
    public void Rate()
    {
        AudioScript.instance.playMusic(0);
        TsAdsManager.RateUs();
    }
}
