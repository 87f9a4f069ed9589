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
		Vector3 position = transform.position;
		// The spawner itself is moved to the random height so the clone is created there, then put
		// back to 2.7.
		position.y = Random.Range (2.62f, 4.0f);
		transform.position = position;
		GameObject cloud = (GameObject)Instantiate (prefab1, transform.position, transform.rotation);
		
		position = transform.position;
		position.y = 2.7f;
		transform.position = position;
		
		Vector3 scale = cloud.transform.localScale;
		// Random.Range with int arguments excludes the max, so this yields 0 or 1, made -1 or 1: the
		// cloud is mirrored or kept.
		scale.x = cloud.transform.localScale.x * (Random.Range (0, 2) * 2 - 1);
		cloud.transform.localScale = scale;
		
		scale = cloud.transform.localScale;
		// Same int range as above: the height is flipped or kept.
		scale.y = cloud.transform.localScale.y * (Random.Range (0, 2) * 2 - 1);
		cloud.transform.localScale = scale;
	}
	public virtual void Main () {
	}
}
