/*
 * Boss enemy. Start sets the shared static health to 32 and fires a fireball every 2 seconds. Each
 * greenBall hit costs 1 health and each greenBallSpecial hit costs 2, and both add to score.Score.
 * Update plays the same 24-tile sprite strip as the bee and destroys the boss with an explosion
 * once health is used up. bossBeehealthDisplay reads this same health to draw its bar.
 */
using UnityEngine;

[System.Serializable]
public class bossBee : MonoBehaviour {
public int uvAnimationTileX;
public int uvAnimationTileY;
public float framesPerSecond;
private float randomHeight;
public float varies;
public GameObject fireball;
public GameObject explosion;
public Texture[] beeTexturesPack;
[System.NonSerialized]
public static float health;

	public bossBee () {
		uvAnimationTileX = 24;
		uvAnimationTileY = 1;
		framesPerSecond = 10f;
	}

	public virtual void Start () {
		health = 32;
		// The first shot comes 1 second after Start, then one every 2 seconds.
		InvokeRepeating ("shootFireball", 1, 2);
		randomHeight = Random.Range (0.0f, 1f);
		renderer.material.mainTexture = beeTexturesPack[Random.Range (0, beeTexturesPack.Length)];
		for (int i = 0; i <= beeTexturesPack.Length - 1; i++) beeTexturesPack[i] = null;
	}

	public virtual void shootFireball () {
		// The spawn x is fixed at 7.06 whatever the boss's position; y is random between 1.18 and
		// 2.28, and z is 0.
		var enemyPos = new Vector3 (7.06f, Random.Range (1.18f, 2.28f));
		Instantiate (this.fireball, enemyPos, Quaternion.identity);
	}

	public virtual void Update () {
		// This check runs every frame and uses "not above 0", so a special hit that takes health
		// from 1 to -1 also ends the boss.
		if (!(health > 0)) {
			Destroy (gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
		}
		int index;
		index = (int)(Time.time * framesPerSecond);
		index = index % (uvAnimationTileX * uvAnimationTileY);
		var size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		var uIndex = index % uvAnimationTileX;
		var vIndex = index / uvAnimationTileX;
		var offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}

	public virtual void OnTriggerEnter (Collider incoming) {
		if (incoming.gameObject.tag == "greenBall") {
			Instantiate (explosion, transform.position, Quaternion.identity);
			Destroy (incoming.gameObject);
			score.Score += 10;
			health -= 1;
			// Lerp clamps t to 0..1, so once Time.time passes 1, this sets the material to plain
			// white.
			renderer.material.color = Color.Lerp (Color.red, Color.white, Time.time);
		}
		if (incoming.gameObject.tag == "greenBallSpecial") {
			Instantiate (explosion, transform.position, Quaternion.identity);
			Destroy (incoming.gameObject);
			score.Score += 30;
			health -= 2;
		}
	}
	public virtual void Main () {
	}
}
