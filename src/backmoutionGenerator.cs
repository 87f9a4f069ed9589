/*
 * Spawns backprefab every instantiateSpeed seconds after startDelay, first moving this spawner to
 * a height of 1.9 so each copy appears at the same y.
 */
using UnityEngine;

[System.Serializable]
public class backmoutionGenerator : MonoBehaviour {
public GameObject backprefab;
public float instantiateSpeed;
public float startDelay;

	public backmoutionGenerator () {
		// With this default interval, a new piece appears about every 25 seconds.
		instantiateSpeed = 24.9f;
		startDelay = 3;
	}

	public virtual void Start () {
		InvokeRepeating ("newOne", startDelay, instantiateSpeed);
	}

	public virtual void newOne () {
		Vector3 position = transform.position;
		position.y = 1.9f;
		transform.position = position;
		Instantiate (backprefab, transform.position, transform.rotation);
		
		position = transform.position;
		position.y = 1.9f;
		transform.position = position;
	}
	public virtual void Main () {
	}
}
