/*
 * Keeps the cash and kill counts, writes them and the total to their labels every frame, and once
 * kills reach the total it stops the timer and completes the level four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCounter : MonoBehaviour {

	public int TotalEnemies;
	public int EnemiesKilled;
	public Text TotalText;
	public Text KilledText;
	public Text CashText;
	public int Cash;
	private bool completed;

	// Use this for initialization
	void Start () {
		Cash=0;
	}

	// Update is called once per frame
	void Update () 
	{
		CashText.text=Cash.ToString();
		TotalText.text=TotalEnemies.ToString();
		KilledText.text=EnemiesKilled.ToString();
		// The completed flag starts the win path only once, and a TotalEnemies of 0 completes on
		// the first frame.
		if(EnemiesKilled>=TotalEnemies && !completed)
		{
			completed=true;
			print ("Succeed");
			StartCoroutine(wait ());
		}
	}
	public void EnemyKilled()
	{
		EnemiesKilled+=1;
	}
	IEnumerator wait()
	{
		GameObject.Find ("Canvas").GetComponent<timerscript>().enabled=false;
		yield return new WaitForSeconds(4.0f); 
		GameObject.Find ("Canvas").GetComponent<GameStates>().LevelComplete();
	}

	public void CashInc()
	{
		// Adds 10 both to this session's count and to the stored Cash preference, which GetInt
		// reads as 0 when it has not been set.
		Cash+=10;
		PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+10);
	}
}
