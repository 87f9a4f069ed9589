using UnityEngine;

[System.Serializable]
public class goonButton : MonoBehaviour {

	public goonButton () {
	}

	public virtual void OnMouseDown () {
		// The name checked is "goOnGame", while the touch handler in mainMenuScript checks
		// "goonGame"; the case differs.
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
