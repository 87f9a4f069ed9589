/*
 * Stretches this GUITexture's pixel inset to the screen's width and height once, then removes only
 * this script, leaving the resized texture in place.
 */
using UnityEngine;

[System.Serializable]
public class strechGuiTextureTofullScreen : MonoBehaviour {

	public virtual void Start () {
		Rect inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.height;
		guiTexture.pixelInset = inset;
		Destroy (this);
	}
	public virtual void Main () {
	}
}
