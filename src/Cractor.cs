using UnityEngine;

/// <summary>
/// Enemy that every 100 frames either picks a new heading and walks forward along it, or stops and
/// fires projectiles at the player.
/// </summary>
public class Cractor : MonoBehaviour {
	
	
	
	public Transform firepoint;
	public Rigidbody projectile;
	private int firestay;
	CharacterController controller;
	Vector3[] steps = new Vector3[5];
	Vector3[] angles = new Vector3[5];
	Vector3 step;
	Vector3 heading;
	private Animator a;
	int i=30;
	private Animator anim;


	private bool isfire;

	public Transform player;

	public bool iswalk;
	public bool isstop;
	public float speed = 20;
	// Use this for initialization
	void Start ()
	{
		anim = transform.GetComponent<Animator>();
		controller = transform.GetComponent<CharacterController>();
		// Step offsets, indexed in parallel with the heading angles below.
		steps[0] = new Vector3(0.1f, 0, 0);
		steps[1] = new Vector3(0, 0, -0.1f);
		steps[2] = new Vector3(-0.1f, 0, 0.1f);
		steps[3] = new Vector3(0, 0, 0.1f);
		steps[4] = new Vector3(-0.1f, 0, 0);

		// Yaw angles in degrees, each chosen by one case of the switch.
		angles[0] = new Vector3(0, 0, 0);
		angles[1] = new Vector3(0, 90, 0);
		angles[2] = new Vector3(0, 180, 0);
		angles[3] = new Vector3(0, 270, 0);
		angles[4] = new Vector3(0, 315, 0);
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (iswalk)
		{
			anim.Play("IdleWalk");
		}
		if(isstop)
		{
			anim.Play("IdleStand");
		}
		// i starts at 30, so the first heading is picked after 70 frames and then every 100
		// frames.
		if(i==100)
		{
			i=0;
			// The int overload of Random.Range excludes the upper bound, so the result is 0 to 5 and
			// 5 takes the default branch.
			switch(Random.Range(0, 6))
			{
			case 0:
				step = steps[0];
				heading = angles[1];
				isfire = false;
				iswalk = true;
				isstop = false;
				break;
			case 1:
				step = steps[1];
				heading = angles[2];
				isfire = false;
				iswalk = true;
				isstop = false;
				break;
			case 2:
				step = steps[2];
				heading = angles[4];
				isfire = false;
				iswalk = true;
				isstop = false;
				break;
			case 3:
				step = steps[3];
				heading = angles[0];
				isfire = false;
				iswalk = true;
				isstop = false;
				break;
			case 4:
				step = steps[4];
				heading = angles[3];
				isfire = false;
				iswalk = true;
				isstop = false;
				break;
			default:
				isfire = true;
				iswalk = false;
				isstop = true;
				break;
			};
		}
		i++;
		if (!isfire)
		{
			
			// Move runs before the new angles are set, so on a turn frame it still follows the
			// previous heading, at 0.05 units per frame.
			controller.Move(transform.TransformDirection(Vector3.forward * 0.05f));
			transform.eulerAngles = heading;
		}
		else
		{	
			transform.LookAt(player);
			if(firestay==0)
			{
				var newProjectile = Instantiate(projectile, firepoint.position, firepoint.rotation) as Rigidbody;
				newProjectile.transform.LookAt(player);
				newProjectile.velocity = transform.TransformDirection(Vector3.forward * speed);
			}
			firestay++;
			if (firestay==50)
			{
				firestay=0;
			}
		}

	}

}
