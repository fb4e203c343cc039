using UnityEngine;

/// <summary>
/// A soldier (tag enemy_soldier): the air strike kills it, and the kill counts.
/// </summary>
public class enemy_soldier : MonoBehaviour {

	void die_with_air_strike () {
		GameManager.total_enemies_killed++;
		Destroy (gameObject);
	}
}
