/*
 * Every instantiateSpeed seconds after startDelay, picks one of five tile prefabs by weighted
 * chance and spawns it at this object's position. emptyCount tracks how many times tile5 has been
 * picked.
 */
using UnityEngine;

[System.Serializable]
public class groundTileGenerator : MonoBehaviour {
public GameObject tile1;
public GameObject tile2;
public GameObject tile3;
public GameObject tile4;
public GameObject tile5;
private GameObject generatedTile;
private int emptyCount;
public float instantiateSpeed;
public float startDelay;

	public groundTileGenerator () {
		instantiateSpeed = 1;
		startDelay = 3;
	}

	public virtual void Start () {
		InvokeRepeating ("newOne", startDelay, instantiateSpeed);
	}

	public virtual void newOne () {
		int pick;
		// The int overload excludes 11, giving 1..10, one case each.
		pick = Random.Range (1, 11);
		// The odds are tile1 4 in 10 (cases 1, 3, 5 and 7), tile2 3 in 10, and tile3, tile4 and
		// tile5 1 in 10 each.
		switch (pick) {
		case 1:
			generatedTile = tile1;
			break;
		case 2:
			generatedTile = tile2;
			break;
		case 3:
			generatedTile = tile1;
			break;
		case 4:
			generatedTile = tile2;
			break;
		case 5:
			generatedTile = tile1;
			break;
		case 6:
			generatedTile = tile2;
			break;
		case 7:
			generatedTile = tile1;
			break;
		case 8:
			generatedTile = tile3;
			break;
		case 9:
			generatedTile = tile4;
			break;
		case 10:
			generatedTile = tile5;
			emptyCount++;
			break;
		}
		// Other picks never reset emptyCount, so every second tile5 pick, adjacent or not, is
		// replaced by tile1 and the count starts again.
		if (emptyCount >= 2) {
			generatedTile = tile1;
			emptyCount = 0;
		}
		Instantiate (generatedTile, transform.position, transform.rotation);
	}
	public virtual void Main () {
	}
}
