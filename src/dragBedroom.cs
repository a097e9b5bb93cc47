/*
 * Lets a bedroom item be dragged with the mouse and, when released, dropped onto furniture below
 * it. OnMouseDown stores the grab offset and raises the item's sorting order through the shared
 * StaticVariables.sortNumber. OnMouseDrag moves the item within a clamped box and records the last
 * dragged position. OnMouseUp plays effects and, for anything not named poster, casts a ray
 * straight down from PositionForArrow and snaps the item onto the first recognised collider. The
 * trigger callbacks keep the isInGround and inObjectCollider flags that OnMouseUp and
 * OnTriggerStay2D read, and subscribers can hook the down, move and up events.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class dragBedroom : MonoBehaviour
{

    public ParticleSystem particles;

    /// <summary>
    /// screenPoint is not assigned in this class, so its z, used as the depth for
    /// ScreenToWorldPoint, stays 0.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 MousePosition;
    public Transform PositionForArrow;
    public int Sort;

    /// <summary>
    /// True while this trigger overlaps the collider named bg; OnTriggerStay2D sets it and
    /// OnTriggerExit2D clears it.
    /// </summary>
    bool isInGround = false;
    /// <summary>
    /// Set while overlapping cupboard-2-Collider or tabl-collider. Leaving either one clears it,
    /// even if the other is still overlapped. When it is true, OnMouseUp skips the downward snap.
    /// </summary>
    bool inObjectCollider;
    /// <summary>
    /// Position after the most recent drag step; OnMouseUp restores it when the item is dropped
    /// while still inside bg.
    /// </summary>
    Vector3 lastPosAtG = Vector3.zero;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    // Use this for initialization
    void Start()
    {
        particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
        // Forces a fixed aspect ratio on the main camera; every instance does this in its Start.
        Camera.main.aspect = 1.7708333f;
     // Records the sprite's sorting order as it was before any drag changes it.
     Sort=  GetComponent<SpriteRenderer>().sortingOrder;
        MousePosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        print(inObjectCollider);
    }


    void OnMouseDown()
    {

        // Offset from the cursor's world point to the item's pivot, so the item keeps its grab
        // point instead of jumping onto the cursor while dragged.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));


        // Each grab takes the next shared number, so the most recently grabbed item draws above
        // the rest; e.g. sortNumber 5 becomes 6 and this sprite gets order 6.
        StaticVariables.sortNumber = StaticVariables.sortNumber + 1;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        MousePosition = transform.position;


        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }




    }

    void OnMouseDrag()
    {

        var curPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 targetPosition = Camera.main.ScreenToWorldPoint(curPos) + offset;
        // The poster gets a narrower box; e.g. a target of (4.0, 0.5) is clamped to (3.07, 0.5). Z
        // is always pinned at -0.01.
        if (gameObject.name == "poster")
        {
            float targetX = Mathf.Clamp(targetPosition.x, 1.1f, 3.07f);


            float targetY = Mathf.Clamp(targetPosition.y, -0.15f,1.84f);



            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else
        {
            float targetX = Mathf.Clamp(targetPosition.x, -6.5f, 6.5f);

			float targetY = Mathf.Clamp(targetPosition.y , -3.43f , 3.43f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }

        // Saved on every drag frame; it is the fallback position for the bg case in OnMouseUp.
        lastPosAtG = gameObject.transform.position;


        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Subscribers are notified before the sorting reset and the snap, so they see the item
        // where it was released.
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Rewrites the order set in OnMouseDown with the current shared number; the two match
        // unless another item was grabbed in between.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        // GetComponentInChildren checks the object itself first, so this places the particles at
        // the item's own position.
        particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;

        particles.Stop();
        particles.Play();
        AudioScript.instance.playMusic(0);
        AudioScript.instance.playMusic(8);
        if (gameObject.name == "poster")
        {

        }
        else
        {
            // Inside a cupboard or table trigger, OnTriggerStay2D holds the item in place instead,
            // so no snapping is done.
            if (!inObjectCollider)
            {

                // Collects every collider hit below the marker. The loop acts only on the first
                // one, in array order, whose name matches a case, and ignores the rest.
                RaycastHit2D[] rays = Physics2D.RaycastAll(PositionForArrow.position, -Vector2.up);
                for (int i = 0; i < rays.Length; i++)
                {
                    if (rays[i].collider.name == "shelve")
                    {
                        print(rays[i].collider.transform.position.y);
                        // Rests the item on the collider at the collider's y plus half the sprite
                        // height plus a lift; e.g. shelve at y 1.0 and a sprite height of 0.8 give
                        // y 1.5. cupboard-2 uses a 0.67 lift; the tableObj and layer cases use
                        // none.
                        gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2) + 0.1f, -0.01f);
                        print("yes");
                        break;
                    }
                    else if (rays[i].collider.name == "cupboard-2")
                    {
                        print(rays[i].collider.transform.position.y);
                        gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2) + 0.67f, -0.01f);
                        print("yes");
                        break;
                    }
                    else if (rays[i].collider.name == "tableObj")
                    {
                        print(rays[i].collider.transform.position.y);
                        gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                        print("yes");
                        break;
                    }
                    else if (rays[i].collider.name == "layer1")
                    {
                        print(rays[i].collider.transform.position.y);
                        gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                        print("yes");
                        break;
                    }
                    else if (rays[i].collider.name == "layer2")
                    {
                        print(rays[i].collider.transform.position.y);
                        gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                        print("yes");
                        break;
                    }
                    else if (rays[i].collider.name == "layer3")
                    {
                        print(rays[i].collider.transform.position.y);
                        gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                        print("yes");
                        break;
                    }
                    else if (rays[i].collider.name == "bg")
                    {
                        // If the item is dropped while still overlapping bg, it returns to its
                        // last dragged position. Otherwise it sits on bg's first child, which bg
                        // must have or GetChild(0) throws.
                        if (isInGround)
                        {
                            transform.position = new Vector3(lastPosAtG.x, lastPosAtG.y, -0.01f);
                            break;
                        }
                        else
                        {
                            Transform child = rays[i].collider.transform.GetChild(0);
                            print(rays[i].collider.transform.position.y);
                            gameObject.transform.position = new Vector3(transform.position.x, child.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                            print("yes");
                            break;
                        }

                    }

                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.name == "cupboard-2-Collider")
        { inObjectCollider = true; }


        if (other.name == "tabl-collider")
        { inObjectCollider = true; }

    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "bg")
        {
            Debug.Log("---------------------");
            isInGround = true;
        }
        // While inside one of the two colliders, the item is held on every physics step: at x 3.4
        // for the cupboard, or at the fixed spot (1.1, -1.79) for the table.
        if (inObjectCollider)
        {
            if (other.name == "cupboard-2-Collider")
            { transform.position = new Vector3(3.4f, transform.position.y, transform.position.z); }


            if (other.name == "tabl-collider")
            {
                transform.position = new Vector3(1.1f, -1.79f, transform.position.z);


            }

        }


    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "bg")
        {
            Debug.Log("---------------------");
            isInGround = false;
        }
        if (other.name == "cupboard-2-Collider")
        { inObjectCollider = false; }


        if (other.name == "tabl-collider")
        { inObjectCollider = false; }
    }

}
