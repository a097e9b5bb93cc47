/*
 * Runs a drag-and-drop scene. A button press spawns a copy of drager showing a character sprite
 * loaded from Resources, and Update forwards mouse hold and release to move that copy with the
 * pointer. On release the copy snaps to humanPosition and effects play. The scene also shows
 * infoImage for 1.5 seconds at start and loads the next scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;


public class sceneController : MonoBehaviour {
	public Transform humanPosition;
	private Vector3 newPosition;
	public GameObject drager;
	public GameObject kidButton;
	private GameObject dragingObject;
	public Sprite kidImae;
	public bool itemSelected;
	public GameObject nextButton;
	public int nextSceneNumber;
	ParticleSystem particles;
	public GameObject finalButtons;
	public GameObject infoImage;


	void Start()
	{
		infoImage.SetActive (true);
		particles = GameObject.Find ("Firework_Trails_Gravity").GetComponent<ParticleSystem> ();
		Invoke("infoStop",1.5f);

	}

	void infoStop()
	{
		infoImage.SetActive (false);

	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			
			OnPointerUp ();

		}
		if(Input.GetMouseButton(0))
		{
			OnTouchMove();
		}
	
	}

	public void OnButtonDown(int i)
	{

		kidButton.SetActive(false);
		itemSelected = true;
		newPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		newPosition.z = -0.01f;
		dragingObject =Instantiate(drager) as GameObject;
		dragingObject.transform.position = newPosition;
		// Loads characters/<i>, e.g. i = 3 loads the sprite stored at Resources/characters/3.
		dragingObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("characters/" + i);

	}
	public void OnPointerUp()
	{
		// Only OnButtonDown sets itemSelected, so a release with nothing spawned does nothing.
		// Clearing the flag here also stops OnTouchMove from moving the copy.
		if (itemSelected) {
		
			itemSelected = false;
		
			Destroy (GetComponent<BoxCollider2D> ());
			Destroy (drager.GetComponent<BoxCollider2D> ());
			Destroy (dragingObject.GetComponent<BoxCollider2D> ());
			dragingObject.transform.position = humanPosition.transform.position;

		
			AudioScript.instance.playMusic (0);
			particles.Stop ();
			particles.Play ();
			AudioScript.instance.playMusic (8);

			if (Application.loadedLevelName == "Garage") {
			
			
				TsAdsManager.ShowChartboost ();
			
			}
		
		

		}

	}

	public void OnTouchMove()
	{
		if (itemSelected) {
		
			newPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			newPosition.z = 0;
			dragingObject.transform.position = newPosition;
			if (Application.loadedLevelName == "Garage") {
		
			finalButtons.GetComponent<Animator> ().enabled = true;		
		
		}
	}
	
	}

	public void nextScene(int info)
	{
		StaticVariables.ResetAll ();
		AudioScript.instance.playMusic (0);

		// An info of 1 loads nextSceneNumber; any other value loads two indices earlier, e.g. 5
		// gives 3.
		if (info == 1)
						Application.LoadLevel (nextSceneNumber);

		else
			Application.LoadLevel (nextSceneNumber-2);
		

	}



	public void OkInfo()
	{
		Time.timeScale = 1; 
		AudioScript.instance.playMusic (0);
		infoImage.SetActive (false);
	
	}
}
