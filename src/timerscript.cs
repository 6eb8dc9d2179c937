using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time down in scaled time while on; the level fails when it runs out.
/// </summary>
public class timerscript : MonoBehaviour {

	public float time = 60;
	public Text TimerText;

	void Update () {
		time -= Time.deltaTime;
		if (time <= 0)
		{
			time = 0;
			enabled = false;
			GetComponent<GameStates>().LevelFail();
		}
		TimerText.text = ((int)time).ToString();
	}
}
