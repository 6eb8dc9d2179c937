using UnityEngine;

/// <summary>
/// Runs the enemy forward along its heading while on; OKBtn switches it on in level 4.
/// </summary>
public class Level4EnemyRuns : MonoBehaviour {

	public float speed = 3;
	CharacterController controller;

	void Start () {
		controller = GetComponent<CharacterController>();
	}

	void Update () {
		controller.Move(transform.TransformDirection(Vector3.forward * speed * Time.deltaTime));
	}
}
