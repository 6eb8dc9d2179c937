using UnityEngine;

/// <summary>
/// Runs the enemy forward along its heading while on; OKBtn switches it on in levels 2 and 3.
/// </summary>
public class Level2EnemyRuns : MonoBehaviour {

	public float speed = 3;
	CharacterController c;

	void Start () {
		c = GetComponent<CharacterController>();
	}

	void Update () {
		c.Move(transform.TransformDirection(Vector3.forward * speed * Time.deltaTime));
	}
}
