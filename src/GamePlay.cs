/*
 * Runs one driving level on the player's vehicle. Start reads the saved "Environment" and "Level"
 * prefs to spawn terrain, road, the level prefab, the start pose and the time limit. Update then
 * counts that limit down, and trigger contacts handle checkpoints, alerts, landslides, failure and
 * finishing. Finishing shows the complete panel and advances the saved level through UnlockLevels.
 * Failure, by timeout or by touching the base collider, shows the fail panel. Both outcomes
 * request one ad through Ads_Manager, and the static istime flag gates the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

    /// <summary>
    /// Assigned in Start rather than Awake, so it stays unset until this object's Start has run.
    /// </summary>
    public static GamePlay GP;

    public Text timeLeft;
    /// <summary>
    /// Seconds remaining. Start sets it per level, Update lowers it each frame, and each checkpoint
    /// raises it by 40.
    /// </summary>
    public float time;
    /// <summary>
    /// Static countdown switch read by Update. Its value is shared by all instances and persists
    /// across scene loads until the next Start resets it to true.
    /// </summary>
    public static bool istime;

    /// <summary>
    /// Camera shown on the level complete screen; FinishTime switches to it from rccCam.
    /// </summary>
    public GameObject cam;
    public GameObject rccCam;

    public GameObject LandSlidingAlertText;
    public GameObject LevelCompletePanel;
    public GameObject LevelFailPanel;
    public GameObject PlayPanel;
    /// <summary>
    /// The level branches index this from 0 to 4, so it needs at least five entries. Levels 1, 2, 5
    /// and 14 skip it and keep the pose the vehicle has in the scene.
    /// </summary>
    public GameObject[] LevelStartPos;
    public GameObject Road1;
    public GameObject Road2;
    public GameObject Ads_Icons1;
    public GameObject Ads_Icons2;

    //For Stones(LandSliding)
    public GameObject[] Stone;
    /// <summary>
    /// Stone2 and Stone3 are released by the LandSliding2 and LandSliding3 triggers. All stone
    /// groups are destroyed when snow terrain loads.
    /// </summary>
    public GameObject[] Stone2;
    public GameObject[] Stone3;

    public Material Sky;
    public Material SnowRoad;

    public GameObject TurnText;

    /// <summary>
    /// Makes adsStart request an ad only once per level, even if both the finish and the fail paths
    /// call it.
    /// </summary>
    private bool adFlag = false;

    void Awake () {
		
	}
	
	// Use this for initialization
	void Start ()
    {
        // The countdown is on by default; the free-mode branches below turn it off.
        istime = true;
        GP = this;

        //Free Mode: no countdown
        if (PlayerPrefs.GetInt("Environment") == 1 || PlayerPrefs.GetInt("Environment") == 2)
        {
            // Environment values 1 to 3 are free modes with no countdown, and the Level pref is
            // not read. Value 2 adds fog, and value 3 uses snow terrain with a snow road.
            istime = false;
            LoadGreenTerrain();
            Road1.SetActive(true);
            if (PlayerPrefs.GetInt("Environment") == 2)
            {
                // Only turns fog on; nothing in this class turns it off again.
                RenderSettings.fog = true;
            }
        }
        else if (PlayerPrefs.GetInt("Environment") == 3)
        {
            istime = false;
            LoadSnowTerrain();
            Road2.SetActive(true);
            Road2.GetComponent<MeshRenderer>().material = SnowRoad;
        }
        //Level1
        else if (PlayerPrefs.GetInt("Level") == 1)
        {
            //Terrains
            LoadTerrain();
            //Roads
            Road1.SetActive(true);
            // Level content is loaded by prefab name from a Resources folder. Resources.Load
            // returns null for an unknown name, and Instantiate then throws.
            Instantiate(Resources.Load("LevelOneResources"));

            // Time limit in seconds. Limits fall from 150 at level 1 to 80 at levels 13 to 15.
            time = 150;
        }
        //Level2
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            //Terrains
            LoadGreenTerrain();
            //Roads
            Road1.SetActive(true);
            Instantiate(Resources.Load("LevelTwoResources"));

            time = 140;
        }
        //Level3
        else if (PlayerPrefs.GetInt("Level") == 3)
        {

            Debug.Log("Level3");
            //Terrains
            LoadSnowTerrain();
            //Roads
            Road2.SetActive(true);
            Road2.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelTwelveResources"));

            // The marker's world position is copied into localPosition, which matches only while
            // this object has no parent.
            transform.localPosition = LevelStartPos[4].transform.position;
            transform.localRotation = LevelStartPos[4].transform.rotation;

            time = 130;
        }

        //Level4
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            //Terrains
            LoadTerrain();
            //Roads
            Road1.SetActive(true);
            Instantiate(Resources.Load("LevelFourResources"));

            transform.localPosition = LevelStartPos[0].transform.position;
            transform.localRotation = LevelStartPos[0].transform.rotation;

            time = 130;
        }
        //Level5
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            //Terrains
            LoadGreenTerrain();
            //Roads
            Road1.SetActive(true);
            Road2.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelFiveResources"));
            time = 120;
        }
        //Level6
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            //Terrains
            LoadTerrain();
            //Roads
            Road1.SetActive(true);
            Instantiate(Resources.Load("LevelSixResources"));

            transform.localPosition = LevelStartPos[1].transform.position;
            transform.localRotation = LevelStartPos[1].transform.rotation;

            time = 120;
        }
        //Level7
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            //Terrains
            LoadGreenTerrain();
            //Roads
            Road1.SetActive(true);
            Instantiate(Resources.Load("LevelSevenResources"));

            transform.localPosition = LevelStartPos[1].transform.position;
            transform.localRotation = LevelStartPos[1].transform.rotation;

            time = 110;
        }

        //Level8
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            //Terrains
            LoadGreenTerrain();
            //Roads
            Road2.SetActive(true);
            Instantiate(Resources.Load("LevelEightResources"));

            transform.localPosition = LevelStartPos[2].transform.position;
            transform.localRotation = LevelStartPos[2].transform.rotation;

            time = 110;
        }
        //Level9
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            //Terrains
            LoadGreenTerrain();
            //Roads
            Road2.SetActive(true);
            Instantiate(Resources.Load("LevelNineResources"));

            transform.localPosition = LevelStartPos[2].transform.position;
            transform.localRotation = LevelStartPos[2].transform.rotation;

            time = 110;
        }
        //Level10
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            //Terrains
            LoadGreenTerrain();
            //Roads
            Road2.SetActive(true);
            Instantiate(Resources.Load("LevelTenResources"));

            transform.localPosition = LevelStartPos[3].transform.position;
            transform.localRotation = LevelStartPos[3].transform.rotation;

            time = 110;
        }

        //Level11
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            //Terrains
            LoadSnowTerrain();
            //Roads
            Road2.SetActive(true);
            Road2.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelElevenResources"));

            transform.localPosition = LevelStartPos[3].transform.position;
            transform.localRotation = LevelStartPos[3].transform.rotation;

            time = 100;
        }

        //Level12
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            //Terrains
            LoadSnowTerrain();
            //Roads
            Road2.SetActive(true);
            Road2.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelTwelveResources"));

            transform.localPosition = LevelStartPos[4].transform.position;
            transform.localRotation = LevelStartPos[4].transform.rotation;

            time = 100;
        }

        //Level13
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            //Terrains
            LoadSnowTerrain();
            //Roads
            Road1.SetActive(true);
            Road1.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelThirteenResources"));

            transform.localPosition = LevelStartPos[1].transform.position;
            transform.localRotation = LevelStartPos[1].transform.rotation;

            time = 80;
        }

        //Level14
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            //Terrains
            LoadSnowTerrain();
            //Roads
            Road1.SetActive(true);
            Road1.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelFourteenResources"));

            time = 80;
        }

        //Level15
        else if (PlayerPrefs.GetInt("Level") == 15)
        {
            //Terrains
            LoadSnowTerrain();
            //Roads
            Road2.SetActive(true);
            Road2.GetComponent<MeshRenderer>().material = SnowRoad;
            Instantiate(Resources.Load("LevelFifteenResources"));

            transform.localPosition = LevelStartPos[3].transform.position;
            transform.localRotation = LevelStartPos[3].transform.rotation;

            time = 80;
        }
    }

    /// <summary>
    /// Only the first matching tag in this chain is handled per contact. Checkpoint and finish
    /// triggers deactivate themselves, so each counts once. For example, reaching a checkpoint with
    /// 12.5 s left sets time to 52.5.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("checkPoint"))
        {
            time += 40;
            other.gameObject.SetActive(false);
            Debug.Log("Check");
        }
        else if(other.gameObject.CompareTag("Finish"))
        {
            other.gameObject.SetActive(false);
            // The countdown stops at once, and the complete panel appears only after FinishTime's
            // three-second wait. UnlockLevels runs immediately, so the next level is saved before
            // that panel shows.
            StartCoroutine("FinishTime");
            StopCoroutine("TimeLeft");
            istime = false;

            UnlockLevels();
        }
        else if (other.gameObject.CompareTag("LandSlidingAlert"))
        {
            StartCoroutine("ShowAlert");
        }

        else if (other.gameObject.CompareTag("BaseCollider"))
        {
            // Touching the base collider fails the level after LevelFail's two-second delay.
            StartCoroutine("LevelFail");
        }

        else if(other.gameObject.CompareTag("Turn"))
        {
            StartCoroutine("ShowTurnText");
        }

        //LandSliding
        else if(other.gameObject.CompareTag("LandSliding"))
        {
            // Each stone needs a Rigidbody. Clearing isKinematic and enabling gravity lets physics
            // drop it.
            for(int i = 0; i < Stone.Length; i++)
            {
                Stone[i].GetComponent<Rigidbody>().isKinematic = false;
                Stone[i].GetComponent<Rigidbody>().useGravity = true;
            }
        }
        else if (other.gameObject.CompareTag("LandSliding2"))
        {
            for (int i = 0; i < Stone2.Length; i++)
            {
                Stone2[i].GetComponent<Rigidbody>().isKinematic = false;
                Stone2[i].GetComponent<Rigidbody>().useGravity = true;
            }
        }
        else if(other.gameObject.CompareTag("LandSliding3"))
        {
            for (int i = 0; i < Stone3.Length; i++)
            {
                Stone3[i].GetComponent<Rigidbody>().isKinematic = false;
                Stone3[i].GetComponent<Rigidbody>().useGravity = true;
            }
        }
    }

    /// <summary>
    /// Shows the landslide warning for three seconds. Entering the trigger again starts another
    /// copy, and the first copy to finish hides the text.
    /// </summary>
    IEnumerator ShowAlert()
    {
        LandSlidingAlertText.SetActive(true);
        yield return new WaitForSeconds(3);
        LandSlidingAlertText.SetActive(false);
    }

    IEnumerator ShowTurnText()
    {
        TurnText.SetActive(true);
        yield return new WaitForSeconds(2);
        TurnText.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke. Ads_Manager.Show_Unity_Admob shows a Unity video if one is
    /// ready, otherwise it tries the AdMob interstitial.
    /// </summary>
    void ShowVideoAd()
    {
        Ads_Manager.Instance.Show_Unity_Admob();
    }
    /// <summary>
    /// The flag is set before the call is scheduled, so repeated calls within a level are ignored.
    /// </summary>
    public void adsStart()
    {
        if(!adFlag)
        {
            adFlag = true;
            Invoke("ShowVideoAd",0f);
        }
    }
    /// <summary>
    /// Waits three seconds, then makes the vehicle kinematic and disables its car controller. It
    /// then swaps the driving camera and play UI for the complete panel, the menu camera and the ad
    /// icons.
    /// </summary>
    IEnumerator FinishTime()
    {
        yield return new WaitForSeconds(3);

        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<RCC_CarControllerV3>().enabled = false;
        rccCam.SetActive(false);
        PlayPanel.SetActive(false);

        LevelCompletePanel.SetActive(true);
        cam.SetActive(true);


        Invoke("adsStart",0f);

        Ads_Icons1.SetActive(true);
        Ads_Icons2.SetActive(true);
    }

    void Update()
    {
        if(istime)
        {
            Debug.Log("Timer");
            // Subtracts frame time and displays whole seconds truncated toward zero, so 149.7
            // shows "149". At 0 or below, it starts LevelFail and clears istime so this runs only
            // once.
            time -= Time.deltaTime;
            int intTime = (int)time;
            timeLeft.text = intTime.ToString();
          
            if (time <= 0)
            {
                StartCoroutine("LevelFail");
                istime = false;
            }
        }
    }

    /// <summary>
    /// Two one-second waits give a two-second delay before the fail panel appears. It then freezes
    /// the position and rotation of all three vehicles held by PlayUI.instance, so every one of
    /// them must be assigned there.
    /// </summary>
    IEnumerator LevelFail()
    {
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(1);
        PlayPanel.SetActive(false);
        LevelFailPanel.SetActive(true);
        Invoke("adsStart", 0f);

        // For Loose level ,Making Rigidbody of all the object constraints
        PlayUI.instance.Jeep.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        PlayUI.instance.HummerRed.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        PlayUI.instance.HummerYellow.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        Ads_Icons1.SetActive(true);
        Ads_Icons2.SetActive(true);
    }

    /// <summary>
    /// LoadTerrain and LoadGreenTerrain only spawn their terrain prefab by Resources name.
    /// </summary>
    void LoadTerrain()
    {
        Instantiate(Resources.Load("Terrain"));
    }
    void LoadGreenTerrain()
    {
        Instantiate(Resources.Load("GreenTerrain"));
    }

    /// <summary>
    /// Besides the terrain, it switches the skybox to Sky and sets ambient intensity to 0.5. It
    /// hides the object tagged WaterFall, which must exist and be active or the lookup returns null
    /// and throws. It also enables the child named "Snow" and destroys every stone in all three
    /// groups.
    /// </summary>
    void LoadSnowTerrain()
    {
         Instantiate(Resources.Load("SnowTerrain"));
         RenderSettings.skybox = Sky;
         RenderSettings.ambientIntensity = 0.5f;
         GameObject.FindGameObjectWithTag("WaterFall").gameObject.SetActive(false);

         transform.Find("Snow").gameObject.SetActive(true); //For Snow Particles

        //For Current Stone(LandSliding)
        for (int i = 0; i < Stone.Length; i++)
        {
            Destroy(Stone[i].gameObject);
        }
        for (int i = 0; i < Stone2.Length; i++)
        {
            Destroy(Stone2[i].gameObject);
        }
        for (int i = 0; i < Stone3.Length; i++)
        {
            Destroy(Stone3[i].gameObject);
        }
    }
    
    /// <summary>
    /// Advances the saved Level by one and marks the new level unlocked with "T". Finishing level 5
    /// or level 10 also sets a vehicle unlock flag. Level 15 or any unlisted value leaves the prefs
    /// unchanged.
    /// </summary>
    void UnlockLevels()
    {
        if(PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetInt("Level",2);
            PlayerPrefs.SetString("LevelTwoUnlock", "T");
        }
        else if(PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetInt("Level", 3);
            PlayerPrefs.SetString("LevelThreeUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetInt("Level", 4);
            PlayerPrefs.SetString("LevelFourUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetInt("Level", 5);
            PlayerPrefs.SetString("LevelFiveUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("Level", 6);
            PlayerPrefs.SetString("LevelSixUnlock", "T");
            PlayerPrefs.SetString("HummerRedUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetInt("Level", 7);
            PlayerPrefs.SetString("LevelSevenUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetInt("Level", 8);
            PlayerPrefs.SetString("LevelEightUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetInt("Level", 9);
            PlayerPrefs.SetString("LevelNineUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("Level", 10);
            PlayerPrefs.SetString("LevelTenUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetInt("Level", 11);
            PlayerPrefs.SetString("LevelElevenUnlock", "T");
            PlayerPrefs.SetString("HummerYellowUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            PlayerPrefs.SetInt("Level", 12);
            PlayerPrefs.SetString("LevelTwelveUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            PlayerPrefs.SetInt("Level", 13);
            PlayerPrefs.SetString("LevelThirteenUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            PlayerPrefs.SetInt("Level", 14);
            PlayerPrefs.SetString("LevelFourteenUnlock", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            PlayerPrefs.SetInt("Level", 15);
            PlayerPrefs.SetString("LevelFifteenUnlock", "T");
        }
    }

}
