using UnityEngine;

public class PlayUI : MonoBehaviour {

	public static PlayUI instance;
	public static bool IsNextLevelBtnClick;

	public GameObject Jeep, HummerRed, HummerYellow;

	void Awake () {

		instance = this;

		//The car chosen in the menu
		if (PlayerPrefs.GetInt ("Jeep") == 1) {
			Jeep.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Jeep") == 2) {
			HummerRed.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Jeep") == 3) {
			HummerYellow.SetActive (true);
		}
	}

	//Next on the level complete and level fail panels
	public void OnNextLevelBtnClick () {

		IsNextLevelBtnClick = true;
		Application.LoadLevel ("MainMenu");
	}
}
