/*
 * Handles menu touches by casting a ray from cam at the point where each touch ends, then acting
 * on the name of the object it hits. While displayLoading is set, OnGUI draws helpTexture over the
 * whole screen and loads the GamePlay scene.
 */
using UnityEngine;

[System.Serializable]
public class mainMenuScript : MonoBehaviour {
public Camera cam;
public Texture2D helpTexture;
public bool displayLoading;

	public mainMenuScript () {
		// Because this starts as true, the very first OnGUI call already draws the help image and
		// loads GamePlay.
		displayLoading = true;
	}

	public virtual void Update () {
		RaycastHit hitInfo;
		hitInfo = new RaycastHit ();
		for (int touch = 0; touch < Input.touchCount; touch++) {
			Vector2 touchPos = Input.GetTouch (touch).position;

			if (Input.GetTouch (touch).phase == TouchPhase.Ended) {
				Ray ray = cam.ScreenPointToRay (new Vector3 (touchPos.x, touchPos.y, 0));
				// A touch that hits no collider is skipped; a touch that hits one is checked
				// against every name below.
				if (!Physics.Raycast (ray, out hitInfo)) continue;
				if (hitInfo.transform.name == "playGame") {
					displayLoading = true;
				}
				if (hitInfo.transform.name == "Exit") {
					Application.Quit ();
				}
				if (hitInfo.transform.name == "More") {
					// Opens an external store page in the browser.
					Application.OpenURL("https://play.google.com/store/apps/developer?id=lansato");
				}
				if (hitInfo.transform.name == "goOnGame") {
					Application.LoadLevel ("GamePlay");
				}
				if (hitInfo.transform.name == "backGame") {
					Application.LoadLevel (0);
				}

			}
		}

	}

	public virtual void OnGUI () {
		if (displayLoading) {
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), helpTexture);
			Application.LoadLevel("GamePlay");

		}
	}
	public virtual void Main () {
	}
}
