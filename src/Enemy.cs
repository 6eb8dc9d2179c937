using UnityEngine;

/// <summary>
/// Marks a living enemy; BulletScript switches it off, or destroys it on level 7, when the enemy is shot.
/// </summary>
public class Enemy : MonoBehaviour {
}
