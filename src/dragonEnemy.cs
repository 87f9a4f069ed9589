/*
 * Moves an enemy along its local x at runSpeed, swaps in the enemyTex frames as an animation, and
 * destroys it past x = -2. A collision with a green ball also destroys it, spawns an explosion and
 * adds to the score.
 */
using UnityEngine;

[System.Serializable]
public class dragonEnemy : MonoBehaviour {
public Texture[] enemyTex;
public float animationSpeed;
public int runSize;
private float frame;
public float runSpeed;
public GameObject explosion;
public float varies;

	public virtual void Update () {
		playAnimation ();
		transform.Translate (runSpeed * Time.deltaTime, 0, 0);
		if (!(transform.position.x >= -2)) {
			Destroy (gameObject);
		}
	}

	public virtual void playAnimation () {
		// frame is a float that is rounded to pick a texture. With runSize 3, the values used run
		// from 0 to 3 before frame wraps to 0, so enemyTex needs at least runSize + 1 entries.
		renderer.material.mainTexture = enemyTex[Mathf.RoundToInt (frame)];
		frame += animationSpeed * Time.deltaTime;
		if (!(frame <= runSize)) frame = 0;
	}

	/// <summary>
	/// Unlike the bee and the fireball, this reacts to physical collisions rather than triggers.
	/// </summary>
	public virtual void OnCollisionEnter (Collision incoming) {
		if (incoming.gameObject.tag == "greenBall") {
			Destroy (gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (incoming.gameObject);
			score.Score += 10;
		}
		if (incoming.gameObject.tag == "greenBallSpecial") {
			Destroy (gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
			score.Score += 30;
		}
	}
	public virtual void Main () {
	}
}
