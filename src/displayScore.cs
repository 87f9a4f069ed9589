/*
 * Reads the last score from PlayerPrefs, saves it as bestScore when it beats the stored best, and
 * writes both values into text meshes.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class displayScore : MonoBehaviour {
public TextMesh presentScore;
public TextMesh bestScore;

	public virtual void Start () {
		int player_score;
		int best_score;
		// GetInt returns 0 for a missing key, so on a first run both values show as 0.
		player_score = PlayerPrefs.GetInt ("score");
		best_score = PlayerPrefs.GetInt ("bestScore");
		if (player_score > best_score) {
			best_score = player_score;
			PlayerPrefs.SetInt ("bestScore", best_score);
		}
		// The text and number are joined directly: a score of 120 shows as "Score :120".
		presentScore.text = RuntimeServices.op_Addition ("Score :", player_score);
		bestScore.text = RuntimeServices.op_Addition ("Best Score :", PlayerPrefs.GetInt ("bestScore"));
	}

	public virtual void Update () {
	}
	public virtual void Main () {
	}
}
