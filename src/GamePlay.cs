/*
 * Runs one level: Start sets the target count and hint from the scene index, fills the static
 * health to 10 and shows only the gameplay panel. Update drains health every frame, refills it
 * while TargetScript.CaughtEnemy is true, and ends the level as a loss when health drops below
 * zero or as a win when the targets reach zero on scenes 1 to 12. Either ending slows time to 0.3,
 * turns the camera around the lion through CamerarotateFunction, and after a 3 s delay a coroutine
 * shows the result panel. Panels are found by object name and shown or hidden by setting UIPanel
 * alpha to 1 or 0. The public button methods pause, resume or load scenes.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour {

	public GameObject LionMainCamera;
	public GameObject ETJoyStick;
	public AnimationClip Die;
	public GameObject Lion;
	/// <summary>
	/// 1 means the die clip has not played yet. CamerarotateFunction sets it to 2, so the clip
	/// starts once even though that method is called every frame.
	/// </summary>
	int Dianimationplayonce;
	
	/// <summary>
	/// Static, so the value outlives this component and any scene load, which is why Start sets it
	/// again. It runs from 0 up to 10, and 10 fills the bar.
	/// </summary>
	public static float palyerhealth;
	public UISprite playerBloodbar;
	public bool LevelFailed;
	
	public bool LevelComplete;
	
	public UILabel EnemyesLabel;
	/// <summary>
	/// Targets left to kill. Start sets it from the scene index, EnemyDeadDecrement lowers it, and
	/// Update treats 0 or less as a win. On scenes outside 1 to 12 it keeps its Inspector value.
	/// </summary>
	public int TotalEnmyes;
	
	public bool ShowHintPanel;
	public UILabel HintLabel;


	public GameObject KGFMAPSystemOBJ;

	int LevelEnded;
	// Use this for initialization
	void Start () {

		// Scene index n from 1 to 12 gives n + 1 targets. For example, scene 4 sets 5, and the
		// hint text shows the same number.
		if(Application.loadedLevel ==1){
			TotalEnmyes = 2;
			HintLabel.text = "Kill 2 Target For Increase Gorilla Health !";
		}
		if(Application.loadedLevel ==2){
			HintLabel.text ="Kill 3 Target For Increase Gorilla Health !";
			TotalEnmyes = 3;
		}
		if(Application.loadedLevel ==3){
			HintLabel.text ="Kill 4 Target For Increase Gorilla Health !";
			TotalEnmyes = 4;
		}
		if(Application.loadedLevel ==4){
			HintLabel.text ="Kill 5 Target For Increase Gorilla Health !";
			TotalEnmyes = 5;
		}
		if(Application.loadedLevel ==5){
			HintLabel.text ="Kill 6 Target For Increase Gorilla Health !";
			TotalEnmyes = 6;
		}
		if(Application.loadedLevel ==6){
			HintLabel.text ="Kill 7 Target For Increase Gorilla Health !";
			TotalEnmyes = 7;
		}
		if(Application.loadedLevel ==7){
			HintLabel.text ="Kill 8 Target For Increase Gorilla Health !";
			TotalEnmyes = 8;
		}
		if(Application.loadedLevel ==8){
			HintLabel.text ="Kill 9 Target For Increase Gorilla Health !";
			TotalEnmyes = 9;
		}
		if(Application.loadedLevel ==9){
			HintLabel.text ="Kill 10 Target For Increase Gorilla Health !";
			TotalEnmyes = 10;
		}
		if(Application.loadedLevel ==10){
			HintLabel.text ="Kill 11 Target For Increase Gorilla Health !";
			TotalEnmyes = 11;
		}
		if(Application.loadedLevel ==11){
			HintLabel.text ="Kill 12 Target For Increase Gorilla Health !";
			TotalEnmyes = 12;
		}
		if(Application.loadedLevel ==12){
			HintLabel.text ="Kill 13 Target For Increase Gorilla Health !";
			TotalEnmyes = 13;
		}

		EnemyesLabel.text = TotalEnmyes +"";

		// 10 matches a full bar, because Update divides by 10 to get fillAmount.
		palyerhealth = 10f;
		LevelFailed = false;
		LevelComplete = false;
		// Time.timeScale is global and survives scene loads. The endings leave it at 0.3 and pause
		// leaves it at 0, so it must go back to 1 here.
		Time.timeScale =1;
		Dianimationplayonce = 1;
		// The pause and result screens disable the map object, so it is enabled again at level
		// start.
		KGFMAPSystemOBJ.SetActive(true);
		
		ShowHintPanel = true;
		// LevelEnded is 0 until the level ends as a win or a loss. It is set to 1 once, so the end
		// is only handled the first time.
		LevelEnded =0;


		// Each panel is looked up by name. GameObject.Find returns null when no active object has
		// that name, and the GetComponent call on it would then throw, so every named panel must
		// exist in the scene.
		GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 1f;
		GameObject.Find("LaveledFailed").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("PausedPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledSuccess").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("CloudeHintPanel").GetComponent<UIPanel>().alpha = 0f;

		GameObject.Find("CommingSoonPanel").GetComponent<UIPanel>().alpha = 0f;

		Ads_Manager.ADMOB_INT_REQUEST();
	}

	// Update is called once per frame
	void Update () {

		// The drain is 0.1 per scaled second. From a full 10 with no catches, health reaches 0
		// after 100 s of game time, scales with the 0.3 ending speed and stops at timeScale 0.
		palyerhealth -= Time.deltaTime * 0.1f;
		// CaughtEnemy stays true until LionControl clears it 2.5 s later. This block therefore
		// runs every frame in that window, adding 0.1 per frame times timeScale minus 0.5 per
		// second. At 60 fps that is a gain of roughly 6 per second, none while paused, and it
		// stops once the bar is full.
		if(TargetScript.CaughtEnemy){
			if(playerBloodbar.fillAmount < 1){
				palyerhealth += 0.1f * Time.timeScale;
				palyerhealth -= Time.deltaTime * 0.5f;
			}

		}

		// A health of 5 gives a half bar. The full-bar check comes before the add, so health can
		// pass 10 slightly: 9.95 adds 0.1 to about 10.05.
		playerBloodbar.fillAmount = palyerhealth/10;

	// Starts this coroutine only once because LevelEnded changes from 0 to 1 here.
	if( palyerhealth < 0f && LevelEnded == 0){
			// WaitForSeconds counts scaled time, so the 3 s wait in waitForLevelFailed takes about
			// 10 real seconds at this speed.
			Time.timeScale = 0.3f;
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;		
			StartCoroutine(waitForLevelFailed());
			LevelFailed = true;
			LevelEnded = 1;
	}
		// Both flags stay true until waitForcameraRotateEnd clears them. Until then each frame
		// calls CamerarotateFunction and starts another of those coroutines, and the first one to
		// finish ends the calls.
		if(LevelFailed || LevelComplete){
			CamerarotateFunction();
		}

		// These blocks still run every frame after the win, so waitForLevelSuccessfull starts
		// again each frame. The panel change happens 3 s later, and because timeScale is 0.3 that
		// is about 10 real seconds. The flag LevelEnded stops LevelComplete from being set again.
		if(Application.loadedLevel == 1 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			// GetInt returns 0 for a missing key, so a first win on scene 1 stores 1. The value is
			// only written when it is higher than what is stored.
			if(PlayerPrefs.GetInt("PPOne") < 1){
				PlayerPrefs.SetInt("PPOne",1);
			}
		}
		if(Application.loadedLevel == 2 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPTwo") <2){
				PlayerPrefs.SetInt("PPTwo",2);
			}
		}

		if(Application.loadedLevel == 3 && TotalEnmyes <=0 &&  palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPThree") < 3){
				PlayerPrefs.SetInt("PPThree",3);
			}
		}

		if(Application.loadedLevel == 4 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPFour")<4){
				PlayerPrefs.SetInt("PPFour",4);
			}
		}

		if(Application.loadedLevel == 5 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPFive") <5){
				PlayerPrefs.SetInt("PPFive",5);
			}
		}

		if(Application.loadedLevel == 6 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPSix") <6){
				PlayerPrefs.SetInt("PPSix",6);
			}
		}

		if(Application.loadedLevel == 7 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPSeven")< 7){
				PlayerPrefs.SetInt("PPSeven",7);
			}
		}

		if(Application.loadedLevel == 8 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPEight") < 8){
				PlayerPrefs.SetInt("PPEight",8);
			}
		}

		if(Application.loadedLevel == 9 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPNine") < 9){
				PlayerPrefs.SetInt("PPNine",9);
			}
		}

		if(Application.loadedLevel == 10 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPTen") < 10){
				PlayerPrefs.SetInt("PPTen",10);
			}
		}

		if(Application.loadedLevel == 11 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPEleven") < 11){
				PlayerPrefs.SetInt("PPEleven",11);
			}
		}
		// Scene 12 ends through waitForLevelSuccessfull12, which shows CommingSoonPanel instead of
		// the success panel.
		if(Application.loadedLevel == 12 && TotalEnmyes <=0 && palyerhealth >0f && MainMenu.selectLiontexture ==0){
			GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
			StartCoroutine(waitForLevelSuccessfull12());
			
			Time.timeScale = 0.3f;
			if(LevelEnded == 0 ){
				LevelComplete = true;
				LevelEnded =1;
			}
			EnemyesLabel.text = TotalEnmyes+ "";
			if(PlayerPrefs.GetInt("PPTwelve") < 12){
				PlayerPrefs.SetInt("PPTwelve",12);
			}
		}

		// While the flag stays true, a new waitforHintPanelShow starts each frame. The first to
		// finish after 4 s hides the panel and clears the flag, and the later ones write the same
		// values again.
		if(ShowHintPanel){
				GameObject.Find("CloudeHintPanel").GetComponent<UIPanel>().alpha = 1f;
				StartCoroutine(waitforHintPanelShow());
		}

		}

	/// <summary>
	/// Moves the camera from following the lion to orbiting it, turns off both stick axes and hides
	/// the stick. It also plays the die clip, on a win as well as a loss, because Update calls this
	/// for LevelComplete too.
	/// </summary>
	public void CamerarotateFunction(){

		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = true;
		LionMainCamera.GetComponent<CamFollowLion>().enabled = false;
		ETJoyStick.GetComponent<ETCJoystick>().axisY.enable = false;
		ETJoyStick.GetComponent<ETCJoystick>().axisX.enable = false;

		if(Dianimationplayonce == 1){
			Lion.GetComponent<Animation>().Play(Die.name);
			Dianimationplayonce = 2;

		}
		ETJoyStick.SetActive(false);
		StartCoroutine(waitForcameraRotateEnd());
	}

	/// <summary>
	/// After 3 scaled seconds it stops the orbit and clears both flags, which ends the per-frame
	/// calls from Update. CamFollowLion stays disabled, and LevelEnded stays 1, so the ending is
	/// not handled again.
	/// </summary>
	IEnumerator waitForcameraRotateEnd(){
		yield return new WaitForSeconds(3f);
		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = false;
		LevelFailed = false;
		LevelComplete = false;
	}

	/// <summary>
	/// Mutes the UI audio, shows only the failed panel and hides the map.
	/// </summary>
	IEnumerator waitForLevelFailed(){
		yield return new WaitForSeconds(3f);
		SoundOff();
		GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("PausedPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledFailed").GetComponent<UIPanel>().alpha = 1f;
		GameObject.Find("LaveledSuccess").GetComponent<UIPanel>().alpha = 0f;

		KGFMAPSystemOBJ.SetActive(false);
		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = false;
		
	}

	
	/// <summary>
	/// Same steps as waitForLevelSuccessfull12, except that the success panel is shown and
	/// CommingSoonPanel is hidden.
	/// </summary>
	IEnumerator waitForLevelSuccessfull(){
		yield return new WaitForSeconds(3f);
		SoundOff();
		GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("PausedPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledFailed").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledSuccess").GetComponent<UIPanel>().alpha = 1f;

		GameObject.Find("CommingSoonPanel").GetComponent<UIPanel>().alpha = 0f;
		
		KGFMAPSystemOBJ.SetActive(false);
	}
	IEnumerator waitForLevelSuccessfull12(){
		yield return new WaitForSeconds(3f);
		SoundOff();
		GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("PausedPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledFailed").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledSuccess").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("CommingSoonPanel").GetComponent<UIPanel>().alpha = 1f;
		
		KGFMAPSystemOBJ.SetActive(false);
	}


	/// <summary>
	/// There is no lower bound, so extra kills push the count below zero. The win check uses &lt;=
	/// 0, so it still fires.
	/// </summary>
	public void EnemyDeadDecrement(){
		TotalEnmyes--;
		EnemyesLabel.text = TotalEnmyes +"";
	}

	/// <summary>
	/// A time scale of 0 stops the health drain in Update and holds every WaitForSeconds coroutine
	/// until ResumeButton sets it back to 1.
	/// </summary>
	public void PauseButton(){
		Time.timeScale =0;
		SoundOff();
		ETJoyStick.SetActive(false);
		GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("PausedPanel").GetComponent<UIPanel>().alpha = 1f;
		GameObject.Find("LaveledFailed").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledSuccess").GetComponent<UIPanel>().alpha = 0f;

		GameObject.Find("CommingSoonPanel").GetComponent<UIPanel>().alpha = 0f;
		
		KGFMAPSystemOBJ.SetActive(false);

		Ads_Manager.ShowInterstitial();
	}

	/// <summary>
	/// Undoes PauseButton step by step: time scale 1, sound on, stick shown, gameplay panel visible
	/// and map enabled.
	/// </summary>
	public void ResumeButton(){
		Time.timeScale =1;
		SoundOn();
		ETJoyStick.SetActive(true);
		GameObject.Find("GamePlayPanel").GetComponent<UIPanel>().alpha = 1f;
		GameObject.Find("PausedPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledFailed").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("LaveledSuccess").GetComponent<UIPanel>().alpha = 0f;
		
		GameObject.Find("CommingSoonPanel").GetComponent<UIPanel>().alpha = 0f;
		
		KGFMAPSystemOBJ.SetActive(true);

		AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public void MainmenuButton(){
		Application.LoadLevel(0);
		Ads_Manager.ShowInterstitial();
	}

	/// <summary>
	/// Time scale is reset before the reload because it survives scene loads. Start also sets it to
	/// 1 in the reloaded scene.
	/// </summary>
	public void RestartButton(){
		Time.timeScale =1;
		Application.LoadLevel(Application.loadedLevel);
		Ads_Manager.ShowInterstitial();
	}
	
	public void NextButton(){

		// Loads the scene whose index is one above the current one, and Start there sets its time
		// scale and targets.
		Application.LoadLevel(Application.loadedLevel+1);
		Ads_Manager.ShowInterstitial();
	}

	/// <summary>
	/// This method and Icon1 to Icon6 each open a fixed store link with Application.OpenURL and
	/// change no game state.
	/// </summary>
	public void RateButton(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.angrygorillaescape");
		
		
	}

	public void Icon1(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.draggonwarriorattack");
	}
	
	public void Icon2(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.lonesniperarmyshooterwinter");
	}
	public void Icon3(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.bankrobbery.crime.scene");
	}
	public void Icon4(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.jail.breakout.prison&hl=en");
	}
	public void Icon5(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.elitecommandosnipermission");
	}
	public void Icon6(){
		
		Application.OpenURL("market://details?id=com.gartera.dev.crocodileattacksim");
	}

	/// <summary>
	/// Hides the hint panel after 4 scaled seconds. The wait is longer while paused, since
	/// timeScale 0 holds it.
	/// </summary>
	IEnumerator waitforHintPanelShow(){
		yield return new WaitForSeconds(4f);
		GameObject.Find("CloudeHintPanel").GetComponent<UIPanel>().alpha = 0f;
		ShowHintPanel = false;
	}

	/// <summary>
	/// SoundOn and SoundOff only set mute on the AudioSource of the object named NGUICamera. Other
	/// audio sources keep playing.
	/// </summary>
	public void SoundOn(){
		GameObject.Find("NGUICamera").GetComponent<AudioSource>().mute = false;
		
	}
	public void SoundOff(){
		GameObject.Find("NGUICamera").GetComponent<AudioSource>().mute = true;
	}
}
