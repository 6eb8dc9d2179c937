/*
 * Runs the in-level UI: a five-second loading screen, then a frozen intro popup whose OK button
 * starts the level's enemies and timer. Pause and resume change the time scale, audio and panel,
 * while Next and Replay step through a shared ad rotation before loading a scene. The sound choice
 * is stored in GameManager and applied to the listener every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class GamePlayButtons : MonoBehaviour {

	// Use this for initialization
	public static int Counter;
	private Transform Player;
	public GameObject PausePanel;
	public GameObject PopUp;
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject SoundsPanel;
	public GameObject Loading;
	void Awake () 
	{
	}

	void Start () 
	{
		StartCoroutine (waitforstart ());
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameManager.Instance.Sounds==1)
		{
			AudioListener.volume=1;
		}
		// Sounds values other than 0 and 1 leave the volume as it is.
		if(GameManager.Instance.Sounds==0)
		{
			AudioListener.volume=0;
		}
	}
	public void PauseBtn()
	{
		// The wait runs in scaled time, so the button sound starts before the panel opens and
		// timeScale drops to 0.
		StartCoroutine(waitpause ());
	}
	public void ResumeBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		AudioListener.volume=1;
		PausePanel.SetActive(false);
	}
	public void NextBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource>().Play();
		// At 0 a Unity ad is shown through ShowAd if one is ready, or an Admob interstitial if
		// not; at 1 Admob is shown; at 2 Chartboost is shown and the counter goes back to 0, so
		// three presses show one of each.
		if (Counter==0)
		{
			if(Advertisement.IsReady())
			{
				StartCoroutine(ShowAd());
			}
			else
			{
				GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
			}
			Counter+=1;
		}
		else if (Counter==1)
		{
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
			Counter+=1;
		}
		else if (Counter==2)
		{
			Chartboost.showInterstitial(CBLocation.locationFromName("LevelsScene"));
			Counter=0;
		}
		Application.LoadLevel("LevelsScene");
	}
	public void ReplayBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource>().Play();
		if (Counter==0)
		{
			if(Advertisement.IsReady())
			{
				StartCoroutine(ShowAd());
			}
			else
			{
				GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
			}
			Counter+=1;
		}
		else if (Counter==1)
		{
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
			Counter+=1;
		}
		else if (Counter==2)
		{
			Chartboost.showInterstitial(CBLocation.locationFromName("LevelsScene"));
			Counter=0;
		}
		// Uses the same rotation as NextBtn with the shared Counter, then reloads the current
		// build index.
		Application.LoadLevel(Application.loadedLevel);
	}
	public void MainMenuBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
		StartCoroutine (ShowAd ());
	}

	IEnumerator waitpause()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.2f);
		AudioListener.volume=0;
		PausePanel.SetActive(true);
		Time.timeScale = 0;

	}

	public void OKBtn()
	{
		AudioListener.volume=1;
		Time.timeScale = 1;
		PopUp.SetActive(false);
		// Enemy behaviours stay disabled until the popup is closed; which ones are enabled depends
		// on the build index, and other levels only restart the timer.
		if (Application.loadedLevel==8)
		{
			Enemy1.GetComponent<GunFires>().enabled=true;
			Enemy2.GetComponent<GunFires>().enabled=true;
			Enemy3.GetComponent<GunFires>().enabled=true;
			Enemy4.GetComponent<GunFires>().enabled=true;
		}
		if(Application.loadedLevel==2)
		{
			Enemy1.GetComponent<Level2EnemyRuns>().enabled=true;
			Enemy2.GetComponent<Level2EnemyRuns>().enabled=true;
		}
		if(Application.loadedLevel==3)
		{
			Enemy1.GetComponent<Level2EnemyRuns>().enabled=true;
		}
		if(Application.loadedLevel==4)
		{
			Enemy1.GetComponent<Level4EnemyRuns>().enabled=true;
		}
		GameObject.Find ("Canvas").GetComponent<timerscript>().enabled=true;
	}

	public void SoundsBtn()
	{
		SoundsPanel.SetActive(true);
	}

	/// <summary>
	/// This only stores the choice, and Update applies it to AudioListener on the next frame.
	/// </summary>
	public void SoundsOnBtn()
	{
		GameManager.Instance.Sounds=1;
		SoundsPanel.SetActive(false);
	}
	public void SoundsOffBtn()
	{
		GameManager.Instance.Sounds=0;
		SoundsPanel.SetActive(false);
	}

	/// <summary>
	/// Checks once per frame until an ad is ready and then shows it; a yield of null resumes even
	/// while timeScale is 0.
	/// </summary>
	private IEnumerator ShowAd ()
	{

		while(!Advertisement.IsReady())
		{
			
			yield return null;
			
		}
		
		Advertisement.Show();
		
	}



	IEnumerator waitforstart()
	{
		// The timer and sound stay off until OKBtn restores them. WaitForSeconds uses scaled time,
		// so time is frozen only after the wait, as in waitpause.
		GameObject.Find ("Canvas").GetComponent<timerscript>().enabled=false;
		AudioListener.volume=0;
		Loading.SetActive (true);
		yield return new WaitForSeconds(5.0f); 
		Time.timeScale = 0;
		Loading.SetActive (false);
		PopUp.SetActive (true);
	}
}
