/*
 * Moves an enemy projectile each frame toward the object tagged BulletPoint; on collision it
 * either fails the level when it hits the girl or lowers the player's health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBulletMoves : MonoBehaviour {
	
	public Transform Player;
	private GameObject Hero;
	// Use this for initialization
	void Start () {
		// Only the first Enemy2-tagged object found is kept, and its GunFires is switched off when
		// the girl is hit.
		Hero=GameObject.FindGameObjectWithTag("Enemy2");
		Player = GameObject.FindWithTag("BulletPoint").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		gameObject.transform.LookAt(Player);
		// MoveTowards caps each step at Time.deltaTime*60 and never passes the target, so the
		// bullet covers 60 units per second, for example 2 units per frame at 30 fps.
		gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Player.position, Time.deltaTime*60.0f );
	}
	IEnumerator OnCollisionEnter(Collision col)
	{
		// The girl's movement, controller and collider are shut off after a 0.1 s scaled-time
		// wait, before LevelFail.
		if(col.collider.tag=="Girl")
		{
			print ("GirlHitted");
			yield return new WaitForSeconds(0.1f);
			col.collider.GetComponent<Level4GirlStarts>().isstart=false;
			col.collider.GetComponent<Level4GirlStarts>().isstop=true;
			Hero.GetComponent<GunFires>().enabled=false;
			col.collider.GetComponent<CharacterController>().enabled=false;
			col.collider.GetComponent<BoxCollider>().enabled=false;
			GameObject.Find ("Canvas").GetComponent<GameStates>().LevelFail();
		}
		if(col.collider.tag=="Player")
		{
			print ("Player Hits");
			yield return new WaitForSeconds(0.01f);
			GameObject.Find ("Canvas").GetComponent<PlayerHealth>().hlthdec();
		}
	}
}
