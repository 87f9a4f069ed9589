/*
 * Sizes a frame GUITexture and a bar GUITexture from the screen width. Each frame, it hides both
 * while bossBee.health is 0 or less, and otherwise shows them with the bar width scaled to the
 * remaining health.
 */
using UnityEngine;

[System.Serializable]
public class bossBeehealthDisplay : MonoBehaviour {
public GUITexture healthbar;
public float width;

	public virtual void Start () {
		// This is integer division: a 1280-pixel screen gives width 256, so the frame becomes
		// 256/1.2 ≈ 213 by 25.6 pixels.
		width = Screen.width / 5;
		Rect inset = guiTexture.pixelInset;
		inset.width = width / 1.2f;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = width / 10;
		guiTexture.pixelInset = inset;
		Rect barInset = healthbar.pixelInset;
		barInset.width = width / 1.2f;
		healthbar.pixelInset = barInset;
		barInset = healthbar.pixelInset;
		barInset.height = width / 10.5f;
		healthbar.pixelInset = barInset;
		barInset = healthbar.pixelInset;
		barInset.x = width / 12;
		healthbar.pixelInset = barInset;
		// Zeroing health keeps the bar hidden until a bossBee's Start sets it to 32.
		bossBee.health = 0;
	}
	public virtual void Update () {
		if (!(bossBee.health > 0)) {
			Color color = guiTexture.color;
			color.a = 0;
			guiTexture.color = color;
			Color barColor = healthbar.color;
			barColor.a = 0;
			healthbar.color = barColor;
		} else {
			Color color = guiTexture.color;
			color.a = 1;
			guiTexture.color = color;
			Color barColor = healthbar.color;
			barColor.a = 1;
			healthbar.color = barColor;
			Rect barInset = healthbar.pixelInset;
			// At full health the bar is 32 × 256/40 = 204.8 pixels wide, and each point lost trims
			// 6.4 pixels.
			barInset.width = bossBee.health * (width / 40);
			healthbar.pixelInset = barInset;
		}
	}
	public virtual void Main () {
	}
}
