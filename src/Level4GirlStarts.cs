using UnityEngine;

/// <summary>
/// The level 4 hostage walks forward while isstart is set and isstop is not.
/// </summary>
public class Level4GirlStarts : MonoBehaviour {

	public bool isstart;
	public bool isstop;
	public float speed = 1;
	CharacterController controller;

	void Start () {
		controller = GetComponent<CharacterController>();
	}

	void Update () {
		if (isstart && !isstop)
		{
			controller.Move(transform.TransformDirection(Vector3.forward * speed * Time.deltaTime));
		}
	}
}
