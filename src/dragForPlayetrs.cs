/*
 * Makes an object draggable with the mouse inside a fixed box, x from -6.5 to 6.5 and y from -3.43
 * to 2.4, with z pinned at -0.01. OnMouseDown records the offset between the object and the cursor
 * so the object keeps its grab point, and OnMouseDrag applies that offset and raises the move
 * event. When the object is released, it restarts the firework particles at the object's own
 * position and plays sound 0 before raising the up event.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
public class dragForPlayetrs : MonoBehaviour
{
   

    public ParticleSystem particles;

    private Vector3 screenPoint;
    private Vector3 offset;



   
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void Start()
    {
        particles = GameObject.Find("Firework_Trails_Gravity").GetComponent<ParticleSystem>();
    }
    void OnMouseDown()
    {

        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));


        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }




    }

    void OnMouseDrag()
    {

        var curPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 targetPosition = Camera.main.ScreenToWorldPoint(curPos) + offset;

        float targetX=Mathf.Clamp(targetPosition.x,-6.5f,6.5f);

		float targetY = Mathf.Clamp(targetPosition.y, -3.43f, 2.4f);

        gameObject.transform.position = new Vector3(targetX,targetY, -0.01f);

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;


        particles.transform.position = gameObject.GetComponentInChildren<Transform>().position;

        particles.Stop();
        particles.Play();
        AudioScript.instance.playMusic(0);





        if (ActionUpEvent != null)
        {
            ActionUpEvent();

        }
    }

   

}
