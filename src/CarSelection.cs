/*
 * Drives a four-option selection screen: Next and Previous step an index from 1 to 4, showing one
 * Gun object and its Spec panel at a time. They lock the Play button and show a price tag when the
 * stored "Cash" preference is below 300, 500 or 800 for options 2, 3 and 4. Each frame, Update
 * copies GameManager's sound setting onto the audio listener and redraws the cash count.
 * PlayNextBtn stores the chosen index in GameManager.Gun and loads the levels scene, while BackBtn
 * returns to the main menu and waits for an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
	/// <summary>
	/// Gun and Spec objects are numbered 1 to 4, and only the pair matching CarNum is active;
	/// option 1 has no price tag.
	/// </summary>
	public GameObject Gun1, Gun2, Gun3, Gun4, Previous, Next;
	public GameObject tag2, tag3, tag4, Spec1, Spec2, Spec3, Spec4;
	public Text CashCount;
	public GameObject Play;

	/// <summary>
	/// CarNum is the option on screen; every branch sets Count to the same value, and PlayNextBtn
	/// reads Count.
	/// </summary>
	int CarNum, Count;

	public bool isFirstTime;

	void Start () {
	
		// Time scale and volume are reset on entry, and the screen always opens on option 1 with
		// Previous hidden.
		Time.timeScale = 1f;

		Previous.SetActive (false);
		AudioListener.volume = 1f;
		CarNum = 1;
		Count = 1;

		Gun1.SetActive (true);
		tag2.SetActive (false);
		tag3.SetActive (false);
		tag4.SetActive (false);
	}
	

	void Update () {

		// Only the values 1 and 0 change the volume; any other value leaves the last level in
		// place.
		if (GameManager.Instance.Sounds == 1) {
			AudioListener.volume = 1f;
		}

		if (GameManager.Instance.Sounds == 0) {
			AudioListener.volume = 0f;
		}

		// GetInt returns 0 when no Cash key exists, for example right after R clears all
		// preferences.
		CashCount.text = PlayerPrefs.GetInt ("Cash").ToString ();

		// P adds 100 cash and R deletes every saved preference; the Play lock is not rechecked
		// until the player navigates again.
		if (Input.GetKeyDown (KeyCode.P)) {
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 100);
		}

		if (Input.GetKeyDown (KeyCode.R)) {
			PlayerPrefs.DeleteAll ();
		}
	}

	public void NextBtn(){
		GameObject.Find ("ButtonSound").GetComponent <AudioSource> ().Play ();

		// Next is hidden on option 4, so a normal click moves 1 to 2, 2 to 3 or 3 to 4, and one
		// branch below runs.
		if (CarNum <= 4) {
			CarNum++;

			if (CarNum==1) {
				Gun1.SetActive (true);
				Gun2.SetActive (false);
				Gun3.SetActive (false);
				Gun4.SetActive (false);

				Spec1.SetActive (true);
				Spec2.SetActive (false);
				Spec3.SetActive (false);
				Spec4.SetActive (false);

				Play.GetComponent<Button>().interactable = true;
				tag2.SetActive (false);
				tag3.SetActive (false);
				tag4.SetActive (false);
				Previous.SetActive (false);
				Next.SetActive (true);

				Count = 1;
			}
			
			 
			if (CarNum == 2) {
				Gun1.SetActive (false);
				Gun2.SetActive (true);
				Gun3.SetActive (false);
				Gun4.SetActive (false);

				Spec1.SetActive (false);
				Spec2.SetActive (true);
				Spec3.SetActive (false);
				Spec4.SetActive (false);

				// Example: with 299 cash, option 2 shows tag2 and disables Play; with 300, Play is
				// enabled and no tag shows.
				if (PlayerPrefs.GetInt ("Cash") < 300) {
					Play.GetComponent<Button>().interactable = false;
					tag2.SetActive(true);
					tag3.SetActive (false);
					tag4.SetActive (false);
				} else {
					Play.GetComponent<Button>().interactable = true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
					
				}
				
				Previous.SetActive (true);
				Next.SetActive (true);
				
				Count = 2;
			}

			if (CarNum == 3) {
				Gun1.SetActive (false);
				Gun2.SetActive (false);
				Gun3.SetActive (true);
				Gun4.SetActive (false);

				Spec1.SetActive (false);
				Spec2.SetActive (false);
				Spec3.SetActive (true);
				Spec4.SetActive (false);

				if (PlayerPrefs.GetInt ("Cash") < 500) {
					Play.GetComponent<Button>().interactable = false;
					tag2.SetActive(false);
					tag3.SetActive (true);
					tag4.SetActive (false);
				} else {
					Play.GetComponent<Button>().interactable = true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
					
				}
			

				Previous.SetActive (true);
				Next.SetActive (true);
				
				Count = 3;
			}

			
			
			if (CarNum == 4) {
				Gun1.SetActive (false);
				Gun2.SetActive (false);
				Gun3.SetActive (false);
				Gun4.SetActive (true);

				Spec1.SetActive (false);
				Spec2.SetActive (false);
				Spec3.SetActive (false);
				Spec4.SetActive (true);

				// Option 4 is the last one, so Next is hidden below and CarNum cannot pass 4
				// through the buttons.
				if (PlayerPrefs.GetInt ("Cash") < 800) {
					Play.GetComponent<Button>().interactable = false;
					tag2.SetActive(false);
					tag3.SetActive (false);
					tag4.SetActive (true);
				} else {
					Play.GetComponent<Button>().interactable = true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
					
				}
			

				Previous.SetActive (true);
				Next.SetActive (false);
				
				Count = 4;
			}
		}
	}

	public void PreviousBtn(){
		GameObject.Find ("ButtonSound").GetComponent <AudioSource> ().Play ();

		// Previous is hidden on option 1, so a click moves down one step into the 1, 2 or 3
		// branch, each repeating NextBtn's layout and price rules.
		if (CarNum <= 4) {
			CarNum--;
			
			if (CarNum==1) {
				Gun1.SetActive (true);
				Gun2.SetActive (false);
				Gun3.SetActive (false);
				Gun4.SetActive (false);

				Spec1.SetActive (true);
				Spec2.SetActive (false);
				Spec3.SetActive (false);
				Spec4.SetActive (false);
				
				tag2.SetActive (false);
				tag3.SetActive (false);
				tag4.SetActive (false);

				Play.GetComponent<Button>().interactable = true;
				Previous.SetActive (false);
				Next.SetActive (true);
				
				Count = 1;
			}
			
			
			if (CarNum == 2) {
				Gun1.SetActive (false);
				Gun2.SetActive (true);
				Gun3.SetActive (false);
				Gun4.SetActive (false);

				Spec1.SetActive (false);
				Spec2.SetActive (true);
				Spec3.SetActive (false);
				Spec4.SetActive (false);

				if (PlayerPrefs.GetInt ("Cash") < 300) {
					Play.GetComponent<Button>().interactable = false;
					tag2.SetActive(true);
					tag3.SetActive (false);
					tag4.SetActive (false);
				} else {
					Play.GetComponent<Button>().interactable = true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
					
				}
				
				Previous.SetActive (true);
				Next.SetActive (true);
				
				Count = 2;
			}
			
			if (CarNum == 3) {
				Gun1.SetActive (false);
				Gun2.SetActive (false);
				Gun3.SetActive (true);
				Gun4.SetActive (false);

				Spec1.SetActive (false);
				Spec2.SetActive (false);
				Spec3.SetActive (true);
				Spec4.SetActive (false);
			

				if (PlayerPrefs.GetInt ("Cash") < 500) {
					Play.GetComponent<Button>().interactable = false;
					tag2.SetActive(false);
					tag3.SetActive (true);
					tag4.SetActive (false);
				} else {
					Play.GetComponent<Button>().interactable = true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
					
				}
			
				Previous.SetActive (true);
				Next.SetActive (true);
				
				Count = 3;
			}
			
			
			
			if (CarNum == 4) {
				Gun1.SetActive (false);
				Gun2.SetActive (false);
				Gun3.SetActive (false);
				Gun4.SetActive (true);

				Spec1.SetActive (false);
				Spec2.SetActive (false);
				Spec3.SetActive (false);
				Spec4.SetActive (true);
			
				if (PlayerPrefs.GetInt ("Cash") < 800) {
					Play.GetComponent<Button>().interactable = false;
					tag2.SetActive(false);
					tag3.SetActive (false);
					tag4.SetActive (true);
				} else {
					Play.GetComponent<Button>().interactable = true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
					
				}
			
				
				Previous.SetActive (true);
				Next.SetActive (false);
				
				Count = 4;
			}
		}
	}


	public void PlayNextBtn(){
		GameObject.Find ("ButtonSound").GetComponent <AudioSource> ().Play ();

		// Count decides the value stored in GameManager.Gun; a Count outside 1 to 4 loads nothing.
		if(Count == 1){
			GameManager.Instance.Gun = 1;
			print ("Gun1");
			Application.LoadLevel ("LevelsScene");
		}

		if (Count == 2) {
			GameManager.Instance.Gun = 2;
			print ("Gun2");
			Application.LoadLevel ("LevelsScene");
		}

		if (Count == 3) {
			GameManager.Instance.Gun = 3;
			print ("Gun3");
			Application.LoadLevel ("LevelsScene");
		}

		if (Count == 4) {
			GameManager.Instance.Gun = 4;
			print ("Gun4");
			Application.LoadLevel ("LevelsScene");
		}
	}


	public void BackBtn(){
		GameObject.Find ("ButtonSound").GetComponent <AudioSource> ().Play ();

		Application.LoadLevel ("MainMenu");
		StartCoroutine (ShowAd ());
	}

	IEnumerator ShowAd(){
		
		// Polls once per frame until the ad service reports ready, then shows one ad.
		while(!UnityEngine.Advertisements.Advertisement.IsReady())
		{
			yield return null;
		}
		UnityEngine.Advertisements.Advertisement.Show ();
	}
}
