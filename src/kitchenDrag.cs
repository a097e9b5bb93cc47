/*
 * Lets the player drag one room object with the mouse and drops it onto the surface below.
 * OnMouseDown stores the grab offset and raises the sorting order through a shared counter.
 * OnMouseDrag clamps the object to a range chosen by its name and records that position. OnMouseUp
 * plays particles and sounds, then either snaps named objects to fixed spots or casts a ray
 * downward from PositionForArrow. The first recognised collider name decides where the object
 * rests. Trigger callbacks keep the overlap flags that OnMouseUp reads, and the down, move and up
 * events let other components react.
 */
using UnityEngine;

/// <summary>
/// Unity adds a PolygonCollider2D if one is missing; the mouse and trigger callbacks need a
/// collider.
/// </summary>
[RequireComponent(typeof(PolygonCollider2D))]
public class kitchenDrag : MonoBehaviour
{
	
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
	public ParticleSystem particles;
    /// <summary>
    /// Never assigned, so it stays the zero vector; only its z is read, as the depth given to
    /// ScreenToWorldPoint.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Object position at Start and at each press; a drop over roughArea sends the object back
    /// here.
    /// </summary>
    public Vector3 MousePosition;

    /// <summary>
    /// Origin of the drop raycast; it must be assigned or OnMouseUp throws on the raycast branch.
    /// </summary>
    public Transform PositionForArrow;

	/// <summary>
	/// True while the object overlaps that furniture piece; a drop onto it then leaves the object
	/// where it is instead of snapping.
	/// </summary>
	public bool collidedWithTable,collidedWithsofa,collidedWithStool;
    public int Sort;
    bool isInGround = false;
    bool inObjectCollider;
    /// <summary>
    /// Last clamped drag position; a drop while already inside the ground trigger keeps the object
    /// here.
    /// </summary>
    private Vector3 lastPosAtG = Vector3.zero;

    void Start ()
    {
		particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
		Camera.main.aspect = 1.7708334f;
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
        MousePosition = transform.position;
    }


    void Update ()
    {

        

    }

    void OnMouseDown()
    {
        // The offset keeps the grabbed point under the cursor, so the object does not jump to
        // center on the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The counter is shared by every dragged object, so each newly picked object draws above
        // all earlier ones.
        StaticVariables.sortNumber++;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
         MousePosition = transform.position;      

        if (ActionDownEvent != null)
            ActionDownEvent();
    }
    
    void OnMouseDrag()
    {
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 targetPos = Camera.main.ScreenToWorldPoint(mousePosition) + offset;

		// The light is limited to a small box. The poster and watch have equal y bounds, so they
		// slide only horizontally: a poster dragged to y 3 stays at 0.49.
		if(gameObject.name=="light")
		{
			float _x = Mathf.Clamp(targetPos.x, 4.67f, 5.9f);
			float _y= Mathf.Clamp(targetPos.y, 2.2f, 2.8f);
			gameObject.transform.position = new Vector3(_x, _y, -0.01f);

		}
		else if(gameObject.name=="poster")
		{
			float _x = Mathf.Clamp(targetPos.x, -2.49f, 1.23f);
			float _y= Mathf.Clamp(targetPos.y, 0.49f, 0.49f);
			gameObject.transform.position = new Vector3(_x, _y, -0.01f);
		}
		else if(gameObject.name=="watch")
		{
			float _x = Mathf.Clamp(targetPos.x, -1.74f, 3.47f);
			float _y= Mathf.Clamp(targetPos.y, 2.11f, 2.11f);
			gameObject.transform.position = new Vector3(_x, _y, -0.01f);
		}else{

			// Any other object stays within x from -6.5 to 6.5 and y from -3.43 to 3.43; z is
			// always -0.01.
			float _x = Mathf.Clamp(targetPos.x, -6.5f, 6.5f);
			float _y = Mathf.Clamp(targetPos.y, -3.43f, 3.43f);
			gameObject.transform.position = new Vector3(_x, _y, -0.01f);
		}
		lastPosAtG= gameObject.transform.position;


        

       

        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    void OnMouseUp()
    {
        Cursor.visible = true;


        if (ActionUpEvent != null)
            ActionUpEvent();


        gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
		// GetComponentInChildren also checks the object itself first, so this places the particles
		// at the object's own position.
		particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;
		particles.Stop();
		particles.Play();
		AudioScript.instance.playMusic(0);
		AudioScript.instance.playMusic(8);
		// The light, poster and watch keep their drop position, while the tv and plant always snap
		// to fixed spots with fixed sorting orders.
		if(gameObject.name=="light")
		{
		
		}else if(gameObject.name=="poster"||gameObject.name=="watch"){
			
		}
		else if(gameObject.name=="tv")
		{
			transform.position = new Vector3(-2.38f,-0.55f,-0.01f);
			GetComponent<SpriteRenderer>().sortingOrder = 8;
		}
		else if(gameObject.name=="plant")
		{
			transform.position = new Vector3(0.58f,-1.44f,-0.01f);
			GetComponent<SpriteRenderer>().sortingOrder = 6;

		}
		else if(inObjectCollider==false){
				RaycastHit2D[] hits;
				hits = Physics2D.RaycastAll(PositionForArrow.position,-Vector2.up);
				
				for (int i=0 ; i<hits.Length ; i++) 
				{
					
					if(hits[i].collider.name == "shelve") 
					{

						print(hits[i].collider.transform.position.y);
						// The sprite's bottom sits 0.1 above the shelf pivot. Example: shelf y 1.0
						// and sprite height 0.8 give 1.0 + 0.4 + 0.1 = 1.5.
						gameObject.transform.position = new Vector3(transform.position.x,hits[i].collider.transform.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2+0.1f,-0.01f);
						print("yes");
						break;
					}
					else if(hits[i].collider.name == "roughArea") 
					{
						
						print(hits[i].collider.transform.position.y);
						// A drop over roughArea returns the object to where the press began.
						transform.position = new Vector3(MousePosition.x,MousePosition.y,-0.01f);
						print("yes");
						break;
					}
						else if(hits[i].collider.name == "cupboard-2") 
					{
						
						print(hits[i].collider.transform.position.y);
						gameObject.transform.position = new Vector3(transform.position.x,hits[i].collider.transform.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2+0.67f,-0.01f);
						print("yes");
						break;
					}else if (hits[i].collider.name == "table")
					{ print(hits[i].collider.transform.position.y);
						// The object snaps onto the table only if it is not overlapping the
						// table's trigger; either way the search ends at this hit.
						if(collidedWithTable==false) 
						{
							gameObject.transform.position = new Vector3(transform.position.x, hits[i].collider.transform.position.y + gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
							print("yes");
							break;
						}
						break;
					}else if (hits[i].collider.name == "sofa")
					{ print(hits[i].collider.transform.position.y);
						if(collidedWithsofa==false)
						{

							// Drops between x -6.0 and -3.84 rest 0.4 lower than elsewhere on the
							// sofa.
							if(gameObject.transform.position.x>= -6.0f && gameObject.transform.position.x< -3.84f)
							{
								gameObject.transform.position = new Vector3(transform.position.x, hits[i].collider.transform.position.y + gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2 - 0.4f, -0.01f);
							}
							else
							{
								gameObject.transform.position = new Vector3(transform.position.x, hits[i].collider.transform.position.y + gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
							}


							print("yes");
							break;
						}
						break;
					}else if (hits[i].collider.name == "stool")
					{ print(hits[i].collider.transform.position.y);
						if(collidedWithStool==false)
						{
							gameObject.transform.position = new Vector3(transform.position.x, hits[i].collider.transform.position.y + gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2 + 0.654f, -0.01f);
							print("yes");
							break;
						}
						break;
					}
					else if(hits[i].collider.name == "layer1") 
					{
						
						print(hits[i].collider.transform.position.y);
						gameObject.transform.position = new Vector3(transform.position.x,hits[i].collider.transform.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2,-0.01f);
						print("yes");
						break;
					}

					else if(hits[i].collider.name == "layer2") 
					{
						
						print(hits[i].collider.transform.position.y);
						gameObject.transform.position = new Vector3(transform.position.x,hits[i].collider.transform.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2,-0.01f);
						print("yes");
						break;
					}else if(hits[i].collider.name == "layer3") 
					{
						
						print(hits[i].collider.transform.position.y);
						gameObject.transform.position = new Vector3(transform.position.x,hits[i].collider.transform.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2,-0.01f);
						print("yes");
						break;
					}else if(hits[i].collider.name == "layer4") 
					{
						
						print(hits[i].collider.transform.position.y);
						gameObject.transform.position = new Vector3(transform.position.x,hits[i].collider.transform.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2,-0.01f);
						print("yes");
						break;
					}else if(hits[i].collider.name == "ground") 
					{
                        // If the object is already inside the ground trigger, it stays at its last
                        // drag position. Otherwise it rests on the ground's first child, which
                        // must exist or GetChild(0) throws.
                        if (isInGround)
                        {
                            transform.position = new Vector3(lastPosAtG.x,lastPosAtG.y, -0.01f);
                            break;
                        }
                           
						
						var child = hits[i].collider.transform.GetChild(0);
						print(hits[i].collider.transform.position.y);
						gameObject.transform.position = new Vector3(transform.position.x,child.position.y+gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2,-0.01f);
						print("yes");
						break;
					}
				}
			
		}

    }

	/// <summary>
	/// Raises the overlap flags by collider name; OnTriggerExit2D clears the same flags.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name=="cupboard-2-Collider")
		{
			inObjectCollider = true;
		}
		if(other.name=="tabl-collider")
		{
			inObjectCollider = true;
		}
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
	
	
	/// <summary>
	/// Runs each physics step while overlapping. Inside the cupboard trigger it forces x to 3.4,
	/// inside the table trigger it forces the whole position to (1.1, -1.79), and it keeps the
	/// ground and furniture flags set.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
        if(other.name == "ground")
        {
            Debug.Log("---------------------");
            isInGround = true;
        }

		if(inObjectCollider==true)
		{
			if(other.name=="cupboard-2-Collider")
			{
				transform.position = new Vector3(3.4f,transform.position.y ,transform.position.z);
			}
			if( other.name=="tabl-collider")
			{
				transform.position = new Vector3(1.1f,-1.79f ,transform.position.z);
			}
		}
		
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
	
	/// <summary>
	/// Clears each flag when its collider is left, so the next drop snaps normally.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
        if (other.name == "ground")
        {
            Debug.Log("---------------------");
            isInGround = false;
        }
            if (other.name=="cupboard-2-Collider")
		{
			inObjectCollider = false;
		}
		if(other.name=="tabl-collider")
		{
			inObjectCollider = false;
		}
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
}
