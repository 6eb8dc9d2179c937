using UnityEngine;

/// <summary>
/// While on, fires the enemy bullet prefab from firepoint every interval frames.
/// </summary>
public class GunFires : MonoBehaviour {

	public GameObject bullet;
	public Transform firepoint;
	public int interval = 60;
	private int firestay;

	void Update () {
		if (firestay == 0)
		{
			Instantiate(bullet, firepoint.position, firepoint.rotation);
		}
		firestay++;
		if (firestay == interval)
		{
			firestay = 0;
		}
	}
}
