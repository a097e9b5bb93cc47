/*
 * Runs the gardening scene as a chain of steps driven by flags in StaticVariables, which Update
 * polls every frame. Flags such as isDragTrue, isDragTrueSeedBag and isDragWatering are only
 * cleared here, so each is handled once per time it is set; its handler moves the hint arrow
 * through downArrow. Numeric and boolean flags drive per-frame animations: the trolley clay
 * shrinks, the clay pots and flowers grow in scale, and the plant sprites grow in height. When the
 * second flower finishes, the scene strips the drag and physics components from the tools, adds
 * Drag to the decoration elements and shows the next button, which resets StaticVariables and
 * loads build index 2.
 */
using UnityEngine;

public class gardenController : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; Update calls downArrow through it, and other classes can reach the scene
	/// controller this way.
	/// </summary>
	public static gardenController obj;
	public GameObject tool;
	public GameObject seedBagStatic,seedBagAnimated,singleSeed,toolMudAnimated,toolmudStatic,waterPot,plantPot1,flowerPot1,flowerPot2,plantPot2,clayPot1,clayPot2,trollyClay;
    /// <summary>
    /// Height of the plant sprite being watered. It rises 0.01 per frame and is reset to 0 at 0.79,
    /// so the second pot starts from zero.
    /// </summary>
    public float hotlinePlant;
    /// <summary>
    /// Height of the trolley clay sprite. It starts at 1.11 and falls 0.01 per frame, to 0.83 after
    /// the first collection and to 0.66 after the second.
    /// </summary>
    public float hotlineheight = 1.11f;
    public ParticleSystem particles,particles2;
    public GameObject[] GardenElements;
    public GameObject nextbutton;

    void Awake()
    {
        nextbutton.SetActive(false);
		Camera.main.aspect = 1.7708334f;
		obj = this;
		toolMudAnimated.SetActive(false);
		toolmudStatic.SetActive(false);
		// Initial hint position, before any flag has been handled.
		downArrow(-4.7f,-2.5f);
		// GameObject.Find returns null when no object has that name, so GetComponent would then
		// throw; both particle objects must exist in the scene.
		particles=GameObject.Find("watr").GetComponent<ParticleSystem>();
		particles2 = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
		TsAdsManager.ShowAdmobInterstitial();
    }

    void Update ()
    {
        
        if(StaticVariables.isDragTrue)
        {
			StaticVariables.isDragTrue = false;
            
            // If neither pot indication is set, the arrow points at the trolley and
            // indecationTrolly is raised instead.
            if (StaticVariables.indecationPot1 || StaticVariables.indecationPot2)
            {
                
            }
            else {
                StaticVariables.indecationTrolly = true;
                downArrow(-1.68f, -2.5f);
            }              

            // Both checks are independent; if both flags are true, the pot 2 call runs last and
            // its arrow position wins.
            if (StaticVariables.indecationPot1){
                
                obj.downArrow(2.98f, -1.52f);
            }
            if (StaticVariables.indecationPot2){

				obj.downArrow(4.05f,-1.52f);
            }
                                              
        }

       
        if (StaticVariables.isDragTrueSeedBag)
        {
            StaticVariables.isDragTrueSeedBag = false;
            // SeedDropedNumber 0 points at pot 1 and 1 at pot 2; any other value leaves the arrow
            // where it is.
            if (StaticVariables.SeedDropedNumber == 0) obj.downArrow(2.98f, -1.52f);
            if (StaticVariables.SeedDropedNumber == 1) obj.downArrow(4.05f, -1.52f);
        }

        if (StaticVariables.isDragWatering)
        {
            StaticVariables.isDragWatering = false;
            if (StaticVariables.wateringNumber == 0) obj.downArrow(2.98f, -1.52f);
            if (StaticVariables.wateringNumber == 1) obj.downArrow(4.05f, -1.52f);
        }
      

        // While the count stays 1, this runs every frame and keeps the height pinned at 0.83. From
        // 1.11 it takes about 28 frames to get there, so the speed depends on frame rate.
        if (StaticVariables.ClayCollectedTrollyNumber == 1) 
        {
            hotlineheight -= 0.01f;
            trollyClay.GetComponent<SpriteRenderer>().size = new Vector2(1.99f,hotlineheight);

            if(trollyClay.GetComponent<SpriteRenderer>().size.y<=0.83f)
            {
                trollyClay.GetComponent<SpriteRenderer>().size = new Vector2(1.99f, 0.83f); 
                hotlineheight = 0.83f;
            }
        }

        // Continues from 0.83 down to 0.66, about 17 frames. It then sets the count to 3 so that
        // neither shrink block runs again.
        if (StaticVariables.ClayCollectedTrollyNumber == 2)
        {
            hotlineheight -= 0.01f;
            trollyClay.GetComponent<SpriteRenderer>().size = new Vector2(1.99f, hotlineheight);

            if (trollyClay.GetComponent<SpriteRenderer>().size.y <= 0.66f)
            {
                trollyClay.GetComponent<SpriteRenderer>().size = new Vector2(1.99f, 0.66f);
                StaticVariables.ClayCollectedTrollyNumber = 3;
            }
        }


        // Each axis grows by 0.01 per frame until y reaches 1. It is then clamped to exactly 1 and
        // the flag is cleared so growth stops; pot2 works the same way.
        if (StaticVariables.pot1){
            clayPot1.transform.localScale = new Vector3(clayPot1.transform.localScale.x + 0.01f, clayPot1.transform.localScale.y+0.01f, clayPot1.transform.localScale.z + 0.01f);
            if (clayPot1.transform.localScale.y >= 1)
            {
                clayPot1.transform.localScale = new Vector3(1,1,1);
                StaticVariables.pot1 = false;
            }
        }

        if (StaticVariables.pot2){
            clayPot2.transform.localScale = new Vector3(clayPot2.transform.localScale.x + 0.01f, clayPot2.transform.localScale.y + 0.01f, clayPot2.transform.localScale.z + 0.01f);
            if (clayPot2.transform.localScale.y >= 1)
            {
                clayPot2.transform.localScale = new Vector3(1, 1, 1);
                StaticVariables.pot2 = false;
            }
        }

        
        // Setting the alpha to 0 hides the arrow every frame while watering; downArrow makes it
        // visible again.
        if (StaticVariables.wateringPot1){
            GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            hotlinePlant += 0.01f;
            print(hotlinePlant);
            plantPot1.GetComponent<SpriteRenderer>().size = new Vector2(0.8f, hotlinePlant);
            // From 0, 79 increments reach 0.79. The flower growth then starts, and wateringNumber
            // 1 makes the next watering drag point the arrow at pot 2.
            if (hotlinePlant >= 0.79f)
            {
                plantPot1.GetComponent<SpriteRenderer>().size = new Vector2(0.8f,hotlinePlant);
                StaticVariables.wateringPot1 = false;
                hotlinePlant = 0;
                StaticVariables.growPlant1 = true;
                StaticVariables.wateringNumber = 1;
            }

        }

        if (StaticVariables.growPlant1)
        {
            flowerPot1.transform.localScale = new Vector3(flowerPot1.transform.localScale.x + 0.01f, flowerPot1.transform.localScale.y + 0.01f, flowerPot1.transform.localScale.z + 0.01f);
            if (flowerPot1.transform.localScale.y >= 1)
            {
                flowerPot1.transform.localScale = new Vector3(1, 1, 1);
                StaticVariables.growPlant1 = false;
				
                
				// Once flower 1 is fully grown, the water pot is made draggable again with a
				// trigger collider and upright rotation, and plant-pot-2 gets an enabled
				// BoxCollider2D.
				GameObject.Find("water-pot").AddComponent<dragPlanting>();
				GameObject.Find("water-pot").GetComponent<BoxCollider2D>().isTrigger = true;
				GameObject.Find("plant-pot-2").AddComponent<BoxCollider2D>().enabled = true;
				GameObject.Find("water-pot").transform.rotation = Quaternion.Euler(0,0,0);
				AudioScript.instance.playMusic(-15);
                // Stopping before Play restarts the burst even if it is still running.
                particles2.Stop();
                particles2.Play();
                AudioScript.instance.playMusic(0);
                AudioScript.instance.playMusic(8);
                particles.Stop();
            }
        }

        // Same sequence as pot 1, but wateringNumber is left unchanged because no later watering
        // step follows.
        if (StaticVariables.wateringPot2){
			GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			hotlinePlant += 0.01f;
			print(hotlinePlant);
			plantPot2.GetComponent<SpriteRenderer>().size = new Vector2(0.8f,hotlinePlant);
            if (hotlinePlant >= 0.79f)
            {
				plantPot2.GetComponent<SpriteRenderer>().size = new Vector2(0.8f,hotlinePlant);
                StaticVariables.wateringPot2 = false;
                hotlinePlant = 0;
                StaticVariables.growPlant2 = true;
            }
            
        }

        // Final step: when flower 2 reaches full scale, the props lose their drag, physics and
        // collision components and the water pot is parked at a fixed spot.
        if (StaticVariables.growPlant2){
            GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            flowerPot2.transform.localScale = new Vector3(flowerPot2.transform.localScale.x + 0.01f, flowerPot2.transform.localScale.y + 0.01f, flowerPot2.transform.localScale.z + 0.01f);
            if (flowerPot2.transform.localScale.y >= 1)
            {
                flowerPot2.transform.localScale = new Vector3(1, 1, 1);
                StaticVariables.growPlant2 = false;
                particles.Stop();
                particles2.Stop();
                particles2.Play();
                AudioScript.instance.playMusic(0);
                AudioScript.instance.playMusic(8);
               
				GameObject.Find("water-pot").transform.rotation = Quaternion.Euler(0,0,0);
				AudioScript.instance.playMusic(-15);

				Destroy(GameObject.Find("water-pot").GetComponent<dragPlanting>());
				Destroy(GameObject.Find("water-pot").GetComponent<BoxCollider2D>());
				Destroy(GameObject.Find("water-pot").GetComponent<Rigidbody2D>());
				Destroy(GameObject.Find("tool").GetComponent<Rigidbody2D>());
				Destroy(GameObject.Find("seed-bag").GetComponent<Rigidbody2D>());
				GameObject.Find("water-pot").GetComponent<SpriteRenderer>().sortingOrder = 8;
				Destroy(GameObject.Find("water-pot").GetComponent<gardenCollisionController>());
				Destroy(GameObject.Find("tool").GetComponent<gardenCollisionController>());
				Destroy(GameObject.Find("seed-bag").GetComponent<gardenCollisionController>());
				GameObject.Find("water-pot").transform.position = new Vector3(0.26f,-3.07f,0);
                nextbutton.SetActive(true);
                // Reached only once, because growPlant2 is cleared above; a second call would add
                // another Drag to each element.
                enableDrags();
            }
        }

       
    }

    /// <summary>
    /// Adds a Drag component to each GardenElements entry and enables the trolley's collider, so
    /// the finished garden can be rearranged.
    /// </summary>
    public void enableDrags()
    {
        for (int i = 0;i<GardenElements.Length;i++)
        {
            GardenElements[i].AddComponent<Drag>();
        }
        GameObject.Find("trolly").GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Moves the hint arrow to (pX, pY). It stops any iTween animation and removes existing
    /// DownArrowEffect and LeftArrowEffect components, so one fresh DownArrowEffect drives the
    /// arrow, then shows the arrow at full alpha. Each call searches the scene by name several
    /// times.
    /// </summary>
    public void downArrow(float pX,float pY)
    {
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		iTween.Stop(GameObject.Find("Arrow"));
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>()!=null)
		Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());

		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>()!=null)
		Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		GameObject.Find("Arrow").transform.position = new Vector2(pX,pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
        
       
    }
    /// <summary>
    /// Clears the shared static state before loading build index 2, so flags from this scene do not
    /// carry into the next.
    /// </summary>
    public void nextButtonFunction()
    {
        StaticVariables.ResetAll();
        AudioScript.instance.playMusic(0);
        Application.LoadLevel(2);
    }

}
