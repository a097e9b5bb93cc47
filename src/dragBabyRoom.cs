/*
 * Lets the player drag a room sprite with the mouse and, on release, drop it onto the furniture or
 * floor underneath. OnMouseDown stores the grab offset and lifts the sprite's draw order.
 * OnMouseDrag follows the cursor inside clamped bounds and records the last position. OnMouseUp
 * plays effects, then casts a ray downward from PositionForArrow and snaps the sprite onto the
 * first recognised surface. The trigger callbacks keep the flags that OnMouseUp reads: overlap
 * with the table, bed or stool, with the ground, or with one of two blocking colliders. Each of
 * the three mouse handlers raises its matching event for outside listeners.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity only sends OnMouseDown/Drag/Up to objects with a collider, so requiring the BoxCollider2D
/// keeps dragging working whenever the script is added.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class dragBabyRoom : MonoBehaviour
{

    /// <summary>
    /// Start replaces any inspector value with the scene's "Hit_03" effect, so the same shared
    /// effect is moved to each sprite on drop.
    /// </summary>
    public ParticleSystem particles;
    /// <summary>
    /// Only the z component is read, as the depth passed to ScreenToWorldPoint. Nothing in this
    /// class assigns it, so that depth stays 0.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Overwritten on every drag frame with the clamped position. The ground case in OnMouseUp uses
    /// it to put the sprite back.
    /// </summary>
    private Vector3 lastPosAtG = Vector3.zero;
    /// <summary>
    /// World-space gap between the sprite's pivot and the cursor at press time. It is added back
    /// during the drag so the sprite does not jump to centre on the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Holds the sprite's position as of Start and of the latest press.
    /// </summary>
    public Vector3 MousePosition;
    /// <summary>
    /// Origin of the downward ray in OnMouseUp, so the surface found is the one below this point
    /// rather than below the pivot.
    /// </summary>
    public Transform PositionForArrow;
    //Collided With Object
    public bool collidedWithTable;
    public bool collidedWithBed;
    public bool collidedWithStool;
    /// <summary>
    /// Draw order captured in Start, before any press raises it.
    /// </summary>
    public int Sort;
    /// <summary>
    /// True while the sprite overlaps the "ground" trigger. The ground branch of OnMouseUp then
    /// restores lastPosAtG instead of snapping.
    /// </summary>
    bool isInGround;
    /// <summary>
    /// True after entering either blocking collider. It suppresses the whole snap raycast on
    /// release, and while it holds, OnTriggerStay2D pushes the sprite to a fixed spot.
    /// </summary>
    bool inObjectCollider;

    /// <summary>
    /// Raised on press, on each drag frame and on release. A listener on ActionUpEvent runs before
    /// the snap, so it sees the unsnapped drop position.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void Start()
    {
        // The scene must contain an object named "Hit_03" with a ParticleSystem; otherwise this
        // line throws and the field stays unset.
        particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
        Camera.main.aspect=1.7708334f;
        // Captures the editor-set order before the first press increments the global counter.
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
        MousePosition = transform.position;
    }

    void Update()
    {
       
    }
    void OnMouseDown()
    {
        // Example: the sprite is at (2, 1) and the cursor maps to (2.5, 0.8), so offset = (-0.5,
        // 0.2). Dragging the cursor to (3, 0) then places the sprite at (2.5, 0.2).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                                                                                             screenPoint.z));
        // The shared counter only grows, so the sprite pressed most recently gets the highest
        // order and draws above every other draggable. Example: counter 12 becomes 13 and this
        // sprite takes 13.
        StaticVariables.sortNumber++;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        MousePosition = transform.position;

        // An event with no subscribers is null, so it is checked before invoking.
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

    }
    void OnMouseDrag()
    {
        Vector3 cursorPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
        Vector3 cursorPositionInWorld = Camera.main.ScreenToWorldPoint(cursorPosition);

        // Cursor position shifted by the grab offset, before clamping.
        Vector3 cur = cursorPositionInWorld + offset;
        // Sprites tagged "poster" are held to a small wall rectangle. Every other sprite gets the
        // wider room bounds. Both force z to -0.01.
        if (gameObject.tag == "poster")
        {
            float x = Mathf.Clamp(cur.x, -4.34f, -2.37f);
            float y = Mathf.Clamp(cur.y, 0.52f, 1.78f);
            gameObject.transform.position = new Vector3(x, y, -0.01f);
            
        }
        else
        {
            // Example: cur = (7.5, 0.8) clamps to (6.5, 0.8). cur = (0, -4) clamps to (0, -3.43).
            float x = Mathf.Clamp(cur.x, -6.5f, 6.5f);
            float y = Mathf.Clamp(cur.y, -3.43f, 3.43f);
            gameObject.transform.position = new Vector3(x, y, -0.01f);
            
        }

        // Saved after clamping, so a restore from lastPosAtG always lands inside the drag bounds.
        lastPosAtG = gameObject.transform.position;
        if(ActionMoveEvent != null){
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Fired before the sort order, effects and snapping below.
        if(ActionUpEvent != null){
            ActionUpEvent();
        }


        // Re-applies the current counter value, which OnMouseDown already gave this sprite.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        // GetComponentInChildren checks the object itself first, so this resolves to the sprite's
        // own position.
        particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
        // Stopping first makes Play restart the burst even if the previous one is still running.
        particles.Stop();
        particles.Play();
        AudioScript.instance.playMusic(0);
        AudioScript.instance.playMusic(8);


        // Posters stay exactly where dropped. Other sprites also skip snapping while inside a
        // blocking collider.
        if(gameObject.tag=="poster"){

        }
            else if (!inObjectCollider)
            {

                // Collects every collider under PositionForArrow in one cast.
                RaycastHit2D[] rays = Physics2D.RaycastAll(PositionForArrow.position, -Vector2.up);
                // The first hit whose name matches a branch decides placement and ends the loop.
                // Hits with other names are skipped, and if none match, the sprite stays where it
                // was dropped.
                for (int i = 0; i < rays.Length; i++)
                {
                    if (rays[i].collider.name == "shelve")
                    {
                        print(rays[i].collider.transform.position.y);
                        // Rests the sprite's bottom edge on the shelf's pivot height plus a 0.1
                        // gap. Example: shelf y = -1.0 and sprite height 0.8 give y = -1.0 + 0.4 +
                        // 0.1 = -0.7.
                        gameObject.transform.position = new Vector3(transform.position.x,
                                                                    rays[i].collider.transform.position.y +
                                                                    gameObject.GetComponent<SpriteRenderer>().
                                                                    bounds.size.y / 2 + 0.1f, -0.01f);
                        print("yes");
                        break;
                    }
                    if (rays[i].collider.name == "cupboard-2")
                    {
                        print(rays[i].collider.transform.position.y);
                        // Same half-height rule as the shelf, with a larger 0.67 lift. Example:
                        // cupboard y = 0 and height 1 give y = 1.17.
                        gameObject.transform.position = new Vector3(transform.position.x,
                                                                    rays[i].collider.transform.position.y +
                                                                    gameObject.GetComponent<SpriteRenderer>().
                                                                    bounds.size.y / 2 + 0.67f, -0.01f);
                        print("yes");
                        break;
                    }
                    if (rays[i].collider.name == "table")
                    {
                        print(rays[i].collider.transform.position.y);
                        // Breaking in both arms means a table hit ends the search even when no
                        // snap happens, so lower surfaces such as the ground are never tried.
                        if(!collidedWithTable)
                        {
                            gameObject.transform.position = new Vector3(transform.position.x,
                                                                        rays[i].collider.transform.position.y +
                                                                        gameObject.GetComponent<SpriteRenderer>().
                                                                        bounds.size.y / 2, -0.01f);
                            print("yes");
                            break;
                        }else
                        break;
                    }
                    if (rays[i].collider.name == "bed")
                    {
                        print(rays[i].collider.transform.position.y);
                        if(!collidedWithBed)
                        {
                            gameObject.transform.position = new Vector3(transform.position.x,
                                                                        rays[i].collider.transform.position.y +
                                                                        gameObject.GetComponent<SpriteRenderer>().
                                                                        bounds.size.y / 2, -0.01f);
                            print("yes");
                            break;
                        }else
                        break;
                    }
                    if (rays[i].collider.name == "stool")
                    {
                        print(rays[i].collider.transform.position.y);
                        if(!collidedWithStool)
                        {
                            gameObject.transform.position = new Vector3(transform.position.x,
                                                                        rays[i].collider.transform.position.y +
                                                                        gameObject.GetComponent<SpriteRenderer>().
                                                                        bounds.size.y / 2, -0.01f);
                            print("yes");
                            break;
                        }else
                        break;
                    }
                    if (rays[i].collider.name == "layer1")
                    {
                        print(rays[i].collider.transform.position.y);
                        gameObject.transform.position = new Vector3(transform.position.x,
                                                                    rays[i].collider.transform.position.y +
                                                                    gameObject.GetComponent<SpriteRenderer>().
                                                                    bounds.size.y / 2, -0.01f);
                        print("yes");
                        break;
                    }
                    if (rays[i].collider.name == "layer2")
                    {
                        print(rays[i].collider.transform.position.y);
                        // A chair falling onto layer2 goes to a fixed position instead of the
                        // half-height rule. Any other sprite snaps normally.
                        if(gameObject.name!="chair")
                        {
                            gameObject.transform.position = new Vector3(transform.position.x,
                                                                        rays[i].collider.transform.position.y +
                                                                        gameObject.GetComponent<SpriteRenderer>().
                                                                        bounds.size.y / 2, -0.01f);
                            print("yes");
                            break;
                        }else
                        {
                            gameObject.transform.position = new Vector3(-1.67f,-0.01677f,-0.01f);
                            break;
                        }
                    }
                    if(rays[i].collider.name=="ground" )
                    {
                        // Overlapping the ground trigger puts the sprite back at its last dragged
                        // position and leaves OnMouseUp at once.
                        if(isInGround)
                        {
                            transform.position = new Vector3(lastPosAtG.x , lastPosAtG.y, -0.01f);
                            return;
                        }
                        // The ground's first child gives the floor height, so the ground object
                        // must have at least one child.
                        Transform child  = rays[i].collider.transform.GetChild(0);
                        print(rays[i].collider.transform.position.y);
                        // Unlike every other branch, this one sets z to 0 instead of -0.01.
                        gameObject.transform.position = new Vector3(transform.position.x,
                                                                    child.position.y +
                                                                    gameObject.GetComponent<SpriteRenderer>().
                                                                    bounds.size.y / 2, 0);
                        print("yes");
                        break;
                    }
                }

            }

    }
    /// <summary>
    /// Enter only sets flags. Clearing them happens solely in OnTriggerExit2D.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "cupboard-2-Collider")
        {
            inObjectCollider = true;
        }
        if (other.name == "tabl-collider")
        {
            inObjectCollider = true;
        }
        if(other.name == "table")
        {
            collidedWithTable = true;
        }
        if(other.name == "bed")
        {
            collidedWithBed = true;
        }
        if(other.name == "stool")
        {
            collidedWithStool = true;
        }
    }
    /// <summary>
    /// Runs every physics step while overlapping. It re-sets the flags and, when inObjectCollider
    /// holds, keeps pulling the sprite out of a blocking collider.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if(other.name == "ground")
        {
            Debug.Log("---------------------");
            isInGround = true;

        }
        if (inObjectCollider)
        {
            if (other.name == "cupboard-2-Collider")
            {
                // Pins only x to 3.4, so the sprite can still move vertically inside the cupboard
                // collider.
                transform.position = new Vector3(3.4f, transform.position.y, transform.position.z);
            }
            if (other.name == "tabl-collider")
            {
                // Pins both x and y, moving the sprite to a single spot.
                transform.position = new Vector3(1.1f, -1.79f, transform.position.z);

            }
        }
        if(other.name == "table")
        {
            collidedWithTable = true;
        }
        if(other.name == "bed")
        {
            collidedWithBed = true;
        }
        if(other.name == "stool")
        {
            collidedWithStool = true;
        }
    }
    /// <summary>
    /// Leaving either blocking collider clears the shared inObjectCollider flag, whichever one set
    /// it.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if(other.name == "ground")
        {
            Debug.Log("---------------------");
            isInGround = false;
        }
        if (other.name == "cupboard-2-Collider")
        {
            inObjectCollider = false;
        }
        if (other.name == "tabl-collider")
        {
            inObjectCollider = false;
        }
        if(other.name == "table")
        {
            collidedWithTable = false;
        }
        if(other.name == "bed")
        {
            collidedWithBed = false;
        }
        if(other.name == "stool")
        {
            collidedWithStool = false;
        }
    }

}
