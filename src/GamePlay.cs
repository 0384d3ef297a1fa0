/*
 * Runs one gameplay scene of a driving game. Awake picks the environment, mode and level from the
 * static mainmenu selections and the saved "Failmode" value. Start then moves the tagged truck to
 * the matching spawn point and sets the level's countdown. Each frame, Update handles the Escape
 * pause toggle, the brake-pressure slider, the reverse sound and, in mode 0, the countdown that
 * calls GameFailPanel. The other public methods are UI handlers that switch panels, set
 * Time.timeScale, change steering settings and load scenes, sharing the homebtnprsd flag to mark
 * when normal driving is interrupted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public AudioSource Reversesound;
    public AudioClip Hornsound;
    public AudioClip brakesound;
    public AudioClip doorsound;

    public GameObject RearCamimage;

    public Color _defaultcolor;
    public Color _color;


    public GameObject DoorClosebtn;
    public GameObject GamePlayPannel;
    public GameObject FailPannel;
    public GameObject PausePannel;
    public GameObject RateusPanel;
    public GameObject changeCameraButton;

    /// <summary>
    /// Set to false in Start and not read in this class.
    /// </summary>
    public bool cntrlbool;

    /// <summary>
    /// Static, so its value survives scene reloads; this class only prints it when the timer runs
    /// out.
    /// </summary>
    public static bool timebool = true;

    public int index;
    /// <summary>
    /// Static, so Start resets it to 0 on every scene load.
    /// </summary>
    public static int count;

    private bool isGearSwitched;

    [Header("Controllers")]
    public GameObject Jeepplayers;

    public GameObject dummyPlayers;

    public GameObject positions;
    public GameObject parkingpositions;
    public GameObject Tutorialposition;
    public bool cambool;

    [Space(10)]
    [Header("Level Time Stuff")]

    public Text timeText;

    public float timer;

    public AudioSource audio;
    public AudioClip Buttonaudiclip;
    public AudioClip completeaudiclip;
    public AudioClip failaudiclip;
    public AudioClip ExplosionClip;

    [Space(10)]
    [Header("Game Loading Panel")]

    public GameObject LoadingScreenPanel;

    public int checkpointcount;

    public static bool issoundplay;

    //level Manager
    [Header("Level Parents")]

    public GameObject LevelsParent;

    public GameObject LevelsLevel;


    [Space(10)]

    public GameObject ParkingLevels;

    public GameObject TutorialLevel;

    /// <summary>
    /// Camera view index cycled through 0 to 4 by buttonsArgs("cam").
    /// </summary>
    public int indexForCam;

    public bool levelfailbool;
    public bool rewardbool;

    public bool movebool;

    public GameObject MainCamera;
    bool rearcam;
    public GameObject rearCam;
    public GameObject rearmirroron, rearmirroroff;
    public Slider brakepressure;
    /// <summary>
    /// Static so other scripts can read it without a reference; Start clears it because static
    /// values outlive a scene reload.
    /// </summary>
    public static bool brakepress;
    /// <summary>
    /// Counts how often the brake slider passes through the window just below 70 while the brake is
    /// held (see Update).
    /// </summary>
    public int brakepress_counter;


    public GameObject[] enviornment;

    bool reversesound;

    [Header("Player Modes")]
    public GameObject passengermodeOBJ;
    public GameObject parkingmodeOBJ;

    public GameObject TrafficSpawner;


    public static GamePlay instance;

 

    /// <summary>
    /// Guards GameFailPanel so its fail sound, pref write and truck stop run once per fail, even
    /// though Update keeps calling it while the time is at or below zero.
    /// </summary>
    public bool failgamecounter;

    /// <summary>
    /// True while a pause, fail, scene load or service action interrupts normal driving. Update
    /// skips the reverse-sound logic while it is set, and the resume-style handlers clear it.
    /// </summary>
    public  bool homebtnprsd;

    void Awake()
    {

        LoadingScreenPanel.SetActive(false);

        failgamecounter = false;

        homebtnprsd = false;

        // Only environment values 0, 1 and 2 instantiate a prefab; any other value spawns no
        // environment.
        if (mainmenu.currentenv == 0)
        {
            
            Instantiate(enviornment[0]);
            

        }
        else if (mainmenu.currentenv == 1)
        {
            Instantiate(enviornment[1]);

        }
        else if (mainmenu.currentenv == 2)
        {
            Instantiate(enviornment[2]);

        }


        // Assigned in Awake so other scripts' Start methods can already reach GamePlay.instance.
        instance = this;

        // Mode 0 splits on the saved "Failmode": 1 loads the parking level set, 0 loads the
        // passenger levels with traffic. Any other stored value takes neither branch. Levels are
        // 1-based, so child currentlevel - 1 is used, and currentlevel must be at least 1.
        if (mainmenu.currentmode == 0)
        {
            if (PlayerPrefs.GetInt("Failmode") == 1)
            {
                parkingmodeOBJ.SetActive(true);
                TrafficSpawner.SetActive(false);
                passengermodeOBJ.SetActive(false);

                LevelsParent = ParkingLevels.transform.GetChild(mainmenu.currentlevel - 1).gameObject;
                LevelsParent.SetActive(true);
                MainCamera.transform.position = parkingpositions.transform.GetChild(mainmenu.currentlevel - 1).transform.position;
                MainCamera.transform.rotation = parkingpositions.transform.GetChild(mainmenu.currentlevel - 1).transform.rotation;
            }

            if (PlayerPrefs.GetInt("Failmode") == 0)
            {
                passengermodeOBJ.SetActive(true);
                TrafficSpawner.SetActive(true);
                parkingmodeOBJ.SetActive(false);

                LevelsParent = LevelsLevel.transform.GetChild(mainmenu.currentlevel - 1).gameObject;
                LevelsParent.SetActive(true);
                MainCamera.transform.position = positions.transform.GetChild(mainmenu.currentlevel - 1).transform.position;
                MainCamera.transform.rotation = positions.transform.GetChild(mainmenu.currentlevel - 1).transform.rotation;

                PlayerPrefs.SetInt("MainMenu", 0);
            }


        }



        // Mode 2 is the tutorial: all mode objects and traffic stay off, and the camera starts at
        // the single tutorial position.
        if (mainmenu.currentmode == 2)
        {
            parkingmodeOBJ.SetActive(false);
            TrafficSpawner.SetActive(false);
            passengermodeOBJ.SetActive(false);

            TutorialLevel.SetActive(true);

            LevelsParent = TutorialLevel;
            LevelsParent.SetActive(true);
            MainCamera.transform.position = Tutorialposition.transform.position;
            MainCamera.transform.rotation = Tutorialposition.transform.rotation;
        }




        // The chosen truck must be active by the end of Awake because Start finds it with
        // FindGameObjectWithTag, which only returns active objects. Detaching it moves it to the
        // scene root.
        Jeepplayers.transform.GetChild(mainmenu.currentTruck).gameObject.SetActive(true);

        Jeepplayers.transform.GetChild(mainmenu.currentTruck).transform.parent = null;

        if (mainmenu.currentmode == 0 && PlayerPrefs.GetInt("Failmode") == 0)
        {
            // In passenger mode, only level indexes 0, 2, 4, 5, 6 and 9 have a dummy vehicle under
            // the level's first child. The dummy matching currentTruck is switched on.
            if (mainmenu.currentlevel - 1 == 0 || mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 4 ||
                mainmenu.currentlevel - 1 == 5 || mainmenu.currentlevel - 1 == 6 ||  mainmenu.currentlevel - 1 == 9)
            {
                dummyPlayers = LevelsParent.transform.GetChild(0).gameObject;
                dummyPlayers.transform.GetChild(mainmenu.currentTruck).gameObject.SetActive(true);

            }
        }
    }


    public void Reset()
    {



    }

    /// <summary>
    /// Runs after every Awake, so the truck activated there can be found by tag here.
    /// </summary>
    void Start()
    {
        reversesound = false;
        issoundplay = false;
        LoadingScreenPanel.SetActive(false);


        brakepress_counter = 0;
        brakepress = false;

        rearcam = false;

        movebool = false;

        rewardbool = false;




        count = 0;
        levelfailbool = false;

        cntrlbool = false;

        Invoke("Delay", 2f);
        instance = this;



        isGearSwitched = false;

        // Keeps the screen on while driving.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;



        cambool = false;

        index = 0;
        // Expects an active object tagged "RearCam" with at least one child. RearCambtn and
        // RearCambtnoff toggle that child.
        rearCam = GameObject.FindGameObjectWithTag("RearCam").transform.GetChild(0).gameObject;


        // Puts the truck on the same spawn transform the camera was moved to in Awake, chosen by
        // the same mode and "Failmode" rules.
        if (mainmenu.currentmode == 0)
        {
            if (PlayerPrefs.GetInt("Failmode") == 0)
            {
                GameObject.FindGameObjectWithTag("Truck").transform.position = positions.transform.GetChild(mainmenu.currentlevel - 1).transform.position;
                GameObject.FindGameObjectWithTag("Truck").transform.rotation = positions.transform.GetChild(mainmenu.currentlevel - 1).transform.rotation;
            }
            else if (PlayerPrefs.GetInt("Failmode") == 1)
            {
                GameObject.FindGameObjectWithTag("Truck").transform.position = parkingpositions.transform.GetChild(mainmenu.currentlevel - 1).transform.position;
                GameObject.FindGameObjectWithTag("Truck").transform.rotation = parkingpositions.transform.GetChild(mainmenu.currentlevel - 1).transform.rotation;
            }
        }







        if (mainmenu.currentmode == 2)
        {

            GameObject.FindGameObjectWithTag("Truck").transform.position = Tutorialposition.transform.position;
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Tutorialposition.transform.rotation;
            print("tutorialposition");
        }


        // Sets the countdown in seconds per level, and Update counts it down. Parking mode
        // ("Failmode" 1) uses shorter limits. For example, passenger level 1 (index 0) gets 140 s
        // and shows as 02:20. Levels beyond index 9 keep whatever value currenttimeoflevel already
        // had.
        if (mainmenu.currentmode == 0)
        {

            if (PlayerPrefs.GetInt("Failmode") == 0)
            {
                if (mainmenu.currentlevel - 1 == 0)
                {
                    mainmenu.currenttimeoflevel = 140;
                }

                if (mainmenu.currentlevel - 1 == 1)
                {
                    mainmenu.currenttimeoflevel = 295;
                }

                if (mainmenu.currentlevel - 1 == 2)
                {
                    mainmenu.currenttimeoflevel = 270;
                }

                if (mainmenu.currentlevel - 1 == 3)
                {
                    mainmenu.currenttimeoflevel = 310;
                }

                if (mainmenu.currentlevel - 1 == 4)
                {
                    mainmenu.currenttimeoflevel = 323;
                }

                if (mainmenu.currentlevel - 1 == 5)
                {
                    mainmenu.currenttimeoflevel = 243;
                }

                if (mainmenu.currentlevel - 1 == 6)
                {
                    mainmenu.currenttimeoflevel = 288;
                }

                if (mainmenu.currentlevel - 1 == 7)
                {
                    mainmenu.currenttimeoflevel = 160;
                }

                if (mainmenu.currentlevel - 1 == 8)
                {
                    mainmenu.currenttimeoflevel = 181;
                }

                if (mainmenu.currentlevel - 1 == 9)
                {
                    mainmenu.currenttimeoflevel = 365;
                }

            }

            if (PlayerPrefs.GetInt("Failmode") == 1)
            {
                if (mainmenu.currentlevel - 1 == 0)
                {
                    mainmenu.currenttimeoflevel = 70;
                }

                if (mainmenu.currentlevel - 1 == 1)
                {
                    mainmenu.currenttimeoflevel = 70;
                }

                if (mainmenu.currentlevel - 1 == 2)
                {
                    mainmenu.currenttimeoflevel = 90;
                }

                if (mainmenu.currentlevel - 1 == 3)
                {
                    mainmenu.currenttimeoflevel = 100;
                }

                if (mainmenu.currentlevel - 1 == 4)
                {
                    mainmenu.currenttimeoflevel = 70;
                }

                if (mainmenu.currentlevel - 1 == 5)
                {
                    mainmenu.currenttimeoflevel = 125;
                }

                if (mainmenu.currentlevel - 1 == 6)
                {
                    mainmenu.currenttimeoflevel = 185;
                }

                if (mainmenu.currentlevel - 1 == 7)
                {
                    mainmenu.currenttimeoflevel = 125;
                }

                if (mainmenu.currentlevel - 1 == 8)
                {
                    mainmenu.currenttimeoflevel = 75;
                }

                if (mainmenu.currentlevel - 1 == 9)
                {
                    mainmenu.currenttimeoflevel = 105;
                }

            }
        }
    }


    public void CloseDoorbtn() // Door Close button
    {

        DoorClosebtn.SetActive(false);
        homebtnprsd = false;

    }

    public void Delay()
    {
        print("hello");
    }

    #region Cars Controls 

    public void hornOn()
    {
        audio.PlayOneShot(Hornsound, 1f);


    }

    /// <summary>
    /// Raises global gravity to -13.81 while the brake is held. Onbrakeup restores the default
    /// -9.81, and because Physics.gravity affects every rigidbody, both calls must pair up.
    /// </summary>
    public void Onbrakepress() // pointer down of brake button
    {
        brakepress = true;
        print("brakepres" + brakepress);

        Physics.gravity = new Vector3(0, -13.81f, 0);

    }

    public void Onbrakeup() // pointer up of break button - pointer exit
    {
        // The brake sound only plays if pressure exceeds 15. From zero that takes 11 frames of
        // holding (10 × 1.5 = 15 is not enough, 11 × 1.5 = 16.5 is).
        if (brakepressure.value > 15)
        {
            audio.PlayOneShot(brakesound, 0.5f);

        }
        brakepress = false;


        Physics.gravity = new Vector3(0, -9.81f, 0);

    }


    public void DoorSound()
    {

        audio.PlayOneShot(doorsound, 1f);
    }

    #endregion

    void Update()
    {

        // Escape toggles between the gameplay and pause panels, freezing time with timeScale 0 and
        // showing an ad on the way into pause. It does nothing when neither panel is active, for
        // example on the fail screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GamePlayPannel.activeSelf)
            {
                homebtnprsd = true;
                GamePlayPannel.SetActive(false);
                PausePannel.SetActive(true);
                Time.timeScale = 0;
                UnityAdsPlacement.instance.ShowUnityAds();
            }
            else if (PausePannel.activeSelf)
            {
                homebtnprsd = false;
                GamePlayPannel.SetActive(true);
                PausePannel.SetActive(false);
                Time.timeScale = 1;
            }
        }

        // Pressure rises 1.5 per frame while held and falls 1 per frame after release, so it is
        // frame-rate dependent. Starting from 0, the value reaches 69 on the 46th frame, the only
        // step inside the 68 to 70 window, so one ramp from zero adds one to the counter (if the
        // slider's maximum lets it get that high).
        if (brakepress)
        {
            brakepressure.value = brakepressure.value + 1.5f;

            if (brakepressure.value > 68f && brakepressure.value < 70)
            {

                brakepress_counter = brakepress_counter + 1;

            }

        }
        else if (brakepressure.value > 0)
        {
            brakepressure.value = brakepressure.value - 1;
        }



        #region Car Sounds
        if (!homebtnprsd)
        {
            // Direction 1 stops the reverse sound and -1 starts it once. The isPlaying check keeps
            // Play from restarting the clip every frame.
            if (RCC_CarControllerV3.instance.direction == 1)
            {
                Reversesound.Stop();
            }

            if (RCC_CarControllerV3.instance.direction == -1 && !Reversesound.isPlaying)
            {
                Reversesound.Play();
               
            }
        }

        #endregion



        #region Level Time

        if (mainmenu.currentmode == 0)
        {
            // Splits seconds into minutes and whole seconds. For example, 185.7 gives 3 minutes
            // and floor(185.7 - 180) = 5, shown as 03:05.
            int minutes = Mathf.FloorToInt(mainmenu.currenttimeoflevel / 60F);
            int seconds = Mathf.FloorToInt(mainmenu.currenttimeoflevel - minutes * 60);
            timeText.text = string.Format("{00:00}:{01:00}", minutes, seconds);
            // The countdown only advances while the gameplay panel is shown. timeScale 0 on pause
            // or fail also makes deltaTime zero.
            if (GamePlayPannel.active)
            {
                mainmenu.currenttimeoflevel -= Time.deltaTime;
            }

            // Once time reaches zero, the FailPannel check plus failgamecounter keep the fail
            // handling from repeating each frame.
            if (mainmenu.currenttimeoflevel <= 0)
            {
                if (!FailPannel.activeSelf)
                {
                    print("time boool ki value =  " + timebool);
                    GameFailPanel();

                }
            }


        }

        #endregion
    }




    /// <summary>
    /// Loads scene index 2 (this gameplay scene) and puts timeScale back to 1, since the pause and
    /// fail panels leave it at 0 and timeScale is not reset by loading.
    /// </summary>
    public void Restart()  // Restart level
    {

        homebtnprsd = true;

        LoadingScreenPanel.SetActive(true);
        audio.PlayOneShot(Buttonaudiclip, 1f);
        SceneManager.LoadScene(2);
        RCC_UIDashboardButton.cameraangle = false;

        Time.timeScale = 1;

        

        Invoke("interdelay", 0.5f);

    }

    public void interdelay()
    {

        failgamecounter = false;
        InterstitialAdScene.interstitialld = false;
    }

    public void MainMenu() // Main menu
    {
        RCC_UIDashboardButton.cameraangle = false;
        LoadingScreenPanel.SetActive(true);
        audio.PlayOneShot(Buttonaudiclip, 1f);
        failgamecounter = false;
        homebtnprsd = true;
        StartCoroutine("loadLevel");

    }

    /// <summary>
    /// Loads scene index 1 in Single mode and clears the interstitial flag. It is shared by
    /// MainMenu and NextButton, which differ only in that NextButton also sets
    /// mainmenu.levleselect.
    /// </summary>
    public IEnumerator loadLevel()
    {

        SceneManager.LoadScene(1, LoadSceneMode.Single);

        InterstitialAdScene.interstitialld = false;

        yield return new WaitForSeconds(5f);

    }

    public void NextButton() // Next level
    {

        RCC_UIDashboardButton.cameraangle = false;

        LoadingScreenPanel.SetActive(true);
        audio.PlayOneShot(Buttonaudiclip, 1f);
        mainmenu.levleselect = true;
        homebtnprsd = true;
        StartCoroutine("loadLevel");

    }

    /// <summary>
    /// Sets homebtnprsd every call, but the fail work runs only once while failgamecounter stays
    /// false.
    /// </summary>
    public void GameFailPanel()
    {
        homebtnprsd = true;
        if (!failgamecounter)
        {
            failgamecounter = true;
            if (mainmenu.currentmode == 0)
            {
                // Storing "Failmode" 1 makes the next Awake and Start load the parking level set
                // and its shorter time table.
                PlayerPrefs.SetInt("Failmode", 1);
            }


            audio.PlayOneShot(failaudiclip, 1f);
            print("levle fail");
            FailPannel.SetActive(true);
            print("chance khtm");
            GamePlayPannel.SetActive(false);



            // Stops the truck before freezing time: speed 0, high drag and full handbrake, so
            // nothing drifts when timeScale returns to 1.
            GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().speed = 0;
            GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().gameObject.GetComponent<Rigidbody>().drag = 5;
            GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().handbrakeInput = 1;
            Time.timeScale = 0;
        }




    }


    /// <summary>
    /// Same panel switch as the Escape key's pause branch, plus a button click sound.
    /// </summary>
    public void GamePauseButton()
    {

        homebtnprsd = true;
        audio.PlayOneShot(Buttonaudiclip, 1f);
        print("pause button");
        PausePannel.SetActive(true);
        GamePlayPannel.SetActive(false);
        Time.timeScale = 0;
        UnityAdsPlacement.instance.ShowUnityAds();
    }

    public void RearCambtn()
    {
        RearCamimage.SetActive(true);
        rearCam.SetActive(true);
        rearmirroron.SetActive(false);
        rearmirroroff.SetActive(true);


    }


    public void RearCambtnoff() // RearCamOff Button
    {
        rearCam.SetActive(false);
        rearmirroron.SetActive(true);
        rearmirroroff.SetActive(false);
        RearCamimage.SetActive(false);
    }


    public void resumeButton() // back to game 
    {
        homebtnprsd = false;
        audio.PlayOneShot(Buttonaudiclip, 1f);

        GamePlayPannel.SetActive(true);
        PausePannel.SetActive(false);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Plays the click through this object's own AudioSource, then opens the rating page in an
    /// external app or browser.
    /// </summary>
    public void YesButton()
    {
        GetComponent<AudioSource>().PlayOneShot(instance.Buttonaudiclip, 1f);
        print("RateButton Pressed");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");

    }

    /// <summary>
    /// Dismisses the rating prompt and shows the level complete panel owned by PlayerScript.
    /// </summary>
    public void NOButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);

        PlayerScript.instance.LevelCompletePanel.SetActive(true);
        RateusPanel.SetActive(false);
    }



    public void buttonsArgs(string btnName)
    {

        if (btnName == "cam")
        {
            indexForCam++;
            // Wraps 4 to 0 on the next press. The below-zero branch only matters if the public
            // field was set negative elsewhere.
            if (indexForCam >= 5)
                indexForCam = 0;
            else if (indexForCam < 0)
                indexForCam = 4;

        }
    }

    /// <summary>
    /// The three steering handlers all resume play (panels back, timeScale 1) and differ only in
    /// the RCC_Settings flags. tilt turns on accelerometer steering, Steer turns on wheel steering,
    /// and Accelerometer turns both off.
    /// </summary>
    public void tilt()
    {

        homebtnprsd = false;
        audio.PlayOneShot(Buttonaudiclip, 1f);

        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        PausePannel.SetActive(false);
        GamePlayPannel.SetActive(true);
        Time.timeScale = 1;
    }


    public void Steer()
    {
        homebtnprsd = false;
        audio.PlayOneShot(Buttonaudiclip, 1f);

        Time.timeScale = 1;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        RCC_Settings.instance.useAccelerometerForSteering = false;
        PausePannel.SetActive(false);
        GamePlayPannel.SetActive(true);
    }

    public void Accelerometer()
    {
        homebtnprsd = false;
        audio.PlayOneShot(Buttonaudiclip, 1f);

        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        PausePannel.SetActive(false);
        GamePlayPannel.SetActive(true);

        Time.timeScale = 1;
    }






    public void PassengerOK()
    {
        Time.timeScale = 1;

        homebtnprsd = false;

        GamePlayPannel.SetActive(true);
    }

    /// <summary>
    /// Starts the wash timeline and lowers the truck's drag to 0.05. Busstop runs 3 s later in
    /// scaled time to clear homebtnprsd and PlayerScript.BusStop.
    /// </summary>
    public void wash() // washing button
    {
        homebtnprsd = true;
        PlayerScript.instance.Washtimeline.SetActive(true);
        GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().gameObject.GetComponent<Rigidbody>().drag = 0.05f;
        Invoke("Busstop", 3f);


    }


    public void Full() // full button
    {
        homebtnprsd = true;
        GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().gameObject.GetComponent<Rigidbody>().drag = 0.05f;
        // The fuel timeline is the first child of whichever object is tagged "Pump", looked up at
        // press time.
        PlayerScript.instance.petrolpumptimeline = GameObject.FindGameObjectWithTag("Pump").transform.GetChild(0).gameObject;
        PlayerScript.instance.petrolpumptimeline.SetActive(true);

        Invoke("Busstop", 6f);
    }


    public void workshopbutton() // work shop button
    {
        homebtnprsd = true;
        PlayerScript.instance.Workshoptimeline.SetActive(true);
        GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().gameObject.GetComponent<Rigidbody>().drag = 0.05f;
        Invoke("Busstop", 6f);

        // On level index 9 the workshop also switches on the dummy vehicle under the level's
        // second child, matching currentTruck.
        if (mainmenu.currentlevel - 1 == 9)
        {
            dummyPlayers = LevelsParent.transform.GetChild(1).gameObject;
            dummyPlayers.transform.GetChild(mainmenu.currentTruck).gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Invoked by the service handlers to end the stop. It hands driving back by clearing
    /// homebtnprsd and the static PlayerScript.BusStop flag.
    /// </summary>
    public void Busstop()
    {
        homebtnprsd = false;
        PlayerScript.BusStop = false;
    }


}
