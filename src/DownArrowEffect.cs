using UnityEngine;

// Bobs the arrow down and back in a loop; the controllers stop it with iTween.Stop before removing it.
public class DownArrowEffect : MonoBehaviour {

	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("y", -0.3f, "time", 0.5f, "looptype", "pingPong"));
	}
}
