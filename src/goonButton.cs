using UnityEngine;

[System.Serializable]
public class goonButton : MonoBehaviour {

	public goonButton () {
	}

	public virtual void OnMouseDown () {
		// The same name as the touch handler in mainMenuScript checks.
		if (name == "goOnGame") {
			Application.LoadLevel (1);
		}
		if (name == "backGame") {
			Application.LoadLevel (0);
		}
	}
	public virtual void Main () {
	}
}
