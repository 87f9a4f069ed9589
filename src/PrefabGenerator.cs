/*
 * Spawns a copy of prefab1 at this object's position and rotation every instantiateSpeed seconds,
 * beginning after startDelay seconds; Start schedules newOne by its string name.
 */
using UnityEngine;

[System.Serializable]
public class PrefabGenerator : MonoBehaviour {
public GameObject prefab1;
public float instantiateSpeed;
public float startDelay;

	public PrefabGenerator () {
		instantiateSpeed = 1;
		startDelay = 3;
	}

	public virtual void Start () {
		InvokeRepeating ("newOne", startDelay, instantiateSpeed);
	}

	public virtual void newOne () {
		Instantiate (prefab1, transform.position, transform.rotation);
	}
	public virtual void Main () {
	}
}
