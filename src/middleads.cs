using UnityEngine;

public class middleads : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(Application.loadedLevelName=="Bathroom")
		{
			TsAdsManager.ShowUnityAd();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
