/*
 * Drag-and-return handling for garden items such as "tool", "seed-bag" and "water-pot". A press
 * sets the StaticVariables flag for the matching name, hides the shared "Arrow" and raises the
 * sprite to sorting order 120. The object then follows the cursor with no limits. On release it
 * gets its original order and position back, and the arrow is shown again one unit above it.
 * downArrow moves that arrow and gives it a fresh DownArrowEffect.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider2D))]
public class dragPlanting : MonoBehaviour
{
	/// <summary>
	/// Set in every Start, so with several instances it refers to the one that started last.
	/// </summary>
	public static dragPlanting obj;

	public event System.Action ActionDownEvent;

	public event System.Action ActionMoveEvent;

	public event System.Action ActionUpEvent;

	public void Start()
    {
        obj = this;

        PositionForArrow = GetComponentInChildren<Transform>();
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
		MousePosition = transform.position; // initial position
		// Places the arrow one world unit above the object.
		downArrow(PositionForArrow.transform.position.x, PositionForArrow.transform.position.y + 1);
	}                                    

	private void OnMouseDown()
	{
		// These flags are only set here, never cleared.
		if (this.gameObject.name == "tool")
		{
			StaticVariables.isDragTrue = true;
		}
		if (this.gameObject.name == "seed-bag")
		{
			StaticVariables.isDragTrueSeedBag = true;
		}
        if (this.gameObject.name == "water-pot")
        {
            StaticVariables.isDragWatering = true;
        }
        // Alpha 0 hides the arrow during the drag; downArrow makes it visible again.
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// 120 puts the dragged item above the scene sprites; Sort keeps the value restored on
		// release.
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 120;
		if (this.ActionDownEvent != null)
		{
			this.ActionDownEvent();
		}
	}

	private void OnMouseDrag()
	{
		Vector3 newVector = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 targetPosition = (Camera.main.ScreenToWorldPoint(newVector) + offset);

        // Unlike Drag, the position is not clamped.
        gameObject.transform.position = new Vector3(targetPosition.x, targetPosition.y, 0);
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
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
        // Every release returns the item to its start; gardenCollisionController removes this
        // component when the item reaches a valid target, so that item stops being draggable.
        gameObject.transform.position = MousePosition;
        
		downArrow(PositionForArrow.transform.position.x, PositionForArrow.transform.position.y + 1);
	}
	public void downArrow(float pX,float pY)
    {
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        // Stops any running iTween on the arrow and removes existing arrow effects so only the
        // newly added DownArrowEffect animates it; each GameObject.Find searches the scene again,
        // and a missing "Arrow" throws.
        iTween.Stop(GameObject.Find("Arrow"));
		if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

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
    private Vector3 offset;

    #endregion

}
