/*
 * Slides this object left at speed units per second along its local x axis, and destroys it once
 * its world x drops below -7.3.
 */
using UnityEngine;

[System.Serializable]
public class moveObject : MonoBehaviour {
public float speed;

	public moveObject () {
		speed = 0.5f;
	}

	public virtual void Update () {
		transform.Translate (new Vector3 (-Time.deltaTime * speed, 0, 0));
		if (!(transform.position.x >= -7.3f)) {
			Destroy (gameObject);
		}
	}
	public virtual void Main () {
	}
}
