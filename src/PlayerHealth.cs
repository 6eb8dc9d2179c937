using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's health; each enemy bullet hit takes one, and the level fails at none.
/// </summary>
public class PlayerHealth : MonoBehaviour {

	public int health = 5;
	public Text HealthText;

	void Update () {
		HealthText.text = health.ToString();
	}

	public void hlthdec () {
		health--;
		if (health == 0)
		{
			GetComponent<GameStates>().LevelFail();
		}
	}
}
