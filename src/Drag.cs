/*
 * Lets a sprite be dragged with the mouse inside a clamped area and raises press, move and release
 * events. On press it lifts the object above earlier picks by raising the shared
 * StaticVariables.sortNumber counter. On release it plays two sounds, then either returns the
 * object to where the press began or, for "bird", moves it to set spots, and restarts the "Hit_03"
 * particle burst at its final position. The particles are found in Start, so Start must have run
 * before any release.
 */
using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
public class Drag : MonoBehaviour
{
   
	public event System.Action ActionDownEvent;
    
	public event System.Action ActionMoveEvent;
    
	public event System.Action ActionUpEvent;
    public ParticleSystem particles;
    void Start()
    {
        // GameObject.Find returns null when no object named "Hit_03" exists, and the GetComponent
        // call on it then throws.
        particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
        // The collider is made a trigger; the mouse callbacks below depend on this required
        // collider.
        GetComponent<PolygonCollider2D>().isTrigger = true;
        // GetComponentInChildren checks the object itself first, so this returns the object's own
        // Transform, not a child's.
        PositionForArrow = GetComponentInChildren<Transform>();
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
		// MousePosition is the resting spot that OnMouseUp may send the object back to.
		MousePosition = transform.position; // initial position
    }

    private void OnMouseDown()
    {
        // Keeps the gap between the object and the cursor's world point so the grab point stays
        // under the cursor; OnMouseDrag adds it back.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));


        //Sorting Layer
        if (this.gameObject.name == "plant-pot-1")
        {
            // Example: sortNumber 10 becomes 11; with the pot at order 5 and a child at 7, the
            // child gets 11 + 2 = 13 and the pot 11 + 0 = 11, so the group keeps its spacing above
            // earlier picks.
            StaticVariables.sortNumber += 1;
            int sortingHighestA = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
            int sortingHighest = 0;
            SpriteRenderer[] catSortingB = gameObject.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer cat in catSortingB)
            {
                cat.sortingOrder = StaticVariables.sortNumber + (Mathf.Abs(sortingHighestA - cat.sortingOrder));
                if (sortingHighest < cat.sortingOrder)
                {
                    sortingHighest = cat.sortingOrder;
                }
            }
            // Saving the highest order used (13 in the example) makes the next press start above
            // the whole pot group.
            StaticVariables.sortNumber = sortingHighest;
        }
        else if (this.gameObject.name == "plant-pot-2")
        {
            //Sorting Layer
            StaticVariables.sortNumber += 1;
            // Same regrouping as the "plant-pot-1" branch, applied to this pot's renderers.
            int sortingHighestA = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
            int sortingHighest = 0;
            SpriteRenderer[] catSortingB = gameObject.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer cat in catSortingB)
            {
                cat.sortingOrder = StaticVariables.sortNumber + (Mathf.Abs(sortingHighestA - cat.sortingOrder));
                if (sortingHighest < cat.sortingOrder)
                {
                    sortingHighest = cat.sortingOrder;
                }
            }
            StaticVariables.sortNumber = sortingHighest;
        }
        else
        {
            //Sorting Layer
            StaticVariables.sortNumber += 3;
            // Other objects have only their own renderer raised, in steps of 3.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        }
        // The return position is taken again on every press, so a snap back goes to where this
        // drag started.
        MousePosition = transform.position; // initial position
        if (this.ActionDownEvent != null)
        {
            this.ActionDownEvent();
        }
    }

    private void OnMouseDrag()
    {
        Vector3 newVector = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 targetPosition = (Camera.main.ScreenToWorldPoint(newVector) + offset);

        // clamping targetPosition to the Screen only
        float targetX = Mathf.Clamp(targetPosition.x, -6.5f, 6.5f);
        float targetY = Mathf.Clamp(targetPosition.y, -3.43f, 3.43f);

        gameObject.transform.position = new Vector3(targetX, targetY, 0);
        if (this.ActionMoveEvent != null)
        {
            this.ActionMoveEvent();
        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (this.ActionUpEvent != null)
        {
            this.ActionUpEvent();
        }
        // Both sounds play on every release, before any repositioning.
        AudioScript.instance.playMusic(0);
        AudioScript.instance.playMusic(8);
        if (this.gameObject.name == "bird")
        {
            // A bird dropped at y >= 2.13 and x >= 5.06 goes to (5.5, 1.8); with y now 1.8 and x
            // 5.5, the checks below leave it there.
            if (this.gameObject.transform.position.y >= 2.13f)
            {
                if (this.gameObject.transform.position.x >= 5.06f)
                {
                    this.gameObject.transform.position = new Vector3(5.5f, 1.8f, 0);
                }
            }
            // A bird at or below -0.6 drops to y -2.62, keeping its x.
            if (this.gameObject.transform.position.y <= -.6f)
            {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, -2.62f, 0);
            }
            else if (this.gameObject.transform.position.y >= -2.25f)
            {
                // A bird above -0.6 with x <= 5.06 also drops to y -2.62; with x > 5.06 and y
                // below 2.13 it stays where released.
                if (this.gameObject.transform.position.x <= 5.06f)
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, -2.62f, 0);
                }
            }
        }
        else if (this.gameObject.transform.position.y >= -2.25f)
        {
            // Objects other than the bird snap back when released at y >= -2.25 and stay where
            // dropped below that.
            this.gameObject.transform.position = MousePosition;
        }
        particles.transform.position = this.gameObject.transform.position;
        // Stopping first lets Play restart the burst even if it is still running.
        particles.Stop();
        particles.Play();
    }





    #region Public properties

    [HideInInspector]
    public Vector3 MousePosition; // may be polished, rewritten etc

    [HideInInspector]
    public Transform PositionForArrow; //target for arrow

    [HideInInspector]
    public int Sort; // current order

    #endregion


    #region Private fields

    private Vector3 screenPoint;
    /// <summary>
    /// Difference between object and cursor in world space, set on press.
    /// </summary>
    private Vector3 offset;

    #endregion




}
