/*
 * Runs a fixed garden sequence driven by trigger overlaps between dragged items and their targets.
 * The tool picks up clay at "trolly" and fills pot 1, then pot 2. The seed bag seeds pot 1, then
 * pot 2. The water pot waters them. Progress lives in StaticVariables counters and objects held by
 * gardenController.obj. Each valid hit removes the item's dragPlanting and collider, and
 * coroutines wait for an animation before turning on the next item or collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gardenCollisionController : MonoBehaviour
{
    public ParticleSystem particles;
    public Animator anim;
    void Start()
    {
        // Same "Hit_03" burst used by Drag; the lookup throws if it is missing.
        particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
    }

    void Update()
    {
       
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Turning off the trolly's collider allows one clay pickup per trip; the first pickup
        // points the arrow at (2.98, -1.96) for pot 1, the second at (4.05, -1.96) for pot 2.
        if (this.gameObject.name == "tool" && other.name == "trolly")
        {
            gardenController.obj.toolmudStatic.SetActive(true);
            other.GetComponent<BoxCollider2D>().enabled = false;
            StaticVariables.isClayCollectedNumber++;
            StaticVariables.ClayCollectedTrollyNumber++;
            if (StaticVariables.isClayCollectedNumber == 1)
            {
                gardenController.obj.downArrow(2.98f, -1.96f);
                StaticVariables.indecationPot1 = true;
            }
            if (StaticVariables.isClayCollectedNumber == 2)
            {
                gardenController.obj.downArrow(4.05f, -1.96f);
                StaticVariables.indecationPot2 = true;
            }
            print(StaticVariables.isClayCollectedNumber);
			// GetComponentInChildren returns this object's own Transform, so the burst appears at
			// the item itself.
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(8);
			AudioScript.instance.playMusic(0);
		}
        // Pot 1 only accepts the tool while exactly one load has been collected. Removing
        // dragPlanting and the collider stops dragging and further triggers while the mud
        // animation plays at a fixed spot, and the trolly reopens for the second load.
        if (this.gameObject.name == "tool" && other.name == "plant-pot-1" && StaticVariables.isClayCollectedNumber == 1)
        {
            StaticVariables.indecationPot1 = false;
            Destroy(GetComponent<dragPlanting>());
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(other.GetComponent<BoxCollider2D>());
            transform.position = new Vector3(2.375f, -2.066f, 0);
            gardenController.obj.toolmudStatic.SetActive(false);
            gardenController.obj.toolMudAnimated.SetActive(true);
            gardenController.obj.toolMudAnimated.GetComponent<Animator>().enabled = true;
            StartCoroutine(waitForClay());
            GameObject.Find("trolly").GetComponent<BoxCollider2D>().enabled = true;
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(8);
			AudioScript.instance.playMusic(0);
		}
        // Pot 2 needs the second load; the trolly is not reopened here, so no third pickup
        // follows.
        if (this.gameObject.name == "tool" && StaticVariables.isClayCollectedNumber == 2 && other.name == "plant-pot-2")
        {

            StaticVariables.indecationPot2 = false;
            Destroy(GetComponent<dragPlanting>());
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(other.GetComponent<BoxCollider2D>());

            transform.position = new Vector3(3.3f, -2.006f, 0);
            gardenController.obj.toolmudStatic.SetActive(false);
            gardenController.obj.toolMudAnimated.SetActive(true);
            gardenController.obj.toolMudAnimated.GetComponent<Animator>().enabled = true;
            StartCoroutine(waitForClay());
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(8);
			AudioScript.instance.playMusic(0);
		}
        // The bag's sprite goes transparent while the animated bag plays, and pot 2's collider is
        // turned on as a trigger so the bag can seed it next.
        if (this.gameObject.name == "seed-bag" && other.name == "plant-pot-1")
        {
            Destroy(GetComponent<dragPlanting>());
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(other.GetComponent<BoxCollider2D>());
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            gardenController.obj.seedBagAnimated.SetActive(true);
            StartCoroutine(waitForSeedBag());

            GameObject.Find("plant-pot-2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("plant-pot-2").GetComponent<BoxCollider2D>().isTrigger = true;
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(8);
			AudioScript.instance.playMusic(0);
		}
        if (this.gameObject.name == "seed-bag" && other.name == "plant-pot-2")
        {
            Destroy(GetComponent<dragPlanting>());
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(other.GetComponent<BoxCollider2D>());
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            // Moves the animated bag over pot 2 before showing it.
            gardenController.obj.seedBagAnimated.transform.position = new Vector3(1.19f, 0.04f, 0);
            gardenController.obj.seedBagAnimated.SetActive(true);
            StartCoroutine(waitForSeedBag());
            GameObject.Find("plant-pot-2").GetComponent<BoxCollider2D>().enabled = true;
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(8);
			AudioScript.instance.playMusic(0);
		}
        if (this.gameObject.name == "water-pot" && other.name == "plant-pot-1")
        {
            // The pot is tilted -33.248 degrees at a fixed spot beside pot 1 while
            // gardenController's own particles play, and the water flag is set after a one-second
            // wait.
            StaticVariables.wateringNumber = 3;
            Destroy(GetComponent<dragPlanting>());
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(other.GetComponent<BoxCollider2D>());
            transform.position = new Vector3(1.8f, -1.541f, 0);
            transform.rotation = Quaternion.Euler(0, 0, -33.248f);
            gardenController.obj.particles.Play();
            StartCoroutine(waitForWaterDrop());
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(0);
		}
        if (this.gameObject.name == "water-pot" && other.name == "plant-pot-2")
        {
            Destroy(GetComponent<dragPlanting>());
            Destroy(GetComponent<BoxCollider2D>());
            Destroy(other.GetComponent<BoxCollider2D>());
            StaticVariables.wateringNumber = 3;
            transform.position = new Vector3(2.88f, -1.541f, 0);
            transform.rotation = Quaternion.Euler(0, 0, -33.248f);
            gardenController.obj.particles.Play();
            StartCoroutine(waitForWaterDrop2());
			particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
			particles.Stop();
			particles.Play();
			AudioScript.instance.playMusic(0);
		}       
    }
    /// <summary>
    /// Waits for the length of the mud animator's current layer 0 state, then finishes the step
    /// chosen by the clay count.
    /// </summary>
    IEnumerator waitForClay()
    {
        anim = gardenController.obj.toolMudAnimated.GetComponent<Animator>();
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
        if (StaticVariables.isClayCollectedNumber == 1)
        {
            StaticVariables.pot1 = true;
            gardenController.obj.clayPot1.SetActive(true);
            // dragPlanting requires a BoxCollider2D, so adding it also gives the tool a new
            // collider in place of the destroyed one; the new component's Start then moves the
            // arrow above the tool.
            gardenController.obj.tool.AddComponent<dragPlanting>();
            gardenController.obj.toolMudAnimated.SetActive(false);
            gardenController.obj.toolMudAnimated.GetComponent<Animator>().enabled = false;
        }
        // After the second load the tool is parked at (-4.8, -2.81) at order 8, the arrow points
        // at the seed bag, and the bag is enabled. Pot 1 gets an enabled collider and pot 2 a
        // disabled one, so seeding starts at pot 1.
        if (StaticVariables.isClayCollectedNumber == 2)
        {
            StaticVariables.pot2 = true;
            gardenController.obj.clayPot2.SetActive(true);
            gardenController.obj.toolMudAnimated.SetActive(false);
            gardenController.obj.toolMudAnimated.GetComponent<Animator>().enabled = false;
            GameObject.Find("tool").transform.position = new Vector3(-4.8f, -2.81f, 0);
            GameObject.Find("tool").GetComponent<SpriteRenderer>().sortingOrder = 8;
            gardenController.obj.downArrow(-5.72f, -1.96f);
            gardenController.obj.seedBagStatic.GetComponent<BoxCollider2D>().enabled = true;
            gardenController.obj.seedBagStatic.GetComponent<dragPlanting>().enabled = true;
            GameObject.Find("plant-pot-1").AddComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("plant-pot-2").AddComponent<BoxCollider2D>().enabled = false;
        }
    }
    /// <summary>
    /// Waits for the length of the single-seed animator's current state, then makes the bag visible
    /// and draggable again and counts the drop.
    /// </summary>
    IEnumerator waitForSeedBag()
    {
        anim = gardenController.obj.singleSeed.GetComponent<Animator>();
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
        GameObject.Find("seed-bag").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        gardenController.obj.seedBagAnimated.SetActive(false);
        GameObject.Find("seed-bag").AddComponent<dragPlanting>();
        StaticVariables.SeedDropedNumber++;
        // After two drops the bag is parked at (-5.844, -2.758) without drag or collider, pot 1
        // gets a new trigger collider, and the water pot is enabled with the arrow at (0.28,
        // -2.3).
        if (StaticVariables.SeedDropedNumber >= 2)
        {
            GameObject.Find("seed-bag").transform.position = new Vector3(-5.844f, -2.758f, 0);
            GameObject.Find("seed-bag").GetComponent<SpriteRenderer>().sortingOrder = 8;
            Destroy(GameObject.Find("seed-bag").GetComponent<dragPlanting>());
            Destroy(GameObject.Find("seed-bag").GetComponent<BoxCollider2D>());
            GameObject.Find("plant-pot-1").AddComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("plant-pot-1").GetComponent<BoxCollider2D>().isTrigger = true;
            GameObject.Find("water-pot").GetComponent<dragPlanting>().enabled = true;
            GameObject.Find("water-pot").GetComponent<BoxCollider2D>().enabled = true;
            gardenController.obj.downArrow(0.28f, -2.3f);
        }
    }
    /// <summary>
    /// After one second, marks pot 1 as watered and plays sound 15.
    /// </summary>
    IEnumerator waitForWaterDrop()
    {
        yield return new WaitForSeconds(1f);        
        StaticVariables.wateringPot1 = true;
        AudioScript.instance.playMusic(15);
    }
    /// <summary>
    /// Same as waitForWaterDrop, for pot 2.
    /// </summary>
    IEnumerator waitForWaterDrop2()
    {
        yield return new WaitForSeconds(1f);
        StaticVariables.wateringPot2 = true;
        AudioScript.instance.playMusic(15);
    }
}
