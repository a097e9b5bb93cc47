/*
 * Makes a sprite draggable with the mouse in a room scene. OnMouseDown records the grab offset and
 * lifts the sprite above others using a shared sort counter. OnMouseDrag moves it within bounds
 * chosen by the object's name. OnMouseUp drops it onto the first named surface found by a downward
 * raycast from PositionForArrow. Trigger callbacks keep overlap flags that change where the drop
 * lands, and the down, move and up steps each raise an optional event.
 */
using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
public class toyroomDrag : MonoBehaviour {

	public ParticleSystem particles;
	/// <summary>
	/// screenPoint is not assigned in this class, so every ScreenToWorldPoint call here uses depth
	/// 0.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 MousePosition;
	public Transform PositionForArrow ;
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	public bool collidedWithTable, collidedWithBathTubLeft, collidedWithStool;
	public int Sort;
	/// <summary>
	/// Position after the latest drag step; a drop while overlapping ground returns the object
	/// here.
	/// </summary>
	Vector3 lastPosAtG = Vector3.zero;
	bool isInGround = false;
	/// <summary>
	/// True while overlapping cupboard-2-Collider or tabl-collider; while it is set, OnMouseUp
	/// skips the raycast drop.
	/// </summary>
	bool inObjectCollider;
	void Start()
	{
		particles = GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ();
	
		
		// Forces the main camera's aspect to a fixed ratio whenever any instance starts.
		Camera.main.aspect = 1.7708334f;
		Sort = GetComponent<SpriteRenderer> ().sortingOrder;
		MousePosition = transform.position;
		
	}

	
	void Update()
	{
	}
	
	void OnMouseDown()
	{
		
			// Adding this offset back in OnMouseDrag keeps the grabbed point under the pointer
			// instead of snapping the pivot to it.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));	

			// Taking the incremented shared counter as sortingOrder draws the last grabbed object
			// above the others that used the counter.
			StaticVariables.sortNumber ++;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
			
			MousePosition = transform.position;
			
		if( ActionDownEvent != null)
		{
			ActionDownEvent();
		}
			
	}
	
	void OnMouseDrag()
	{
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		if (gameObject.name == "light") {
			// For example, light dragged to world (7, 1) is clamped to (5.9, 2.2).
			float x = Mathf.Clamp (curPosition.x, 4.67f, 5.9f);
			float y = Mathf.Clamp (curPosition.y, 2.2f, 2.8f);
			gameObject.transform.position = new Vector3 (x, y, 0);

		} else if (gameObject.name == "poster") {
			float x = Mathf.Clamp (curPosition.x, 4.29f, 6.37f);

			float y = Mathf.Clamp (curPosition.y, .43f, 1.37f);
			gameObject.transform.position = new Vector3 (x, y, 0);

		
		} else if (gameObject.name == "watch") {
			float x = Mathf.Clamp (curPosition.x, -1.74f, 3.47f);
			
			// Min and max are equal, so the watch only slides horizontally at y 2.11.
			float y = Mathf.Clamp (curPosition.y, 2.11f, 2.11f);
			gameObject.transform.position = new Vector3 (x, y, -.01f);

		} else {

			// Every other object is kept within x ±6.5 and y ±3.43.
			float x = Mathf.Clamp (curPosition.x, -6.5f, 6.5f);
			float y = Mathf.Clamp (curPosition.y, -3.43f, 3.43f);
			gameObject.transform.position = new Vector3 (x, y, -0.01f);
		}

		lastPosAtG = gameObject.transform.position;
		if( ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	void OnMouseUp()
	{

		Cursor.visible = true;
		
		if( ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.sortNumber;
		
		// GetComponentInChildren checks this object first, so the hit effect plays at the object's
		// own position.
		particles.transform.position = 	gameObject.GetComponentInChildren<Transform>().position;
		particles.Stop ();
		particles.Play ();
		AudioScript.instance.playMusic (0);
		AudioScript.instance.playMusic (8);
		
		// Light, poster and watch stay where they are dropped; only other objects are settled onto
		// a surface.
		if (gameObject.name == "light") {
			
		} else if (gameObject.name == "poster") {
			
		} else if (gameObject.name == "watch") {
		
		} else {
			
			if(!inObjectCollider)
			{
				
				// Physics2D.RaycastAll orders hits by distance, so the nearest matching name below
				// PositionForArrow wins and each case breaks out of the loop. Hits with other
				// names are passed over.
				RaycastHit2D[] hits = Physics2D.RaycastAll(PositionForArrow.transform.position ,-Vector2.up);
				
				for(int i=0;i<hits.Length;i++)
				{	
					if(hits[i].collider.name == "shelve")
					{
						
						print (hits[i].collider.transform.position.y);
						// Puts the sprite's bottom edge 0.1 above the shelve's pivot: a pivot y of
						// 1.0 and a sprite height of 0.8 give 1.0 + 0.4 + 0.1 = 1.5.
						transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) +0.1f,  -0.01f);
						
						print("yes");
						
						break;
						
					}
					else if(hits[i].collider.name == "cupboard-2")
					{
						print (hits[i].collider.transform.position.y);
						// Same placement as shelve, but with a 0.67 gap above the cupboard's
						// pivot.
						transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) +.67f,  -0.01f);
						
						print("yes");
						
						
						break;
						
					}
					
					else if(hits[i].collider.name == "table")
					{
						print (hits[i].collider.transform.position.y);
						// If the object already overlaps the table, it stays where it was dropped;
						// otherwise its bottom edge is placed on the table's pivot.
						if(!collidedWithTable)
						{
							transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
							
							print("yes");
							
							break;
						}
						break;
					}
					
					else if(hits[i].collider.name == "bathtubleft")
					{
						print (hits[i].collider.transform.position.y);
						// Both paths set sortingOrder 49 and place the object on the bathtub's
						// pivot, so the overlap flag does not change the result.
						if(!collidedWithBathTubLeft)
						{
							GetComponent<SpriteRenderer>().sortingOrder =49;
							transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
							print("yes");
							break;
						}
						
						GetComponent<SpriteRenderer>().sortingOrder =49;
						transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
						
						print("yes");
						break;

					}

					else if(hits[i].collider.name == "stool")
					{
						print (hits[i].collider.transform.position.y);
						// Follows the table rule: overlapping the stool leaves the position
						// unchanged.
						if(!collidedWithStool)
						{
							transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
							
							print("yes");
							break;
						}
						break;
					}
					
					else if(hits[i].collider.name == "layer1")
					{
						print (hits[i].collider.transform.position.y);
						transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
						
						print("yes");
						
						break;
						
					}
					
					else if(hits[i].collider.name == "layer2")
					{
						print (hits[i].collider.transform.position.y);
						// troly is sent to a fixed point instead of keeping its current x.
						if(gameObject.name != "troly")
						{
							transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
							
							print("yes");
							break;
						}
						else
						{
							transform.position = new Vector3 ( -1.33f, -1.66f ,  -0.01f);
							break;
						}
					}
					
					
					
					else if(hits[i].collider.name == "layer3")
					{
						print (hits[i].collider.transform.position.y);
						transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
						
						print("yes");
						
						break;
					}
					
					else if(hits[i].collider.name == "layer4")
					{
						print (hits[i].collider.transform.position.y);
						transform.position = new Vector3 ( transform.position.x, hits[i].collider.transform.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
						
						print("yes");
						
						break;
						
					}
					else if(hits[i].collider.name == "ground")
					{
						// If the object already overlaps ground, it returns to its last dragged
						// position. Otherwise it lands using the y of the ground's first child as
						// the surface.
						if (isInGround) {
							transform.position = new Vector3(lastPosAtG.x,lastPosAtG.y,-0.01f);
							break;
									}
						Transform child = hits[i].collider.transform.GetChild (0);
						print (hits[i].collider.transform.position.y);
						transform.position = new Vector3 ( transform.position.x, child.position.y + (GetComponent<SpriteRenderer>().bounds.size.y/2) ,  -0.01f);
						
						print("yes");
						break;
					}
				
				}
			}
		
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{		
		// Names are matched exactly against the other GameObject's name, so renaming a scene
		// object disconnects these flags.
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
			       	collidedWithTable = true;
		}
		if(other.name == "bathtubleft")
		{		
			       	collidedWithBathTubLeft = true;
		}
		
		if(other.name == "stool")
		{		
			collidedWithStool = true;
		}
		
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		// isInGround is set here rather than in OnTriggerEnter2D, so it turns true on the first
		// physics step of the overlap.
		if (other.name == "ground") {
						Debug.Log ("---------------------");
						isInGround = true;
			}
		// Each physics step inside a blocking collider pins x to 3.4 for the cupboard, or the
		// whole position to (1.1, -1.79) for the table collider.
		if(inObjectCollider)
		{

			if(other.name == "cupboard-2-Collider")
			{
				
				
				transform.position = new Vector3 (3.4f, transform.position.y, transform.position.z); 
				
			}
			if(other.name == "tabl-collider")
			{
				
				
				
				transform.position = new Vector3 ( 1.1f,-1.79f, transform.position.z);
				
			}
		}
		
		// Setting the flags again on every step keeps them true for as long as the overlap lasts.
		if(other.name == "table")
		{		
			       	collidedWithTable = true;
		}
		if(other.name == "bathtubleft")
		{		
			       	collidedWithBathTubLeft = true;
		}
		
		if(other.name == "stool")
		{		
			collidedWithStool = true;
		}
		
		
	}
	
	/// <summary>
	/// Clearing the flags on exit makes a later drop use the normal raycast placement again.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{		
		if (other.name == "ground") {
			Debug.Log ("---------------------");
			isInGround = false;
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
			       	collidedWithTable = false;
		}
		if(other.name == "bathtubleft")
		{		
			       	collidedWithBathTubLeft = false;
		}
		if(other.name == "stool")
		{		
			collidedWithStool = false;
		}
		
	}
}
