/*
 * Spawns the Environment prefab at this object's position and rotation during Awake.
 */
using UnityEngine;

public class EnvironmentInstantiate : MonoBehaviour {

	public GameObject Environment;
	// Use this for initialization
	void Awake () 
	{
		Instantiate (Environment,transform.position,transform.rotation);
	}
}
