/*
 * When the clicked object is named playGame or More, loads a scene by its build index; when it is
 * named Exit, quits. Any other name does nothing.
 */
using UnityEngine;

[System.Serializable]
public class clickableButton : MonoBehaviour {

	public clickableButton () {
	}

	public virtual void OnMouseDown () {
		if (name == "playGame") {
			Application.LoadLevel (1);
		}
		if (name == "More") {
			Application.LoadLevel (3);
		}
		if (name == "Exit") {
			Application.Quit ();
		}
	}
	public virtual void Main () {
	}
}
