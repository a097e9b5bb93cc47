using UnityEngine;

// Bobs the arrow to the left and back in a loop.
public class LeftArrowEffect : MonoBehaviour {

	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("x", -0.3f, "time", 0.5f, "looptype", "pingPong"));
	}
}
