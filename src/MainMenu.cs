/*
 * Runs the menu scene. It restores saved sound and unlock state from PlayerPrefs and switches
 * between the main, settings, exit, level, free-mode and vehicle-selection panels from UI button
 * callbacks. Each panel change also sets which of the three promotional icon groups is visible:
 * group 1 on the main menu, groups 2 and 3 on the exit and settings panels, none on the level or
 * free-mode lists. Choices made here reach gameplay only through the PlayerPrefs keys "Level",
 * "Environment" and "Jeep", written just before the "GamePlay" scene is loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Audio;

public class MainMenu : MonoBehaviour {


	/// <summary>
	/// Scene references set in the inspector. MainCanvas and JeepSelectionCanvas are swapped as a
	/// pair, so only one of them is shown at a time.
	/// </summary>
	public GameObject LoadingPanel, MainMenuPanel, LevelsPanel,FreeModePanel, JeepSelectionCanvas, MainCanvas, Light;
	public GameObject ExitPanel, SettingPanel;
	/// <summary>
	/// The jeep handlers treat jeeps[0], [1] and [2] as the objects named "Jeep", "HummerRed" and
	/// "HummerYellow". LockButtons is read by the same index as LevelButtons.
	/// </summary>
	public GameObject[] jeeps, LockButtons;

	/// <summary>
	/// Fifteen level buttons, split into a first page (indices 0–7) and a second page (8–14).
	/// Environments[0] is opened by level five's unlock and Environments[1] by level ten's.
	/// </summary>
	public Button[] LevelButtons, Environments;

	public GameObject NextLevelbtn, BackLevelBtn;

	public GameObject SpeakerOn , SpeakerOff;

	/// <summary>
	/// unlockAllTaps counts calls to LockCarsAndLevels, which only unlocks everything once the
	/// count has reached 30.
	/// </summary>
	int i =0, j=0 , unlockAllTaps=0 ;

	private bool isSoundOn = true;

	public Button sound ;

	public GameObject[] adIcons, adIcons2, adIcons3;
	/// <summary>
	/// Array lengths are cached once in Awake, so the rotation methods use the sizes the arrays had
	/// at that moment. The currentIcon fields hold the next index to show.
	/// </summary>
	int _length,currentIcon,_length2,currentIcon2,_length3,currentIcon3;

	/// <summary>
	/// Static, so the values are shared by every instance and survive scene reloads. Start sets
	/// both to true before the page buttons read them.
	/// </summary>
	static bool  isNext, isBack;

	/// <summary>
	/// The mixer must expose a float parameter named "Music". Its value is in decibels, where -80
	/// is the mixer's floor and acts as mute.
	/// </summary>
	public AudioMixer audio;

	public GameObject LockImageForCar;
	public GameObject PlayBtn;

	public GameObject Ads_Icons1,Ads_Icons2,Ads_Icons3;

	public GameObject HummerRedUnlockText,HummerYellowUnlockText;

	public GameObject FogEnvironmentUnlockText,SnowEnvironmentUnlockText;

	public GameObject LoadingText;

	void Awake(){

		// Time.timeScale persists across scene loads, so it is set back to normal speed whenever
		// the menu scene starts.
		Time.timeScale = 1;

		_length = adIcons.Length;
		_length2 = adIcons2.Length;
		_length3 = adIcons3.Length;
		// The static flag is cleared as soon as it is read, so only this one menu load opens
		// straight on the level list with the banner shown. Later loads start on the main menu.
		if (PlayUI.IsNextLevelBtnClick) {
			PlayUI.IsNextLevelBtnClick = false;
			ShowSmallBanner ();
			Ads_Icons1.SetActive (false);
			Ads_Icons2.SetActive (false);
			Ads_Icons3.SetActive (false);
			MainMenuPanel.SetActive (false);
			LevelsPanel.SetActive (true);
		} else {
			Ads_Icons1.SetActive (true);
			Ads_Icons2.SetActive (false);
			Ads_Icons3.SetActive (false);
		}
			// "Sound" 1 means muted and 2 means on, matching what musicOnff writes. Any other
			// value, including an unset key (0), leaves the mixer untouched and isSoundOn at its
			// default of true.
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				audio.SetFloat ("Music", -80);
				SpeakerOff.SetActive (true);
				SpeakerOn.SetActive (false);
				isSoundOn = false;
			} else if (PlayerPrefs.GetInt ("Sound") == 2) {
				audio.SetFloat ("Music", 0);
				SpeakerOn.SetActive (true);
				SpeakerOff.SetActive (false);
				isSoundOn = true;
			}

	}

	private void ShowSmallBanner () {

		Ads_Manager.Instance.ShowSmallAdmobBanner ();
	}

	// Use this for initialization
	void Start () {
		
		// Starts the three icon rotations immediately, each advancing every 3 seconds. All three
		// run even while their groups are hidden.
		InvokeRepeating ("SwitchAdIcons", 0f, 3f);
		InvokeRepeating ("SwitchAdIcons2", 0f, 3f);
		InvokeRepeating ("SwitchAdIcons3", 0f, 3f);
		isNext = true;
		isBack = true;

		// Each key holding the exact string "T" enables that level's button and hides its lock
		// overlay. LevelButtons[0] is never touched here, so the first level keeps whatever state
		// the inspector gave it.
		if(PlayerPrefs.GetString("LevelTwoUnlock").Equals("T"))
		{
			LevelButtons [1].enabled = true;
			LockButtons [1].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelThreeUnlock").Equals("T"))
		{
			LevelButtons [2].enabled = true;
			LockButtons [2].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelFourUnlock").Equals("T"))
		{
			LevelButtons [3].enabled = true;
			LockButtons [3].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelFiveUnlock").Equals("T"))
		{
			LevelButtons [4].enabled = true;
			LockButtons [4].SetActive (false);
			
			// Reaching level five also opens the fog environment in free mode.
			Environments [0].enabled = true;
			FogEnvironmentUnlockText.SetActive (false);

		}
		if(PlayerPrefs.GetString("LevelSixUnlock").Equals("T"))
		{
			LevelButtons [5].enabled = true;
			LockButtons [5].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelSevenUnlock").Equals("T"))
		{
			LevelButtons [6].enabled = true;
			LockButtons [6].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelEightUnlock").Equals("T"))
		{
			LevelButtons [7].enabled = true;
			LockButtons [7].SetActive (false);
			
		}




		if(PlayerPrefs.GetString("LevelNineUnlock").Equals("T"))
		{
			LevelButtons [8].enabled = true;
			LockButtons [8].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelTenUnlock").Equals("T"))
		{
			LevelButtons [9].enabled = true;
			LockButtons [9].SetActive (false);
			// Reaching level ten also opens the snow environment.
			Environments [1].enabled = true;
			SnowEnvironmentUnlockText.SetActive (false);

		}
		if(PlayerPrefs.GetString("LevelElevenUnlock").Equals("T"))
		{
			LevelButtons [10].enabled = true;
			LockButtons [10].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelTwelveUnlock").Equals("T"))
		{
			LevelButtons [11].enabled = true;
			LockButtons [11].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelThirteenUnlock").Equals("T"))
		{
			LevelButtons [12].enabled = true;
			LockButtons [12].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelFourteenUnlock").Equals("T"))
		{
			LevelButtons [13].enabled = true;
			LockButtons [13].SetActive (false);
		}
		if(PlayerPrefs.GetString("LevelFifteenUnlock").Equals("T"))
		{
			LevelButtons [14].enabled = true;
			LockButtons [14].SetActive (false);
		}
		// Scheduled through Invoke with a zero delay rather than called directly, so the banner
		// request runs after Start has returned.
		Invoke ("ShowSmallBanner", 0f);
	}

	private void ShowInterstitialAd()
	{
		Ads_Manager.Instance.ShowInterstitial ();
	}

	public void QuitActive()
	{
		ExitPanel.SetActive(true);
		MainMenuPanel.SetActive(false);
		Ads_Icons1.SetActive (false);
		Ads_Icons2.SetActive (true);
		Ads_Icons3.SetActive (true);

	}

	public void SettingActive()
	{
		SettingPanel.SetActive(true);
		MainMenuPanel.SetActive(false);
		Ads_Icons1.SetActive (false);
		Ads_Icons2.SetActive (true);
		Ads_Icons3.SetActive (true);
	}
	public void BackActive()
	{
		Ads_Icons1.SetActive (true);
		Ads_Icons2.SetActive (false);
		Ads_Icons3.SetActive (false);
		MainMenuPanel.SetActive(true);
		SettingPanel.SetActive(false);
	}


	/// <summary>
	/// The parameter comes from the button's inspector argument: 0 cancels and returns to the main
	/// menu, 1 quits, and any other value does nothing. Application.Quit has no effect inside the
	/// editor.
	/// </summary>
	public void OnYesNoBtnClick(int i)
	{
		if (i == 0) {
			Ads_Icons1.SetActive (true);
			Ads_Icons2.SetActive (false);
			Ads_Icons3.SetActive (false);
			MainMenuPanel.SetActive(true);
			ExitPanel.SetActive(false);
		}
		else if (i == 1)
		{
			Application.Quit();
		}
	}

	public void OnAdGameBtnClick(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalmelio.animal.transport.truck.game");
	}

	public void onADIcon1Click(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalmelio.water.park.stuntman.game.free&referrer=utm_source=mountain_jeep");
		
	}

	public void onADIcon2Click(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalmelio.indian.truck.game.free&referrer=utm_source=mountain_jeep");
		
	}

	public void onADIcon3Click(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalmelio.stuntman.bike.game.free&referrer=utm_source=mountain_jeep");
		
	}

  public void OnMoreGamesClick(){

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Dalmelio%20Studio%20Games&hl=en");
	}

	
    public void OnRateUsClick(){

		// The market: scheme is handled by the device's store app, not the browser.
		Application.OpenURL("market://details?id=com.dalmelio.mountain.jeeps.driving.free");
	}



	/// <summary>
	/// Round-robin display: only the icon at currentIcon is shown, and then the index advances and
	/// wraps. With 3 icons the shown index goes 0, 1, 2, 0. With an empty array the loop does
	/// nothing and the index stays at 0.
	/// </summary>
	private void SwitchAdIcons()
	{

		for (int a = 0; a < _length; a++) {

			if (a.Equals (currentIcon)) {
				adIcons [a].SetActive (true);

			} else {
				adIcons [a].SetActive (false);
			}

		}

		// Comparing with _length - 1 makes the last index wrap to 0 instead of running past the
		// end of the array.
		if (currentIcon < _length - 1) {

			currentIcon++;
		} else {

			currentIcon = 0;

		}


	}

	/// <summary>
	/// Same rotation as SwitchAdIcons, applied to adIcons2 with its own index.
	/// </summary>
	private void SwitchAdIcons2()
	{

		for (int a = 0; a < _length2; a++) {

			if (a.Equals (currentIcon2)) {
				adIcons2 [a].SetActive (true);

			} else {
				adIcons2 [a].SetActive (false);
			}

		}

		if (currentIcon2 < _length2 - 1) {

			currentIcon2++;
		} else {

			currentIcon2 = 0;

		}


	}

	/// <summary>
	/// Same rotation again for adIcons3.
	/// </summary>
	private void SwitchAdIcons3()
	{

		for (int a = 0; a < _length3; a++) {

			if (a.Equals (currentIcon3)) {
				adIcons3 [a].SetActive (true);

			} else {
				adIcons3 [a].SetActive (false);
			}

		}

		if (currentIcon3 < _length3 - 1) {

			currentIcon3++;
		} else {

			currentIcon3 = 0;

		}
	}


	public void OnPlayClick()
    {
		Ads_Icons1.SetActive (false);
		Ads_Icons2.SetActive (false);
		Ads_Icons3.SetActive (false);
		MainMenuPanel.SetActive(false);
		LevelsPanel.SetActive(true);
	}

	public void OnFreeModeClick()
	{
		Ads_Icons1.SetActive (false);
		Ads_Icons2.SetActive (false);
		Ads_Icons3.SetActive (false);

		MainMenuPanel.SetActive(false);
		FreeModePanel.SetActive (true);
	}

	//Free Mode Select
	public void OnGreenEnvironmentClick()
	{
		// Environments 1 to 3 mark a free-mode ride. OpenLevel writes 0 instead, which marks a
		// level ride.
		PlayerPrefs.SetInt("Environment", 1);
		MainCanvas.SetActive(false);
		JeepSelectionCanvas.SetActive(true);
		// The selection screen always opens on the first vehicle, and
		// OnJeepSelectionPanelBackClcik hides whichever one is shown when leaving.
		jeeps[0].SetActive(true);
	}

	public void OnGreenFogEnvironmentClick()
	{
		PlayerPrefs.SetInt("Environment", 2);
		MainCanvas.SetActive(false);
		JeepSelectionCanvas.SetActive(true);
		jeeps[0].SetActive(true);
	}

	public void OnSnowEnvironmentClick()
	{
		PlayerPrefs.SetInt("Environment", 3);
		MainCanvas.SetActive(false);
		JeepSelectionCanvas.SetActive(true);
		jeeps[0].SetActive(true);
	}
	// Level Select
	public void OpenLevel(int a)
	{
		// The level number comes from the button's inspector argument and is stored unchanged for
		// the gameplay scene to read.
		PlayerPrefs.SetInt("Level", a);
		PlayerPrefs.SetInt("Environment", 0);
		MainCanvas.SetActive(false);
		JeepSelectionCanvas.SetActive(true);
		jeeps[0].SetActive(true);
	}


  //Jeep Changing
	public void OnNextJeepClick()
	{
		// GameObject.Find only returns active objects, so the name it finds tells which vehicle is
		// currently shown. On the last vehicle neither branch matches, so Next does nothing.
		if (GameObject.Find ("Jeep")) {

			jeeps [0].SetActive (false);
			// A locked vehicle shows the lock image and its unlock hint and hides the play button,
			// so it cannot be started.
			if (PlayerPrefs.GetString ("HummerRedUnlock").Equals ("T")) {
				LockImageForCar.SetActive (false);
				PlayBtn.SetActive (true);
				HummerRedUnlockText.SetActive (false);
			} else {
				LockImageForCar.SetActive (true);
				PlayBtn.SetActive (false);
				HummerRedUnlockText.SetActive (true);
			}
			jeeps [1].SetActive (true);

		} else if (GameObject.Find ("HummerRed")) {
			jeeps [1].SetActive (false);
			HummerRedUnlockText.SetActive (false);
			if (PlayerPrefs.GetString ("HummerYellowUnlock").Equals ("T")) {
				LockImageForCar.SetActive (false);
				PlayBtn.SetActive (true);
				HummerYellowUnlockText.SetActive (false);
			} else {
				LockImageForCar.SetActive (true);
				PlayBtn.SetActive (false);
				HummerYellowUnlockText.SetActive (true);
			}
			jeeps [2].SetActive (true);

		}

	}

	public void OnBackJeepClick()
	{
		// Back mirrors Next. On the first vehicle no branch matches, so nothing happens.
		if (GameObject.Find ("HummerYellow")) {
			jeeps [2].SetActive (false);
			HummerYellowUnlockText.SetActive (false);
			if (PlayerPrefs.GetString ("HummerRedUnlock").Equals ("T")) {
				LockImageForCar.SetActive (false);
				PlayBtn.SetActive (true);
				HummerRedUnlockText.SetActive (false);
			} else {
				LockImageForCar.SetActive (true);
				PlayBtn.SetActive (false);
				HummerRedUnlockText.SetActive (true);
			}
			jeeps [1].SetActive (true);

		} else if (GameObject.Find ("HummerRed")) {
			jeeps [1].SetActive (false);
			// The first vehicle has no unlock key and is always shown as playable.
			LockImageForCar.SetActive (false);
			PlayBtn.SetActive (true);
			HummerRedUnlockText.SetActive (false);
			jeeps [0].SetActive (true);
		}
	}

	public void OnJeepSelectionPanelBackClcik ()
	{
		JeepSelectionCanvas.SetActive(false);
		i = 0;
		// Hides the vehicle that is active under the "Jeep" tag, so the next visit starts cleanly
		// with jeeps[0].
		GameObject.FindGameObjectWithTag ("Jeep").gameObject.SetActive (false);
		MainCanvas.SetActive(true);
	}

	public void OnLevelsPanelBackClick()
	{
		Ads_Icons1.SetActive (true);
		Ads_Icons2.SetActive (false);
		Ads_Icons3.SetActive (false);
		LevelsPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}

	/// <summary>
	/// Waits 5 seconds, then swaps the loading panel for the main menu.
	/// </summary>
	IEnumerator Loading()
	{
		yield return new WaitForSeconds (5);
		
		LoadingPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}

	public void OnFreeModeBackClick()
	{
		FreeModePanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}
	
	public void OnJeepSelectionPlayClick()
	{
		// The vehicle choice is saved as 1, 2 or 3, in the same order as the jeeps array. If no
		// vehicle is active, no branch runs and the previous "Jeep" value stays.
		if (GameObject.Find ("Jeep")) {
			
			print ("Jeep");
			jeeps [0].SetActive (false);
			LoadingPanel.SetActive (true);
			
			PlayerPrefs.SetInt ("Jeep", 1);

		} else if (GameObject.Find ("HummerRed")) {
			
			print ("HR");
			jeeps [1].SetActive (false);
			LoadingPanel.SetActive (true);
			PlayerPrefs.SetInt ("Jeep", 2);

		} else if (GameObject.Find ("HummerYellow")) {

			print ("HY");
			jeeps [2].SetActive (false);
			LoadingPanel.SetActive (true);
			
			PlayerPrefs.SetInt ("Jeep", 3);
		}

		LoadingText.SetActive (true);

		// The scene load is requested first and the interstitial afterwards, and both calls run in
		// this same click.
		Application.LoadLevel ("GamePlay");
		ShowInterstitialAd ();
		

	}

	public void OnButtonClickSoundEffect()
	{
		// Button clicks play the AudioSource attached to the Light object, so that object must
		// carry one.
		Light.GetComponent<AudioSource> ().Play ();
	}

  public void OnNextLevelButtonClick(){
	
		// Shows the second page of levels (indices 8–14) and swaps the Next button for Back.
		if (isNext) {
			LevelButtons [0].gameObject.SetActive (false);
			LevelButtons [1].gameObject.SetActive (false);
			LevelButtons [2].gameObject.SetActive (false);
			LevelButtons [3].gameObject.SetActive (false);
			LevelButtons [4].gameObject.SetActive (false);
			LevelButtons [5].gameObject.SetActive (false);
			LevelButtons [6].gameObject.SetActive (false);
			LevelButtons [7].gameObject.SetActive (false);

			LevelButtons [8].gameObject.SetActive (true);
			LevelButtons [9].gameObject.SetActive (true);
			LevelButtons [10].gameObject.SetActive (true);
			LevelButtons [11].gameObject.SetActive (true);
			LevelButtons [12].gameObject.SetActive (true);
			LevelButtons [13].gameObject.SetActive (true);
			LevelButtons [14].gameObject.SetActive (true);

			BackLevelBtn.SetActive (true);
			NextLevelbtn.SetActive (false);

		}
	}

public void OnBackLevelButtonClick(){

		// Restores the first page (indices 0–7) and swaps Back for Next.
		if (isBack) {
			LevelButtons [0].gameObject.SetActive (true);
			LevelButtons [1].gameObject.SetActive (true);
			LevelButtons [2].gameObject.SetActive (true);
			LevelButtons [3].gameObject.SetActive (true);
			LevelButtons [4].gameObject.SetActive (true);
			LevelButtons [5].gameObject.SetActive (true);
			LevelButtons [6].gameObject.SetActive (true);
			LevelButtons [7].gameObject.SetActive (true);

			LevelButtons [8].gameObject.SetActive (false);
			LevelButtons [9].gameObject.SetActive (false);
			LevelButtons [10].gameObject.SetActive (false);
			LevelButtons [11].gameObject.SetActive (false);
			LevelButtons [12].gameObject.SetActive (false);
			LevelButtons [13].gameObject.SetActive (false);
			LevelButtons [14].gameObject.SetActive (false);
			NextLevelbtn.SetActive (true);
			BackLevelBtn.SetActive (false);
		}
	}

	public void musicOnff()
	{
		// Toggles the music and persists the new state with the same 1 (muted) and 2 (on) codes
		// that Awake reads.
		if (isSoundOn == true) { 
			audio.SetFloat ("Music", -80);
			SpeakerOff.SetActive (true);
			SpeakerOn.SetActive (false);
			isSoundOn = false;
			PlayerPrefs.SetInt ("Sound", 1);

		 } else {
			audio.SetFloat("Music",0);
			SpeakerOff.SetActive (false);
			SpeakerOn.SetActive (true);
			isSoundOn = true;
			PlayerPrefs.SetInt ("Sound", 2);	
		}
	}

    public void LockCarsAndLevels()
   {
		// The counter is tested before it is incremented. Calls 1 to 30 only count (0 to 29 are
		// below 30), and the 31st call and every later one run the unlock.
		if(unlockAllTaps >= 30)
		{
			Debug.Log ("afdaf");
			LevelButtons [1].enabled = true;
			// Here the lock overlay is found as a child named "LockImage" under each button,
			// whereas Start hides the LockButtons entries instead.
			LevelButtons [1].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [2].enabled = true;
			LevelButtons [2].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [3].enabled = true;
			LevelButtons [3].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [4].enabled = true;
			LevelButtons [4].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [5].enabled = true;
			LevelButtons [5].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [6].enabled = true;
			LevelButtons [6].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [7].enabled = true;
			LevelButtons [7].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [8].enabled = true;
			LevelButtons [8].transform.Find ("LockImage").gameObject.SetActive (false);
			LevelButtons [9].enabled = true;
			LevelButtons [9].transform.Find ("LockImage").gameObject.SetActive (false);

		    LevelButtons [10].enabled = true;
			LevelButtons [10].transform.Find ("LockImage").gameObject.SetActive (false);

			  LevelButtons [11].enabled = true;
			LevelButtons [11].transform.Find ("LockImage").gameObject.SetActive (false);

			LevelButtons [12].enabled = true;
			LevelButtons [12].transform.Find ("LockImage").gameObject.SetActive (false);

			LevelButtons [13].enabled = true;
			LevelButtons [13].transform.Find ("LockImage").gameObject.SetActive (false);

			LevelButtons [14].enabled = true;
			LevelButtons [14].transform.Find ("LockImage").gameObject.SetActive (false);

			// The keys are written so that Start re-applies the unlocks on later loads, and the
			// vehicle keys are read by the jeep selection handlers.
			PlayerPrefs.SetString ("LevelTwoUnlock", "T");
			PlayerPrefs.SetString ("LevelThreeUnlock", "T");
			PlayerPrefs.SetString ("LevelFourUnlock", "T");
			PlayerPrefs.SetString ("LevelFiveUnlock", "T");
			PlayerPrefs.SetString ("LevelSixUnlock", "T");
			PlayerPrefs.SetString ("LevelSevenUnlock", "T");
			PlayerPrefs.SetString ("LevelEightUnlock", "T");
			PlayerPrefs.SetString ("LevelNineUnlock", "T");
			PlayerPrefs.SetString ("LevelTenUnlock", "T");
			PlayerPrefs.SetString ("LevelElevenUnlock", "T");
			PlayerPrefs.SetString ("LevelTwelveUnlock", "T");
			PlayerPrefs.SetString ("LevelThirteenUnlock", "T");
			PlayerPrefs.SetString ("LevelFourteenUnlock", "T");
			PlayerPrefs.SetString ("LevelFifteenUnlock", "T");

			PlayerPrefs.SetString ("HummerRedUnlock", "T");
			PlayerPrefs.SetString("HummerYellowUnlock","T");

			Environments [0].enabled = true;
			Environments [1].enabled = true;
		}
		unlockAllTaps++;
	}
}
