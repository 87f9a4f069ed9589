using UnityEngine;

[System.Serializable]
public class CloudGenerator : MonoBehaviour {
public GameObject prefab1;
public float instantiateSpeed;
public float startDelay;

	public CloudGenerator () {
		instantiateSpeed = 1;
		startDelay = 3;
	}

	public virtual void Start () {
		// Spawns one cloud every instantiateSpeed seconds after a startDelay-second wait;
		// InvokeRepeating finds newOne by name, so renaming the method silently stops spawning.
		InvokeRepeating ("newOne", startDelay, instantiateSpeed);
	}

	public virtual void newOne () {
		float tile_high;
		tile_high = Random.Range (2.62f, 4.0f);
		GameObject gameObject2;
		
		Vector3 position = transform.position;
		// The spawner itself is moved to the random height so the clone is created there, then put
		// back to 2.7.
		position.y = tile_high;
		transform.position = position;
		gameObject2 = (GameObject)Instantiate (prefab1, transform.position, transform.rotation);
		
		position = transform.position;
		position.y = 2.7f;
		transform.position = position;
		
		Vector3 scale = gameObject2.transform.localScale;
		// Random.Range with int arguments excludes the max, so this yields 0 or 1, made -1 or 1: the
		// cloud is mirrored or kept.
		scale.x = gameObject2.transform.localScale.x * (Random.Range (0, 2) * 2 - 1);
		gameObject2.transform.localScale = scale;
		
		scale = gameObject2.transform.localScale;
		// Same int range as above: the height is flipped or kept.
		scale.y = gameObject2.transform.localScale.y * (Random.Range (0, 2) * 2 - 1);
		gameObject2.transform.localScale = scale;
	}
	public virtual void Main () {
	}
}
