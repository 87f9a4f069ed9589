/*
 * Spawns prefab1 at this object's position and rotation every instantiateSpeed seconds, after a
 * wait of startDelay seconds.
 */
using UnityEngine;

[System.Serializable]
public class enemyGenerator : MonoBehaviour {
public GameObject prefab1;
public float instantiateSpeed;
public float startDelay;
public float destroyAfter;

	public enemyGenerator () {
		instantiateSpeed = 1;
		startDelay = 3;
		destroyAfter = 10;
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
