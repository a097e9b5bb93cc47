/*
 * Lets a sprite be dragged within fixed limits set by its object name, then on release plays a
 * particle burst and two sounds and snaps it onto a surface found by a downward ray. A press
 * records the grab offset and lifts the sprite above the others using the shared counter in
 * StaticVariables. Each drag step clamps the position and remembers it. The trigger callbacks keep
 * flags that the release code reads: contact with the table, sofa, stool and ground, and the
 * object's own inObjectCollider flag. Subscribers get an event on press, on each drag
 * step and on release.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class tvLoungeDrage : MonoBehaviour {

	public ParticleSystem particles;
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 MousePosition;
	public Transform PositionForArrow;
	/// <summary>
	/// Set while this object overlaps a collider of that name; a set flag stops snapping onto that
	/// surface on release.
	/// </summary>
	public bool collidedWithTable,collidedWithsofa,collidedWithStool;
	public int Sort;


	/// <summary>
	/// Raised after the press is handled, after each clamped drag step, and at the start of release
	/// handling.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;



/// <summary>
/// True while touching the "ground" trigger; release then restores lastPosAtG instead of snapping
/// to the floor.
/// </summary>
private bool isInGround;
private bool inObjectCollider;
private Vector3 lastPosAtG=Vector3.zero;
	// Use this for initialization
	void Start () 
	{
		// Looked up by object name at start, replacing any value set in the inspector; the scene
		// needs an object named "Hit_03" with a ParticleSystem.
		particles = GameObject.Find("Hit_03").GetComponent<ParticleSystem>();
		

		Camera.main.aspect = 1.7708334f;  //It comes in perspective of mobile screens.
		Sort = GetComponent<SpriteRenderer>().sortingOrder;

		MousePosition = transform.position;
	}

	// Update is called once per frame
	void Update () 
	{
	}
	void OnMouseDown()
	{

		// Keeping the gap between the object and the pointer stops the object from jumping so its
		// centre sits under the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Each press takes the next value of the shared counter, so the most recently grabbed
		// object draws above all the others.
		StaticVariables.sortNumber++;

		GetComponent<SpriteRenderer>().sortingOrder=StaticVariables.sortNumber;
		MousePosition = transform.position;
		
		if (ActionDownEvent != null)
			ActionDownEvent();
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			// Each named object has its own box; for example, a default object dragged to world
			// (10, 5) ends at (6.5, 3.43), and "watch" has equal y limits, so it moves only
			// sideways.
			if(gameObject.name == "light")
			{
				float newX=Mathf.Clamp(curPosition.x, 4.67f, 5.9f);
				float newY=Mathf.Clamp(curPosition.y, 2.2f, 2.8f);
			
				gameObject.transform.position= new Vector3(newX,newY,-0.01f);
			}
			else if (gameObject.name == "poster") 
			{
				
				float newX=Mathf.Clamp(curPosition.x, 4.29f, 6.37f);
				float newY=Mathf.Clamp(curPosition.y, 0.43f, 1.37f);
				
				gameObject.transform.position= new Vector3(newX,newY,-0.01f);

			}
			else if (gameObject.name == "watch") 
			{
				
				float newX=Mathf.Clamp(curPosition.x, -1.74f, 3.47f);
				float newY=Mathf.Clamp(curPosition.y, 2.11f,2.11f);
				
				gameObject.transform.position= new Vector3(newX,newY,-0.01f);
				
			}
			else
			{
				
				float newX=Mathf.Clamp(curPosition.x, -6.5f, 6.5f);
				float newY=Mathf.Clamp(curPosition.y, -3.43f, 3.43f);
				
				gameObject.transform.position= new Vector3(newX,newY,-0.01f);
			}
			// The last clamped position is kept for the ground case in OnMouseUp.
			lastPosAtG=gameObject.transform.position;




		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}

	void OnMouseUp()
	{
		Cursor.visible =true;

		if (ActionUpEvent != null)
			ActionUpEvent();
		
		GetComponent<SpriteRenderer>().sortingOrder=StaticVariables.sortNumber;
		// GetComponentInChildren checks the object itself first, so the burst is placed at this
		// object's own position.
		particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;

		// Stopping before playing restarts the burst even if the previous one is still running.
		particles.Stop();
		particles.Play();

		AudioScript.instance.playMusic(8);
			

		
		AudioScript.instance.playMusic(0);
		// The light, poster and watch keep the spot where they were dropped and never snap.
		if(gameObject.name == "light")
		{
			return;
		}
		else if (gameObject.name == "poster") 
		{
			return;
		}
		else if (gameObject.name == "watch")
		{
			return;
		}
		else if(gameObject.name == "tv")
		{
			
			// The tv and plant always go to fixed spots with fixed sorting orders, overriding the
			// order from the shared counter.
			transform.position=new Vector3(-2.38f,-0.55f,-0.01f);
			GetComponent<SpriteRenderer>().sortingOrder=8;
			
		}
		else if(gameObject.name == "plant")
		{
			transform.position=new Vector3(0.58f,-1.44f,-0.01f);
			GetComponent<SpriteRenderer>().sortingOrder=6;

			
		}
		else if(!inObjectCollider)
		{
			// RaycastAll returns hits sorted by distance, so the nearest surface with a recognized
			// name wins and the loop breaks there.
			RaycastHit2D[] rayCast = Physics2D.RaycastAll(PositionForArrow.position,-Vector2.up);
			
			
			
			
			for (int i=0; i<rayCast.Length; i++)
			{
				if (rayCast[i].collider.name == "shelve") 
				{
					print (rayCast[i].collider.transform.position.y);
					// The sprite is set half its height above the surface's pivot, plus a margin;
					// for a shelve at y 1.0 and a sprite 0.8 tall: 1.0 + 0.4 + 0.1 = 1.5.
					gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
						gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2 + 0.1f, -0.01f);
					
					print ("yes");
					break;
				}
				else if (rayCast[i].collider.name == "cupboard-2") 
				{
					print (rayCast[i].collider.transform.position.y);
					gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
					                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2+0.67f, -0.01f);
					
					print ("yes");
					break;
				}
				else if (rayCast[i].collider.name == "table") 
				{
					print (rayCast[i].collider.transform.position.y);
					// When the object already overlaps the table, the loop stops and the object
					// stays where it was dropped.
					if(!collidedWithTable)
					{
						gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
						                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
						
						print ("yes");
						break;
					}
					break;
				}
				else if (rayCast[i].collider.name == "sofa") 
				{
					print (rayCast[i].collider.transform.position.y);
					if(!collidedWithsofa)
					{
						gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
						                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
						
						print ("yes");
						break;
					}
					break;
				}
				else if (rayCast[i].collider.name == "stool") 
				{
					print (rayCast[i].collider.transform.position.y);
					if(!collidedWithStool)
					{
						gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
						                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2+0.654f, -0.01f);
						
						print ("yes");
						break;
					}
					break;
				}
				else if (rayCast[i].collider.name == "layer1") 
				{
					print (rayCast[i].collider.transform.position.y);
					gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
					                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
					
					print ("yes");
					break;
				}
				else if (rayCast[i].collider.name == "layer2") 
				{
					print (rayCast[i].collider.transform.position.y);
					gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
					                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
					print ("yes");
					
					break;
				}
				else if (rayCast[i].collider.name == "layer3") 
				{
					print (rayCast[i].collider.transform.position.y);
					gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
					                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
					
					print ("yes");
					break;
				}
				else if (rayCast[i].collider.name == "layer4") 
				{
					print (rayCast[i].collider.transform.position.y);
					gameObject.transform.position=new Vector3(transform.position.x,rayCast[i].collider.transform.position.y + 
					                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
					print ("yes");
					
					break;
				}
		
				else if (rayCast[i].collider.name == "ground") 
				{
					// While the ground trigger is touched, the object returns to its last drag
					// position and release handling ends.
					if(isInGround)
					{
						transform.position = new Vector3(lastPosAtG.x, lastPosAtG.y, -0.01f);
						return;
					}
				// The floor height comes from the ground collider's first child, so that child
				// must exist.
				Transform child=rayCast[i].collider.transform.GetChild(0);

					print (rayCast[i].collider.transform.position.y);
					gameObject.transform.position=new Vector3(transform.position.x,child.position.y + 
					                                          gameObject.GetComponent<SpriteRenderer>().bounds.size.y / 2, -0.01f);
						print ("yes");

					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Entering a cupboard or table zone sets this object's flag; leaving it clears the flag.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "cupboard-2-Collider")
		{
			inObjectCollider = true;
			
		}
		
		if(other.name == "tabl-collider")
		{
			inObjectCollider = true;
			
		}
		
		
		if(other.name == "table")
		{
			collidedWithTable=true;
		}
		
		if(other.name == "sofa")
		{
			collidedWithsofa=true;
		}
		
		if(other.name == "stool")
		{
			collidedWithStool=true;
		}

	}

	/// <summary>
	/// This runs every physics step while overlapping, so it keeps pinning the object and
	/// refreshing the contact flags.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
		
		if(other.name == "ground")
		{
			Debug.Log("---------------------");
			isInGround=true;
		}

		if(inObjectCollider)
		{
			if(other.name == "cupboard-2-Collider")
			{
				// Inside the cupboard zone, x is held at 3.4 and y is left free; inside the table
				// zone, both x and y are fixed.
				transform.position=new Vector3(3.4f,transform.position.y,transform.position.z);
				
			}
			
			if(other.name == "tabl-collider")
			{
				transform.position=new Vector3(1.1f,-1.79f,transform.position.z);
				
			}
			
		}

		if(other.name == "table")
		{
			collidedWithTable=true;
		}
		
		if(other.name == "sofa")
		{
			collidedWithsofa=true;
		}
		
		if(other.name == "stool")
		{
			collidedWithStool=true;
		}


	}
	
	/// <summary>
	/// Leaving a collider clears its flag, so a later drop can snap onto that surface again.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.name == "ground")
		{
			Debug.Log("---------------------");
			isInGround=false;
		}
		if(other.name == "cupboard-2-Collider")
		{
			inObjectCollider = false;
			
		}
		
		if(other.name == "tabl-collider")
		{
			inObjectCollider = false;
			
		}
		
		
		if(other.name == "table")
		{
			collidedWithTable=false;
		}
		
		if(other.name == "sofa")
		{
			collidedWithsofa=false;
		}
		
		if(other.name == "stool")
		{
			collidedWithStool=false;
		}
	}
	
}
