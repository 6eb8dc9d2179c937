using UnityEngine;

/// <summary>
/// Shows the end-of-level panels. Time is left running, since the next scene's loading wait uses
/// scaled time.
/// </summary>
public class GameStates : MonoBehaviour {

	public GameObject LevelCompletePanel;
	public GameObject LevelFailPanel;

	public void LevelComplete () {
		LevelCompletePanel.SetActive(true);
	}

	public void LevelFail () {
		LevelFailPanel.SetActive(true);
	}
}
