/*
 * Moves a bee along its local x at flyingSpeed while its height bobs on a sine wave, animates it
 * by stepping through a sprite strip, and destroys it past x = -2. When a greenBall or
 * greenBallSpecial trigger touches it, the bee is destroyed, an explosion is spawned and 10 or 30
 * is added to the static score.Score.
 */
using UnityEngine;

[System.Serializable]
public class beeEnemy : MonoBehaviour {
public int uvAnimationTileX;
public int uvAnimationTileY;
public float framesPerSecond;
private float randomHeight;
public float flyingSpeed;
public float varies;
public GameObject explosion;
public Texture[] beeTexturesPack;

	public beeEnemy () {
		uvAnimationTileX = 24;
		uvAnimationTileY = 1;
		framesPerSecond = 10f;
	}

	public virtual void Start () {
		// This offset is fixed for each bee and lifts its bob band: with the 1.5 base and a sine
		// of ±1, y stays between about 0.5 and 3.5.
		randomHeight = Random.Range (0.0f, 1f);
		renderer.material.mainTexture = beeTexturesPack[Random.Range (0, beeTexturesPack.Length)];
		// Once a texture is assigned, every slot in this component's array is set to null.
		for (int i = 0; i <= beeTexturesPack.Length - 1; i++) beeTexturesPack[i] = null;
	}

	public virtual void Update () {
		transform.Translate (flyingSpeed * Time.deltaTime, 0, 0);
		Vector3 position = transform.position;
		// varies stretches the wave: with varies = 2, one full bob takes 2π·2 ≈ 12.6 seconds. The
		// small random term shifts the phase a little every frame.
		position.y = randomHeight + 1.5f+Mathf.Sin (Time.timeSinceLevelLoad / varies + Random.Range (-0.001f, 0.003f));
		transform.position = position;
		if (!(transform.position.x >= -2)) {
			Destroy (gameObject);
		}
		int index;
		// The frame comes from global time: at 10 fps with 24×1 tiles, a time of 3.05 s gives 30,
		// which wraps to 30 % 24 = 6.
		index = (int)(Time.time * framesPerSecond);
		index = index % (uvAnimationTileX * uvAnimationTileY);
		var size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		var uIndex = index % uvAnimationTileX;
		var vIndex = index / uvAnimationTileX;
		// For frame 6, u = 6 × 1/24 = 0.25. Rows count down from the top, so the single row sits
		// at v = 1 − 1 = 0.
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
		// A greenBallSpecial is left alive, so it can go on to hit more enemies.
		if (incoming.gameObject.tag == "greenBallSpecial") {
			Destroy (gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
			score.Score += 30;
		}
	}
	public virtual void Main () {
	}
}
