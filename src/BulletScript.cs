using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bullet that waits 0.5 s after hitting an enemy before killing it, paying cash and counting the
/// kill once, and is then destroyed; hitting the hostage (Human or Girl) fails the level.
/// </summary>
public class BulletScript : MonoBehaviour {

	// Use this for initialization
	private Animator anim;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Unity runs OnTriggerEnter as a coroutine when it returns IEnumerator, so the waits below
	/// delay the effects without blocking the frame.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{

		if(col.gameObject.tag=="Enemy")
		{
			print ("Goli Lagi");
			yield return new  WaitForSeconds(0.5f);
			print (col.gameObject.name);
			// Destroy is deferred to the end of the frame, so the rest of this block still runs on
			// this bullet.
			Destroy (gameObject);
			gameObject.GetComponent<TrailRenderer>().enabled=false;
			print ("Enemy");
			// A second bullet on an enemy that is already dying pays and counts nothing.
			if (!col.gameObject.transform.GetComponent<Enemy>().enabled) yield break;
			col.gameObject.transform.GetComponent<Enemy>().enabled=false;
			// Application.loadedLevel is the build index of the scene, so these checks depend on
			// the order of scenes in the build settings.
			if (Application.loadedLevel==2)
			{
				col.gameObject.transform.GetComponent<Level2EnemyRuns>().enabled=false;
			}
			if (Application.loadedLevel==3)
			{
				col.gameObject.transform.GetComponent<Level2EnemyRuns>().enabled=false;
			}
			anim = col.gameObject.transform.GetComponent<Animator>();
			anim.Play("idleDie2");
			// The 8 s delay leaves the dying enemy visible while idleDie2 plays.
			Destroy (col.gameObject,8f);
			// Every kill pays 10 cash and counts toward the level's total.
			GameObject.Find("Canvas").GetComponent<EnemyCounter>().CashInc();
			GameObject.Find("Canvas").GetComponent<EnemyCounter>().EnemyKilled();
		}

		if(col.gameObject.tag=="Enemy2")
		{
			print ("Goli Lagi");
			yield return new  WaitForSeconds(0.5f);
			print (col.gameObject.name);
			Destroy (gameObject);
			gameObject.GetComponent<TrailRenderer>().enabled=false;
			print ("Enemy2");
			// Its Hero child is hidden once it dies, so a second bullet pays and counts nothing.
			if (!col.gameObject.transform.FindChild("Hero").gameObject.activeSelf) yield break;
			if (Application.loadedLevel==2)
			{
				col.gameObject.transform.GetComponent<Level2EnemyRuns>().enabled=false;
			}
			if (Application.loadedLevel==3)
			{
				col.gameObject.transform.GetComponent<Level2EnemyRuns>().enabled=false;
			}
			if (Application.loadedLevel==4)
			{
				col.gameObject.transform.GetComponent<Level4EnemyRuns>().enabled=false;
			}
			if (Application.loadedLevel==7)
			{
				Destroy(col.gameObject.transform.GetComponent<Cractor>());
				Destroy(col.gameObject.transform.GetComponent<Enemy>());
			}
			Destroy(col.gameObject.transform.GetComponent<Animator>());
			Destroy(col.gameObject.GetComponent<GunFires>());
			// Enemy2 dies by swapping its Hero child for its Ragdoll child instead of playing a
			// death animation.
			col.gameObject.transform.FindChild("Hero").gameObject.SetActive(false);
			col.gameObject.transform.FindChild("Ragdoll").gameObject.SetActive(true);
			GameObject.Find("Canvas").GetComponent<EnemyCounter>().CashInc();
			GameObject.Find("Canvas").GetComponent<EnemyCounter>().EnemyKilled();
			Destroy(col.gameObject,8f);
		}

		if (col.gameObject.tag=="Human")
		{
			// isDie is set on the object found by the Human tag, then the level fails 1 s later.
			GameObject.FindGameObjectWithTag("Human").GetComponent<Level5HumanScript>().isDie=true;
			yield return new  WaitForSeconds(1f);
			GameObject.Find("Canvas").GetComponent<GameStates>().LevelFail();
		}
		// Hitting the Girl stops her and fails the level 0.5 s later.
		if(col.gameObject.tag == "Girl")
		{
			col.gameObject.GetComponent<Level4GirlStarts>().isstop=true;
			yield return new WaitForSeconds(0.5f);

			GameObject.Find ("Canvas").GetComponent<GameStates>().LevelFail();
		}
	}
}
