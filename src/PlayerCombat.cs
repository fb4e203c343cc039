using UnityEngine;

/// <summary>
/// A component of the level's player; waving_anim.game_end switches it off when the level is won.
/// </summary>
public class PlayerCombat : MonoBehaviour {
}
