/*
 * Moves along its local x at flyingSpeed, cycles through a three-tile horizontal sprite strip, and
 * removes itself past x = -2. When a greenBall or greenBallSpecial trigger touches it, it explodes
 * and adds 10 or 30 to score.Score.
 */
using UnityEngine;

[System.Serializable]
public class fireball : MonoBehaviour {
public int uvAnimationTileX;
public int uvAnimationTileY;
public float framesPerSecond;
private float randomHeight;
public float flyingSpeed;
public float varies;
public GameObject explosion;
public Texture[] beeTexturesPack;

	public fireball () {
		uvAnimationTileX = 3;
		uvAnimationTileY = 1;
		framesPerSecond = 10f;
	}

	public virtual void Start () {
	}

	public virtual void Update () {
		transform.Translate (flyingSpeed * Time.deltaTime, 0, 0);
		if (!(transform.position.x >= -2)) {
			Destroy (gameObject);
		}
		int index;
		index = (int)(Time.time * framesPerSecond);
		// With 3 tiles at 10 fps, the index steps 0, 1, 2 every 0.1 s and repeats every 0.3 s; a
		// time of 1.25 s gives 12 % 3 = 0.
		index = index % (uvAnimationTileX * uvAnimationTileY);
		var size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		var uIndex = index % uvAnimationTileX;
		var vIndex = index / uvAnimationTileX;
		// There is one row, so the v offset is 1 − 1 = 0 and the u offset is 0, 1/3 or 2/3.
		var offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}

	public virtual void OnTriggerEnter (Collider incoming) {
		if (incoming.gameObject.tag == "greenBall") {
			Destroy (gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (incoming.gameObject);
			score.Score += 10;
		}
		// The special ball is not destroyed here, so it keeps flying after the hit.
		if (incoming.gameObject.tag == "greenBallSpecial") {
			Destroy (gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
			score.Score += 30;
		}
	}
	public virtual void Main () {
	}
}
