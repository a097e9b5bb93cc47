/*
 * Drags garage items with the mouse and settles them when released. OnMouseDown stores the grab
 * offset and lifts both the car and this item above the shared StaticVariables.sortNumber.
 * OnMouseDrag clamps the item to a box chosen by its name or poster tag and records the last
 * position. OnMouseUp plays effects, then leaves some named items where they were dropped, sends
 * tv and plant to fixed spots, and snaps the rest down onto the first recognised collider found by
 * a downward ray. The trigger callbacks keep the flags that decide whether that snap happens, and
 * destroyAnimation removes the car's Animator.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
public class garageDrag : MonoBehaviour
{
    
    public ParticleSystem particles;

    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 MousePosition;
    public Transform PositionForArrow;
    /// <summary>
    /// Set while overlapping a trigger named table, in both enter and stay, and cleared on exit;
    /// when it is true, a ray hit on table leaves the item where it is. collidedWithsofa and
    /// collidedWithStool work the same way for sofa and stool.
    /// </summary>
    public bool collidedWithTable;
    public bool collidedWithsofa;
    public bool collidedWithStool;
    public int Sort;

    /// <summary>
    /// True while overlapping ground; when set, a drop onto ground restores lastPosAtG and returns
    /// early.
    /// </summary>
    public bool isInGround = false;
    /// <summary>
    /// Set on entering cupboard-2-Collider or tabl-collider and cleared on leaving either one; when
    /// it is true, OnMouseUp skips the ray snap.
    /// </summary>
    bool inObjectCollider;
    Vector3 lastPosAtG = Vector3.zero;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    // Use this for initialization
    void Start()
    {
        particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
        Camera.main.aspect = 1.7708333f;
     Sort=  GetComponent<SpriteRenderer>().sortingOrder;
        MousePosition = transform.position;
    }

    void Update()
    {

    }


    void OnMouseDown()
    {

        // screenPoint is never assigned here, so the depth passed to ScreenToWorldPoint is its
        // default z of 0.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));


        StaticVariables.sortNumber = StaticVariables.sortNumber + 1;
        // The car is raised to sortNumber+1 and this item to one above the car; e.g. sortNumber 5
        // becomes 6, the car gets 7 and the item 8. OnMouseUp later sets the item back to 6, below
        // the car.
        GameObject.Find("car").GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber +1;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = GameObject.Find("car").GetComponent<SpriteRenderer>().sortingOrder+1;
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

    
        // The checks run in order, so the name light wins over the poster tag. Equal minimum and
        // maximum pin a coordinate: the welder stays at y 2.16 and the car at y -1.12, so both
        // slide only sideways.
        if (gameObject.name =="light")
        {
            float targetX = Mathf.Clamp(targetPosition.x, 4.67f, 5.9f);


            float targetY = Mathf.Clamp(targetPosition.y, 2.2f, 2.8f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else if(gameObject.tag=="poster")
        {
            float targetX = Mathf.Clamp(targetPosition.x, -3.54f, 3.49f);


            float targetY = Mathf.Clamp(targetPosition.y, -0.3f, 0.51f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else if (gameObject.name == "welder")
        {
            float targetX = Mathf.Clamp(targetPosition.x, -3.75f, 3.77f);


            float targetY = Mathf.Clamp(targetPosition.y, 2.16f, 2.16f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else if (gameObject.name == "fire")
        {
            float targetX = Mathf.Clamp(targetPosition.x, -5.5f, 4.591042f);


            float targetY = Mathf.Clamp(targetPosition.y, -2.28f, 0.94f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else if (gameObject.name == "watch")
        {
            float targetX = Mathf.Clamp(targetPosition.x, 5.36f, 5.56f);


            float targetY = Mathf.Clamp(targetPosition.y, -0.89f, 2.35f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else if (gameObject.name == "car")
        {
            float targetX = Mathf.Clamp(targetPosition.x, -1.5f, 1.61f);


            float targetY = Mathf.Clamp(targetPosition.y, -1.12f, -1.12f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }
        else
        {
            // Any other item is kept within x -5.5 to 5.64 and y -2.64 to 3.43.
            float targetX = Mathf.Clamp(targetPosition.x, -5.5f, 5.64f);


            float targetY = Mathf.Clamp(targetPosition.y, -2.64f, 3.43f);

            gameObject.transform.position = new Vector3(targetX, targetY, -0.01f);
        }

        // Saved on every drag frame; OnMouseUp restores it when the item is dropped while still on
        // ground.
        lastPosAtG = gameObject.transform.position;


        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Subscribers are notified before any sorting change or snap, so they see the item where
        // it was released.
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Resets the order to the shared number, which leaves the item one below the order
        // OnMouseDown gave the car.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
        // GetComponentInChildren checks the object itself first, so the particles go to the item's
        // own position.
        particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;

        particles.Stop();
        particles.Play();
        AudioScript.instance.playMusic(0);
        AudioScript.instance.playMusic(8);
        // light, posters, watch, welder, fire and car stay where they were dropped.
        if (gameObject.name == "light")
        {

        }
          
        else if(gameObject.tag=="poster" )
        {
        }
        else if (gameObject.name=="watch")
        {

        }

        else if (gameObject.name == "welder")
        {

        }
        else if (gameObject.name == "fire")
        {

        }
        else if (gameObject.name == "car")
        {

        }

        else if (gameObject.name=="tv")
        {
           
                 
                // tv always returns to this fixed spot with order 8, replacing the order set
                // above; plant does the same with (0.58, -1.44) and order 6.
                transform.position = new Vector3( -2.38f, -0.55f, -0.01f);
               GetComponent<SpriteRenderer>().sortingOrder = 8;
              
        }
         else if (gameObject.name=="plant")
        {
          
                
                transform.position = new Vector3(0.58f, -1.44f, -0.01f);
               GetComponent<SpriteRenderer>().sortingOrder = 6;
               
        }
        else
        {
            if (!inObjectCollider)
            {
                
                    // Casts down from PositionForArrow and acts on the first hit, in array order,
                    // that has a known name; any other hits are ignored.
                    RaycastHit2D[] rays = Physics2D.RaycastAll(PositionForArrow.position, -Vector2.up);
                    for (int i = 0; i < rays.Length; i++)
                    {
                        if (rays[i].collider.name == "shelve")
                        {
                            print(rays[i].collider.transform.position.y);
                            // The target y is the collider's y plus half the sprite height plus a
                            // lift; e.g. shelve at y 1.0 and a sprite height of 0.8 give 1.5.
                            // cupboard-2 uses a 0.67 lift, stool 0.654, and table, sofa and the
                            // layers none.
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
                        else if (rays[i].collider.name == "table")
                        {
                            print(rays[i].collider.transform.position.y);
                        // If the item already overlaps the table, the loop stops without moving
                        // it, so the item is not lifted onto the table's top; sofa and stool
                        // behave the same way.
                        if (!collidedWithTable)
                        {
                            gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                            print("yes");
                            break;
                        }
                        break;
                        }
                        else if (rays[i].collider.name == "sofa")
                        {
                            print(rays[i].collider.transform.position.y);
                        if (!collidedWithsofa)
                        {
                            gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                            print("yes");
                            break;
                        }
                        break;
                        }
                    else if (rays[i].collider.name == "stool")
                    {
                        print(rays[i].collider.transform.position.y);
                        if (!collidedWithStool)
                        {
                            gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2) + 0.654f, -0.01f);
                            print("yes");
                            break;
                        }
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
                        else if (rays[i].collider.name == "layer4")
                        {
                            print(rays[i].collider.transform.position.y);
                            gameObject.transform.position = new Vector3(transform.position.x, rays[i].collider.transform.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                            print("yes");
                            break;

                        }
                        else if (rays[i].collider.name == "ground")
                        {
                            // If the item is still over ground, it goes back to its last dragged
                            // position, and the return skips the log below. Otherwise it sits at
                            // ground's first child y plus half the sprite height, so ground needs
                            // a child.
                            if (isInGround)
                            {
                                transform.position = new Vector3(lastPosAtG.x, lastPosAtG.y, -0.01f);
                                return;
                            }
                            else
                            {
                                Transform  child = rays[i].collider.transform.GetChild(0);
                                print(rays[i].collider.transform.position.y);
                                gameObject.transform.position = new Vector3(transform.position.x, child.position.y + ((gameObject.GetComponent<SpriteRenderer>().bounds.size.y) / 2), -0.01f);
                                print("yes");
                                break;
                            }
                            
                        }

                    }
            }
            // Logged on every path through this branch except the early return for ground.
            Debug.Log("in else");
        } 
     

    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.name == "cupboard-2-Collider")
        { inObjectCollider = true; }
       

        if (other.name == "tabl-collider")
        { inObjectCollider = true; }

        if (other.name=="table")
        {
            collidedWithTable = true;
        }
        if (other.name == "sofa")
        {
           
            collidedWithsofa = true;
        }
        if (other.name == "stool")
        {
            collidedWithStool = true;
        }

    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "ground")
        {
            Debug.Log("---------------------");
            isInGround = true;
        }
        // While inside one of these colliders, the item is held on every physics step: at x 3.4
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
        

        // The stay callback also sets the flags, so if two colliders share a name and one is left,
        // the other sets the flag back on the next step.
        if (other.name == "table")
        {
            collidedWithTable = true;
        }
        if (other.name == "sofa")
        {
          
            collidedWithsofa = true;
        }
        if (other.name == "stool")
        {
            collidedWithStool = true;
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "ground")
        {
            Debug.Log("---------------------");
            isInGround = false;
        }
        if (other.name == "cupboard-2-Collider")
        { inObjectCollider = false; }


        if (other.name == "tabl-collider")
        { inObjectCollider = false; }

        if (other.name == "table")
        {
            collidedWithTable = false;
        }
        if (other.name == "sofa")
        {
            collidedWithsofa = false;
        }
        if (other.name == "stool")
        {
            collidedWithStool = false;
        }
    }

    /// <summary>
    /// Removes the Animator from the object named car, the same component carTap.OnMouseDown
    /// enables; after this the car no longer animates.
    /// </summary>
    public void destroyAnimation()
    {
        Destroy(GameObject.Find("car").GetComponent<Animator>());

    }
}
