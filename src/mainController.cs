/*
 * Handles the menu buttons and scene loading, and each button first plays clip 0. In MainMenu,
 * Start hides the exit box and loading screen. Play starts filling the loading slider, and Update
 * loads Gardening once it is full; otherwise Escape opens the exit box.
 */
using UnityEngine;
using UnityEngine.UI;
public class mainController : MonoBehaviour {
	public GameObject exitBox;
	public GameObject loadingScreen;
	public bool playLoading;
	public Slider loadingSilder;
	// Use this for initialization
	void Start () 
	{


		Camera.main.aspect=1.7708334f; 

		if(Application.loadedLevelName=="MainMenu")
		{
			exitBox.SetActive(false);
			loadingScreen.SetActive(false);
		}


	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Application.loadedLevelName=="MainMenu")
		{

			if(playLoading)
			{
				// Reaching 10 needs the slider's maxValue to be at least 10; from 0 at 0.05 per
				// frame it takes 200 frames.
				loadingSilder.value+=0.05f;
				if(loadingSilder.value>=10.0f)
				{
					playAfterLoading();
				}
			}
		//---------------esc show box-----------------
			else if(Input.GetKeyUp(KeyCode.Escape))
			{
				
				ShowExitBox();
				
			}
		}
	
	}


	public void mainMenu()
	{
		AudioScript.instance.playMusic(0);
		// Static flags are reset before loading, so progress from a played scene does not carry
		// into the next.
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

	public void ShowExitBox()
	{
		AudioScript.instance.playMusic(0);
		exitBox.SetActive(true);
	}

	public void YesQuit()
	{
		AudioScript.instance.playMusic(0);
		Application.Quit();
	}

	public void NoQuit()
	{
		AudioScript.instance.playMusic(0);
		exitBox.SetActive(false);
	}

	public void Play()
	{
		AudioScript.instance.playMusic(0);
		loadingScreen.SetActive(true);
		playLoading=true;
	}

	public void playAfterLoading()
	{
		TsAdsManager.InitializeAdmobInterstitial();
		Application.LoadLevel("Gardening");
	}
}
