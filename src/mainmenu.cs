/*
 * Drives the main menu scene as a chain of panels: main, truck selection, mode, level selection,
 * settings, and a not-enough-coins prompt, with UI buttons and Escape moving between them. Start
 * restores saved coins, volume, owned trucks and unlocked levels from PlayerPrefs. Update redraws
 * the truck models each frame from Truckindex and the truckactive flag. Choices made here (level,
 * truck, environment, mode) go into static fields, which keep their values when loadLevel later
 * loads scene 2 by build index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{

    /// <summary>
    /// The static fields are shared through the class rather than the component, so values set here
    /// are still there after SceneManager.LoadScene replaces this scene.
    /// </summary>
    public static int currentlevel;
    public static float currenttimeoflevel;
    public static int currentTruck;
    public static int currentenv;

    /// <summary>
    /// Starts at 2, the mode that passengerPlay and TutorialPlay also set when they take the
    /// tutorial path.
    /// </summary>
    public static int currentmode=2;
    public GameObject playButton;
    public GameObject playButtonTruck;
    public GameObject BuyButton;

    public Text ScoreText;

    public GameObject mainPanel;
    public GameObject TruckSelectionPanel;
    public GameObject Mode;
    public GameObject LevelSelectionPanel;
    public GameObject settingPanel;
    public GameObject notEnoughCoinsPanel;
    public GameObject Setting;
    public List<int> TruckPrices;

    public GameObject Truck1;
    public GameObject Truck2;
    public GameObject Truck3;
    public GameObject Truck4;

    public GameObject rightButton;
    public GameObject LeftButton;

    /// <summary>
    /// Index 0 to 3 of the truck shown in the selection panel; leftRight keeps it in that range and
    /// wraps it at each end.
    /// </summary>
    public int Truckindex;


    public static bool isSound;
    public AudioSource audio;
    public AudioClip Buttonaudiclip;

    public GameObject lvls;
    public GameObject Trucks;

    /// <summary>
    /// Static flag read once by Start; while it is set, the menu opens on the Mode panel instead of
    /// the main panel, and Start clears it so the next load opens normally.
    /// </summary>
    public static bool levleselect;
    public static bool levleselect1;
    public static mainmenu instance;
    public GameObject Loading;

    public Slider VolumeSlider;
    public GameObject Greenland;
    public GameObject Snow;
    public GameObject Desert;
    public GameObject Levels;
    public GameObject Tutorial;

    private void Awake()
    {
        
    }


    void Start()
    {
		Loading.SetActive (false);
        instance = this;
        truckactive = false;
        

        if (levleselect)
        {
            levleselect = false;
            mainPanel.SetActive(false);
            
            Mode.SetActive(true);
            // Moves on to the next environment and wraps after the third; for example 2 becomes 3,
            // which resets to 0, and that leaves Greenland not interactable.
            currentenv++;
            if (currentenv > 2)
            {
                currentenv = 0;
            }
            if (currentenv <= 2)
            {
                // Same mapping as OnClickEnvBtn: the current environment's button is disabled,
                // Greenland for 0, Snow for 1 and Desert for 2.
                if (currentenv == 0)
                {
                    Greenland.GetComponent<Button>().interactable = false;
                    Desert.GetComponent<Button>().interactable = true;
                    Snow.GetComponent<Button>().interactable = true;
                }
                if (currentenv == 1)
                {
                    Desert.GetComponent<Button>().interactable = true;
                    Snow.GetComponent<Button>().interactable = false;
                    Greenland.GetComponent<Button>().interactable = true;

                }
                if (currentenv == 2)
                {
                    Snow.GetComponent<Button>().interactable = true;
                    Desert.GetComponent<Button>().interactable = false;
                    Greenland.GetComponent<Button>().interactable = true;

                }
            }
        }
        else
        {
            mainPanel.SetActive(true);


        }

        // Puts the time scale back to 1, so a scene that stopped time before returning here does
        // not leave the menu paused.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Truckindex = 0;

        if (PlayerPrefs.GetInt("Truck1") == 1)
        {
            Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Truck2") == 1)
        {
            Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Truck3") == 1)
        {
            Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);

        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows 0 coins.
        ScoreText.text = PlayerPrefs.GetInt("coins").ToString();


        // Uses 1 as the default volume when none was saved; SetVolume is what writes this key.
        AudioListener.volume = PlayerPrefs.GetFloat("Volume", 1f);
        VolumeSlider.value = PlayerPrefs.GetFloat("Volume", 1f);

        // Marks truck 0 as owned on every start, so leftRight always shows it with the play button
        // and never the buy button.
        PlayerPrefs.SetInt("Truck0", 1);

       
        // Unlocks level buttons 0 through the saved "level" value, stopping at index 9 so only ten
        // children of lvls are touched; for example a saved level of 3 enables buttons 0 to 3, and
        // a missing key still enables button 0.
        for (int i = 0; i <= PlayerPrefs.GetInt("level"); i++)
        {
            if (i <= 9)
            {
                lvls.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
           

        }

    }

    /// <summary>
    /// The string comes from the button's inspector event; "1", "2" and "3" map to environments 0,
    /// 1 and 2, and any other value changes nothing.
    /// </summary>
    public void OnClickEnvBtn(string envnum)
    {
       

        switch (envnum)
        {
            case "1":
                currentenv = 0;
                Greenland.GetComponent<Button>().interactable = false;
                Desert.GetComponent<Button>().interactable = true;
                Snow.GetComponent<Button>().interactable = true;


                break;
            case "2":
                currentenv = 1;
                Desert.GetComponent<Button>().interactable = true;
                Snow.GetComponent<Button>().interactable = false;
                Greenland.GetComponent<Button>().interactable = true;


                break;
            case "3":
                currentenv = 2;
                Snow.GetComponent<Button>().interactable = true;
                Desert.GetComponent<Button>().interactable = false;
                Greenland.GetComponent<Button>().interactable = true;


                break;
        }
    }

    /// <summary>
    /// True while a truck model should be visible; Buttons, Truckselection and the Escape handling
    /// switch it together with TruckSelectionPanel.
    /// </summary>
    public bool truckactive;
    // Update is called once per frame
    void Update()
    {

		// Checked every frame, so once "Tutor" is saved as 1 the Tutorial object stays hidden and
		// Levels stays shown for the rest of the scene.
		if(PlayerPrefs.GetInt("Tutor")==1)
		{
			Tutorial.SetActive (false);
			Levels.SetActive (true);
		}

        // Shows only the truck that matches Truckindex and hides the other three, so this frame's
        // model follows every leftRight change.
        if (truckactive)
        {
            if (Truckindex == 0)
            {
                Truck1.SetActive(true);
                Truck2.SetActive(false);
                Truck3.SetActive(false);
                Truck4.SetActive(false);
            }
            if (Truckindex == 1)
            {
                Truck2.SetActive(true);
                Truck1.SetActive(false);
                Truck3.SetActive(false);
                Truck4.SetActive(false);
            }
            if (Truckindex == 2)
            {
                Truck3.SetActive(true);
                Truck1.SetActive(false);
                Truck2.SetActive(false);
                Truck4.SetActive(false);
            }
            if (Truckindex == 3)
            {
                Truck4.SetActive(true);
                Truck1.SetActive(false);
                Truck2.SetActive(false);
                Truck3.SetActive(false);
            }
        }
       

        if (!truckactive)
        {
            if (Truckindex == 0)
            {
                Truck1.SetActive(false);
            }
            if (Truckindex == 1)
            {
                Truck2.SetActive(false);
            }
            if (Truckindex == 2)
            {
                Truck3.SetActive(false);
            }
            if (Truckindex == 3)
            {
                Truck4.SetActive(false);
            }

        }
        // Escape goes back one step through the same panel chain as the "back" button, but without
        // the click sound.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
                if (TruckSelectionPanel.activeSelf)
                {
                    truckactive = false;
                    TruckSelectionPanel.SetActive(false);
                    mainPanel.SetActive(true);

                }
                else if (Mode.activeSelf)
                {
                            truckactive = true;
                            Mode.SetActive(false);
                            TruckSelectionPanel.SetActive(true);
                }
                else if (LevelSelectionPanel.activeSelf)
                {
                                LevelSelectionPanel.SetActive(false);
                                Mode.SetActive(true);
                        }
                        else if (settingPanel.activeSelf)
                        {
                            settingPanel.SetActive(false);
                                mainPanel.SetActive(true);
                        }
        }

        
    }

    /// <summary>
    /// Handles several UI buttons through one method by comparing string names; a name that matches
    /// no branch does nothing.
    /// </summary>
    public void Buttons(string btn_name)
    {
        if (btn_name == "play")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);
            truckactive = true;
            mainPanel.SetActive(false);
            TruckSelectionPanel.SetActive(true);
        }

        if (btn_name == "back")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);
            if (TruckSelectionPanel.activeSelf)
            {
                truckactive = false;
                TruckSelectionPanel.SetActive(false);
                mainPanel.SetActive(true);

            }
            else if (Mode.activeSelf)
            {
                truckactive = true;

                Mode.SetActive(false);
                TruckSelectionPanel.SetActive(true);

            }
            else if (LevelSelectionPanel.activeSelf)
            {
                LevelSelectionPanel.SetActive(false);
                Mode.SetActive(true);
            }
            else if (settingPanel.activeSelf)
            {
                settingPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
        }

        else if(btn_name == "setting")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);
            settingPanel.SetActive(true);            
            mainPanel.SetActive(false);      
        }

        else if (btn_name == "Ok")
        {
           
          
            truckactive = true;
            audio.PlayOneShot(Buttonaudiclip, 1f);
            notEnoughCoinsPanel.SetActive(false);
            TruckSelectionPanel.SetActive(true);
            print("not enough coins closed");
        }

        else if (btn_name == "Buy")
        {
           
            audio.PlayOneShot(Buttonaudiclip, 1f);
            print("Buy Button should be active");
            if (TruckSelectionPanel.activeSelf)
            {
                // TruckPrices is indexed by Truckindex, so it needs an entry for each index 0 to
                // 3. For example, 500 coins and a price of 300 leave 200 saved, and the truck at
                // the current index is saved as owned under "Truck" plus its index.
                if (PlayerPrefs.GetInt("coins") >= TruckPrices[Truckindex])
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - TruckPrices[Truckindex]);
                    PlayerPrefs.SetInt("Truck" + Truckindex, 1);
                    ScoreText.text = PlayerPrefs.GetInt("coins").ToString();


                    if (PlayerPrefs.GetInt("Truck1") == 1)
                    {
                        Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);

                    }
                    if (PlayerPrefs.GetInt("Truck2") == 1)
                    {
                        Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);
                    }
                    if (PlayerPrefs.GetInt("Truck3") == 1)
                    {
                        Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);
                    }


                    // After a purchase the play button replaces the buy button straight away, the
                    // same state leftRight sets for an owned truck.
                    playButtonTruck.SetActive(true);
                    BuyButton.SetActive(false);
                }
                else
                {
                    // When coins are short, the selection panel and truck model are swapped for
                    // the prompt; the "Ok" branch undoes this.
                    truckactive = false;
                    notEnoughCoinsPanel.SetActive(true);
                    TruckSelectionPanel.SetActive(false);
                    print("not enough coins pannel");

                }
            }

        }
        else if (btn_name == "rateUs")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);
			print ("RateButton Pressed");
						
			// Opens an external store page through the platform's URL handler.
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.driverapp");
		}
		else if (btn_name == "more")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);
            print("MoreButton Pressed");
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
        }
    }

    public void levelselection(int level)
    {
		Loading.SetActive (true);
        LevelSelectionPanel.SetActive(false);
        currentlevel = level;
        GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1f);
        // Invoke finds the method by its name as a string, so renaming loadLevel stops the load
        // without any compile error; the 5-second delay keeps the Loading panel on screen until
        // then.
        Invoke("loadLevel", 5f);

        print(currentlevel);


    }
    public void loadLevel()
    {
        // Every mode from 0 to 2 loads scene index 2; any other currentmode value loads nothing.
        if (currentmode == 0)
        {

            SceneManager.LoadScene(2);
        }
        else if (currentmode == 1)
        {

            SceneManager.LoadScene(2);
        }
        else if (currentmode == 2)
        {
            SceneManager.LoadScene(2);
        }
    }

    public void Truckselection()
    {      
            audio.PlayOneShot(Buttonaudiclip, 1f);
            truckactive = false;
            // Copies the shown truck into the static currentTruck, so the choice survives the
            // scene load.
            currentTruck = Truckindex;
            Mode.SetActive(true);
            TruckSelectionPanel.SetActive(false);
        print(currentTruck);
    }

    public void leftRight(string indx)
    {
        if (TruckSelectionPanel.activeSelf)
        {
            if (indx == "right")
            {
                audio.PlayOneShot(Buttonaudiclip, 1f);
                Truckindex += 1;
            }
            else if (indx == "left")
            {
                audio.PlayOneShot(Buttonaudiclip, 1f);
                Truckindex -= 1;
            }

            // Wraps the index in both directions; for example right from 3 gives 4, which becomes
            // 0, and left from 0 gives -1, which becomes 3.
            if (Truckindex > 3)
            {
                Truckindex = 0;
            }
            else if (Truckindex < 0)
            {
                Truckindex = 3;
            }

            // Hides every child of Trucks before showing the chosen one, so only one truck entry
            // is active at a time.
            foreach (Transform t in Trucks.transform)
            {
                t.gameObject.SetActive(false);
            }

            // The chosen truck's first child is shown only when the truck is not owned, and the
            // buy and play buttons switch to match.
            if (PlayerPrefs.GetInt("Truck" + Truckindex) == 1)
            {
                playButtonTruck.SetActive(true);
                BuyButton.SetActive(false);
                Trucks.transform.GetChild(Truckindex).gameObject.SetActive(true);
                Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                BuyButton.SetActive(true);
                playButtonTruck.SetActive(false);
                Trucks.transform.GetChild(Truckindex).gameObject.SetActive(true);
                Trucks.transform.GetChild(Truckindex).transform.GetChild(0).gameObject.SetActive(true);
            }

        }
    }

    public void passengerPlay()
    {
        // Once "Tutor" is saved as 1, the player goes to level selection in mode 0; otherwise mode
        // 2 is loaded directly after 3 seconds, without choosing a level.
        if (PlayerPrefs.GetInt("Tutor") == 1)
        {
            currentmode = 0;
            LevelSelectionPanel.SetActive(true);
            lvls.SetActive(true);
            Mode.SetActive(false);
        }
        else
        {
            currentmode = 2;
			Loading.SetActive (true);
            Invoke("loadLevel", 3f);


        }
    }
    /// <summary>
    /// Sets mode 0 and disables the Levels button, so the selected choice is the one that can't be
    /// pressed; TutorialPlay does the reverse.
    /// </summary>
    public void LevelsPlay()
    {
		currentmode = 0;
		Levels.GetComponent<Button> ().interactable = false;
		Tutorial.GetComponent <Button>().interactable = true;

    }

    public void TutorialPlay()
    {
		currentmode = 2;
        Tutorial.GetComponent<Button>().interactable = false;
        Levels.GetComponent<Button>().interactable = true;

    }

    public void tilt()
    {
        // Sets the two steering flags on the shared RCC_Settings instance so that only the
        // accelerometer flag is on; Steer turns on only the wheel flag and Accelerometer turns
        // both off.
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;

        // Each steering option then closes settings and shows the main panel again.
        settingPanel.SetActive(false);
        Setting.SetActive(true);
        mainPanel.SetActive(true);
        Time.timeScale = 1;

    }

    public void Steer()
    {
        Time.timeScale = 1;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        RCC_Settings.instance.useAccelerometerForSteering = false;


        settingPanel.SetActive(false);
        Setting.SetActive(true);
        mainPanel.SetActive(true);

    }

    public void Accelerometer()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        settingPanel.SetActive(false);
        Setting.SetActive(true);
        mainPanel.SetActive(true);
        Time.timeScale = 1;
    }

    public void SetVolume(float value)
    {
        // Reads the slider directly and ignores the value argument; the saved "Volume" is what
        // Start applies on the next load.
        AudioListener.volume = VolumeSlider.value;

        PlayerPrefs.SetFloat("Volume", VolumeSlider.value);

    }
}
