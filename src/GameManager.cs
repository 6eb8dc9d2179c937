/*
 * Holds game-wide settings and counters in one lazily created instance shared by all scenes;
 * GamePlayButtons reads and writes its Sounds value to mute or unmute the game.
 */
using UnityEngine;

public class GameManager
{
	/// <summary>
	/// Because this is a plain C# class and not a MonoBehaviour, the instance is not tied to any
	/// scene and keeps its values across scene loads.
	/// </summary>
	private static GameManager instance;
	public int Level = 1;
	public int LevelUnlock = 1;
	public string collisionObj = "random";
	public int currentLevel = 1;

	public int Gun=0;
	public int selectedTrack = 1;
	public int selectedMode = 2;
	public int selectedCar = 1;
	public bool isbreakenable = true;

	/// <summary>
	/// Starts at 1, sound on; GamePlayButtons treats 0 as muted and 1 as sound on.
	/// </summary>
	public int Sounds = 1;

	public int Dest;
	public int TruckAnim = 0;
	public int Controls;
	public int Mode=0;
	public int Vehicle;
	public bool race = false;
	public bool SoundOnIdle = false;
	public bool Gamewin = false;
	public bool isSeatBeltOn;
	public bool isEngineOn = false;

	public int currentCamera = 0;
	public Camera camera;
	public float steerAngle;
	public int timerTime;
	public int mainMenuAdsCounter;
	public int finalSceneAdsCounter;
	public int numBoxes = 0;

	public int SelSceneAdsCounter=0;
	public int MainSceneAdsCounter=0;

	public bool isNextLevelLoaded = false;

	public bool IsFirstTime;
	public bool IsFirstTimeADMob;
	public bool isTheifCaught = false;
	public bool isReqProduct = false ; 
	public int chartboostCounter = 0;
	public bool isChartBoostEnable = false;
	public int score = 0 ; 

	private GameObject gameSound; 
	public GameObject SpeedText;
	public bool donate = false ; 
	public int addCounter = 0 ; 
	public bool helpEnable = true;

	public bool restoreButtonClicked;
	public bool pauseStatus = false;
	public string Addstatus;
	public bool gameoverStatus = false;
	public bool startTimer;

	public bool countingStatus = false;

	public bool DialogEnable = false; 

	/// <summary>
	/// The instance is created on first access and the same one is returned afterwards; the private
	/// constructor makes this the only way to obtain it.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// Private, so no other code can create a second instance.
	/// </summary>
	private GameManager()
	{}

	public void remove_ads() {}
}
