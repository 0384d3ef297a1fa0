/*
 * Runs the player truck's level rules each frame. It turns the static damage count into a health
 * bar fill for the current truck type, schedules a fail call when that fill reaches zero, and
 * checks whether all four wheel colliders rest on ground with a stop tag: workshop, passenger,
 * wash point, pump, wash, fuel or win. The static BusStop flag gates most stops, so a stop's
 * actions run once until Busstop, GoAway or Start clears it. Collisions add damage or start
 * failure, and triggers advance a chain of checkpoints and schedule completion. LevelComplete
 * saves progress and coins in PlayerPrefs, swaps panels through GamePlay.instance, freezes time
 * and shows an ad.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{



    public GameObject hinttext;
    public GameObject Healthbar;
    public GameObject LevelCompletePanel;
    public Text ScoreText;
    public bool LevelCompletebool;

    public Vector3 value;
    public static int coins = 0;
    public static PlayerScript instance;
    public static int count;

  /// <summary>
  /// Read in Update. A stop counts only when every one of the four wheels reports a ground hit on a
  /// collider with the expected tag.
  /// </summary>
  public  WheelCollider fl, fr, rl, rr;
    public bool PickupBool;
    public bool PickupBool1;
    public bool PickupBool2;
    public static bool droppassenger;
    public bool dropbool;
    /// <summary>
    /// Static, so it is shared by every PlayerScript and survives scene loads until Start resets
    /// it. While it is true, each stop check in Update except Fuel is skipped, so that stop's
    /// actions fire once.
    /// </summary>
    public static bool BusStop;
    public float i = 1;
    /// <summary>
    /// Seconds to fill the fuel image from empty. Each frame on a Fuel zone adds deltaTime /
    /// waitTime, so at 60 fps with 6 s that is about 0.0028 per frame.
    /// </summary>
    public float waitTime = 6.0f;
    public GameObject Fuelslider;
    public static int countertruck;
    public bool pickupPassenger;
    /// <summary>
    /// Index of the checkpoint child that is currently shown. Each trigger tagged ck moves it
    /// forward.
    /// </summary>
    public int counterchkpoint;
    public GameObject checkPoints;
    public GameObject barrierstimeline;
    public GameObject Timeline;
    public GameObject PassengerButton;
    public GameObject WashButton;
    public GameObject Washtimeline;
    public GameObject petrolpumptimeline;
    public GameObject fullfuel;


    public GameObject Workshoptimeline;
    public GameObject pumpstop;
    public GameObject workshopbtn;
    /// <summary>
    /// Counts TrafficCar collisions. Update reads it to choose the health fill and to decide when
    /// to fail.
    /// </summary>
    public static int damagecounter;

    /// <summary>
    /// The lookups run only in mode 0 outside fail mode. Levels are compared as currentlevel - 1,
    /// so currentlevel 3 gives 2 and enables the wash lookup. Each tagged object must exist and
    /// have a child, or the chain of calls throws.
    /// </summary>
    void Awake()
    {


        if (mainmenu.currentmode == 0 &&PlayerPrefs.GetInt("Failmode") == 0)
        {
            if (mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 4)
            {
                Washtimeline = GameObject.FindGameObjectWithTag("washtimeline").transform.GetChild(0).gameObject;
            }
            if (mainmenu.currentlevel - 1 == 6|| mainmenu.currentlevel - 1 == 9)
            {
                Workshoptimeline = GameObject.FindGameObjectWithTag("workshoptimeline").transform.GetChild(0).gameObject;
            }

            Timeline = GameObject.FindGameObjectWithTag("timeline");
        }
    }
    /// <summary>
    /// Static fields keep their values across scene loads, so every one of them is reset here.
    /// Setting instance makes this component reachable through PlayerScript.instance.
    /// </summary>
    void Start()
    {
        damagecounter = 0;
        BusStop = false;
        droppassenger = false;
        countertruck = 0;
        dropbool = false;
        PickupBool = false;
        PickupBool1 = false;
        PickupBool2 = false;
        count = 0;
        instance = this;
       coins = 0;
        LevelCompletebool = false;
    }

    public void Update()
    {
        // checkPoints is searched for by tag on each frame until it is found, or again after it
        // has been destroyed.
        if (mainmenu.currentmode == 0 || mainmenu.currentmode == 2)
        {
            if (checkPoints == null)
            {
                checkPoints = GameObject.FindGameObjectWithTag("CheckParent");

            }
        }
        // The ifs are not chained with else, so a later threshold overwrites an earlier one. For
        // example, truck 0 with 5 hits passes >=2 and >=4 and ends at 0.4. A count of 1 matches no
        // branch and leaves the previous fill.
        if (mainmenu.currentmode == 0 && mainmenu.currentTruck == 0)
        {
            if (damagecounter ==0)
            {
                Healthbar.GetComponent<Image>().fillAmount = 1.0f;
            }
            if (damagecounter >= 2)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.7f;
            }
            if (damagecounter >= 4)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.4f;
            }
            if (damagecounter >= 6)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.0f;
                // This runs on every frame while the count holds, so a call is queued only while
                // none is pending.
                if (!IsInvoking("Explossion")) Invoke("Explossion",1.5f);
            }
        }
        // Truck 1 fails at 8 hits, and 7 hits leaves the fill at 0.2.
        if (mainmenu.currentmode == 0 && mainmenu.currentTruck == 1)
        {
            if (damagecounter == 0)
            {
                Healthbar.GetComponent<Image>().fillAmount = 1.0f;
            }
            if (damagecounter >= 2)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.8f;
            }
            if (damagecounter >= 4)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.5f;
            }
            if (damagecounter >= 6)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.2f;
            }
            if (damagecounter >= 8)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.0f;
                if (!IsInvoking("Explossion")) Invoke("Explossion", 1.5f);
            }
        }
        // Truck 2 steps down by 0.2 for every two hits and fails at 10.
        if (mainmenu.currentmode == 0 && mainmenu.currentTruck == 2)
        {
            if (damagecounter == 0)
            {
                Healthbar.GetComponent<Image>().fillAmount = 1.0f;
            }
           
            if (damagecounter >= 2)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.8f;
            }
            if (damagecounter >=4)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.6f;
            }
            if (damagecounter >=6)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.4f;
            }
            if (damagecounter >=8)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.2f;
            }
            if (damagecounter >= 10)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.0f;
                if (!IsInvoking("Explossion")) Invoke("Explossion", 1.5f);
            }
        }
        // Truck 3 fails at 12 hits, with uneven steps of 0.9, 0.7, 0.5, 0.2 and 0.1.
        if (mainmenu.currentmode == 0 && mainmenu.currentTruck ==3)
        {
            if (damagecounter == 0)
            {
                Healthbar.GetComponent<Image>().fillAmount = 1.0f;
            }
            if (damagecounter >= 2)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.9f;
            }

            if (damagecounter >= 4)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.7f;
            }
            if (damagecounter >= 6)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.5f;
            }
            if (damagecounter >= 8)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.2f;
            }
            if (damagecounter >= 10)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.1f;
            }
            if (damagecounter >= 12)
            {
                Healthbar.GetComponent<Image>().fillAmount = 0.0f;
                if (!IsInvoking("Explossion")) Invoke("Explossion", 1.5f);
            }
        }



        // Stop zones apply only in mode 0 outside fail mode. The Win check after this block runs
        // in every mode.
        if (mainmenu.currentmode == 0 && PlayerPrefs.GetInt("Failmode")==0)
        {
            // Workshop stop for currentlevel 7 or 10. Drag 20 brakes the truck, the button
            // appears, and Busstop reopens the stops 4 s later.
            if (mainmenu.currentlevel - 1 == 6 || mainmenu.currentlevel - 1 == 9)
            {
                WheelHit hit;
                // hit is overwritten by each GetGroundHit. Because && short-circuits, each tag is
                // tested right after its own wheel's hit is read, and any wheel off the ground
                // fails the whole test.
                if ((fl.GetGroundHit(out hit) && hit.collider.tag == "workshop") &&
                    (fr.GetGroundHit(out hit) && hit.collider.tag == "workshop") &&
                    (rl.GetGroundHit(out hit) && hit.collider.tag == "workshop") &&
                    (rr.GetGroundHit(out hit) && hit.collider.tag == "workshop"))
                {
                    if (!BusStop)
                    {
                        print("Tag Entered");
                        GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 20;
                        workshopbtn.SetActive(true);
                      
                        BusStop = true;
                        Invoke("Busstop", 4);
                    }
                }
            }

            // Passenger stop for currentlevel 2 to 10. Nothing here schedules Busstop, so BusStop
            // stays set until other code clears it.
            if (mainmenu.currentlevel - 1 == 1 || mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 3 || mainmenu.currentlevel - 1 == 4 || mainmenu.currentlevel - 1 == 5 || mainmenu.currentlevel - 1 == 6 || mainmenu.currentlevel - 1 == 7 || mainmenu.currentlevel - 1 == 8 || mainmenu.currentlevel - 1 == 9)
            {


                WheelHit hit;
                if ((fl.GetGroundHit(out hit) && hit.collider.tag == "wheelFL") &&
                    (fr.GetGroundHit(out hit) && hit.collider.tag == "wheelFR") &&
                    (rl.GetGroundHit(out hit) && hit.collider.tag == "wheelRL") &&
                    (rr.GetGroundHit(out hit) && hit.collider.tag == "wheelRR"))
                {
                    if (!BusStop)
                    {
                        print("Tag Entered");
                        GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 20;
                        PassengerButton.SetActive(true);
                        BusStop = true;
                    }
                }
            }

            // Wash-point stop for currentlevel 3 and 5, which are the same levels whose wash
            // timeline Awake looks up.
            if (mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 4)
            {
                WheelHit hit;
                if ((fl.GetGroundHit(out hit) && hit.collider.tag == "servicepoint") &&
                    (fr.GetGroundHit(out hit) && hit.collider.tag == "servicepoint") &&
                    (rl.GetGroundHit(out hit) && hit.collider.tag == "servicepoint") &&
                    (rr.GetGroundHit(out hit) && hit.collider.tag == "servicepoint"))
                {
                    if (!BusStop)
                    {
                        print("bus Entered");
                        GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 20;

                        WashButton.SetActive(true);

                        BusStop = true;
                    }
                }
            }



            //=====Level 1 Petrol Pump Condition

            if (mainmenu.currentlevel - 1 == 0 || mainmenu.currentlevel - 1 == 5 || mainmenu.currentlevel - 1 == 9)
            {
                // Pump stop for currentlevel 1, 6 and 10. Each wheel needs its own per-corner tag,
                // so the truck must be parked in the right spot and facing the right way.
                WheelHit hit;
                if ((fl.GetGroundHit(out hit) && hit.collider.tag == "wheelflpump") &&
                    (fr.GetGroundHit(out hit) && hit.collider.tag == "wheelfrpump") &&
                    (rl.GetGroundHit(out hit) && hit.collider.tag == "wheelrlpump") &&
                    (rr.GetGroundHit(out hit) && hit.collider.tag == "wheelrrpump"))
                {
                    if (!BusStop)
                    {
                        print("bus Entered");
                        GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 20;
                        fullfuel.SetActive(true);


                        BusStop = true;
                    }
                }
            }



            // The Wash zone works on any level in this mode. Drag 5 slows the truck, wash() hides
            // the effect and restores drag after 3 s, and Busstop reopens the stops after 7 s.
            WheelHit hitt;
            if ((fl.GetGroundHit(out hitt) && hitt.collider.tag == "Wash") &&
           (fr.GetGroundHit(out hitt) && hitt.collider.tag == "Wash") &&
           (rl.GetGroundHit(out hitt) && hitt.collider.tag == "Wash") &&
           (rr.GetGroundHit(out hitt) && hitt.collider.tag == "Wash"))
            {
                if (!BusStop)
                {
                    GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 5;
                    GameObject.FindGameObjectWithTag("Wash").transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("wash", 3f);
                    BusStop = true;
                    Invoke("Busstop", 7f);
                }

            }
            // BusStop is not set here, so while all wheels stay on Fuel this block runs on every
            // frame. The fill keeps growing, and Image keeps fillAmount within 0 to 1. A fuel call
            // is also queued on every frame, and each one hides the child and resets drag 6 s
            // later.
            WheelHit fHit;
            if ((fl.GetGroundHit(out fHit) && fHit.collider.tag == "Fuel") &&
           (fr.GetGroundHit(out fHit) && fHit.collider.tag == "Fuel") &&
           (rl.GetGroundHit(out fHit) && fHit.collider.tag == "Fuel") &&
           (rr.GetGroundHit(out fHit) && fHit.collider.tag == "Fuel"))
            {
                if (!BusStop)
                {
                    GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 5;
                    Fuelslider.GetComponent<UnityEngine.UI.Image>().fillAmount += (1f / waitTime) * Time.deltaTime;
                    GameObject.FindGameObjectWithTag("Fuel").transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("fuel", 6f);

                }

            }

        }
        // Win by wheel position. Drag 20 stops the truck and DeActSlider completes the level at
        // once.
        WheelHit df;
        if ((fl.GetGroundHit(out df) && df.collider.tag == "Win") &&
       (fr.GetGroundHit(out df) && df.collider.tag == "Win") &&
       (rl.GetGroundHit(out df) && df.collider.tag == "Win") &&
       (rr.GetGroundHit(out df) && df.collider.tag == "Win"))
        {
            if (!BusStop)
            {
                print("Tag Entered");
                GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 20;
                DeActSlider();

                BusStop = true;
            }
        }
    }
    /// <summary>
    /// LevelComplete does nothing unless the flag is set, so the flag has to be raised first.
    /// </summary>
    void DeActSlider()
    {
        LevelCompletebool = true;
        LevelComplete();
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it would silently stop the delayed reset.
    /// </summary>
    public void Busstop()
    {

        BusStop = false;
    }

    public void wash()
    {
        GameObject.FindGameObjectWithTag("Wash").transform.GetChild(0).gameObject.SetActive(false);
        // 0.05 is the normal drag that is restored after every stop.
        GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 0.05f;
    }

    public void fuel()
    {
        GameObject.FindGameObjectWithTag("Fuel").transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 0.05f;
    }
    /// <summary>
    /// Each pickup flag brakes the truck only while its speed is at most 10. The method then clears
    /// PickupBool1, PickupBool2 and BusStop, but not PickupBool, and sets drag to 0.05, so the drag
    /// set above does not last past the call.
    /// </summary>
    void GoAway()
    {
        if (PickupBool)
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed <= 10.0f)
            {
                GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 5;
                print("checkPoint collected");
            }
        }
        else
        {

        }

        if (PickupBool1)
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed <= 10.0f)
            {
                GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 5;

                print("checkPoint collected");
            }
        }
        else
        {

        }

        if (PickupBool2)
        {
            if (gameObject.GetComponent<RCC_CarControllerV3>().speed <= 10.0f)
            {
                GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 5;
                print("checkPoint collected2222");
            }
        }
        else
        {
            print("try againm");
        }

        PickupBool1 = false;
        PickupBool2 = false;
        BusStop = false;
        gameObject.GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 0.05f;
    }

    void FixedUpdate()
    {
    }

    /// <summary>
    /// Runs once for each time the flag is raised, because it clears LevelCompletebool near its
    /// end. Repeated calls do nothing until the flag is set again.
    /// </summary>
    public void LevelComplete()
	{
		if (LevelCompletebool)
		{
			// Levels 3 and 10 show the rating panel instead of the level-complete panel.
			if (mainmenu.currentlevel == 3 || mainmenu.currentlevel == 10) // 3 and 10 level custom rating system
			{
				GamePlay.instance.RateusPanel.SetActive(true);
				GamePlay.instance.GamePlayPannel.SetActive(false);
			}


			else
			{
				if (mainmenu.currentlevel >= 4)
				{
					hinttext.SetActive(true);
				}
				LevelCompletePanel.SetActive(true);
				GamePlay.instance.GamePlayPannel.SetActive(false);
			}

            print("Game Complete");
            if (mainmenu.currentmode == 0)
            {
                if (PlayerPrefs.GetInt("Failmode") == 0)
                {
                    // The saved level only moves forward. If stored "level" is 5 and level 3 is
                    // finished, it stays 5.
                    if (mainmenu.currentlevel >= PlayerPrefs.GetInt("level"))
                    {
                        PlayerPrefs.SetInt("level", mainmenu.currentlevel);
                        print("Level");
                    }
                }
                PlayerPrefs.SetInt("Failmode", 0);
            }
            if (mainmenu.currentmode == 2)
            {
                PlayerPrefs.SetInt("Tutor", 1);
                PlayerPrefs.SetInt("Failmode", 0);
            }

            // Every completion adds 500 coins to the saved total, and the text shows the new
            // value.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 500);

            ScoreText.text = PlayerPrefs.GetInt("coins").ToString();
            // Drag 50 holds the truck still on the complete screen.
            GameObject.FindGameObjectWithTag("Truck").GetComponent<RCC_CarControllerV3>().GetComponent<Rigidbody>().drag = 50;

            LevelCompletebool = false;
            GamePlay.instance.GamePlayPannel.SetActive(false);

            // A time scale of 0 pauses physics, Invoke timers and deltaTime-driven updates until
            // other code restores it.
            Time.timeScale = 0;
            UnityAdsPlacement.instance.ShowUnityAds();

        }
	}
    /// <summary>
    /// Either fail tag fails the level after 1.5 s. Each new contact with a TrafficCar adds one
    /// hit, and Update turns that count into health.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "FailPoint")
        {
            print("GameOver");
            Invoke("Explossion",1.5f);
        }
        if (col.gameObject.tag == "FailPoint1")
        {
            print("GameOver");
            Invoke("Explossion", 1.5f);
        }
        if (col.gameObject.tag == "TrafficCar")
        {
            print("takar");
            damagecounter++;
        }

    }
    /// <summary>
    /// Called by name through Invoke, so the name must stay as it is.
    /// </summary>
    public void Explossion()
    {
        GamePlay.instance.GameFailPanel();
    }
    //Collider Trigger Inter
    public void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "timebarrier")
        {
            barrierstimeline.SetActive(true);
        }

        // With 3 children, hits 1 and 2 show child 1 and child 2. Hit 3 resets the index to 0 and
        // destroys the parent. Destroy takes effect after this frame, so the loop and GetChild
        // below still run on the parent.
        if (col.tag == "ck")
        {
            counterchkpoint++;
            Debug.Log("Counter Val " + counterchkpoint);
            if (counterchkpoint >= checkPoints.transform.childCount)
            {
                counterchkpoint = 0;
                Destroy(checkPoints);

            }
            foreach (Transform T in checkPoints.transform)
            {
                T.gameObject.SetActive(false);
                Debug.Log("fallll");
            }
           
            if (counterchkpoint < checkPoints.transform.childCount)
            {
                checkPoints.transform.GetChild(counterchkpoint).gameObject.SetActive(true);

            }


        }
        else
        {
            Debug.Log("Counter Still ");
        }

        // Completion is skipped while the fail panel is showing. Otherwise the flag is set now and
        // DeActSlider completes the level 3 s later.
        if(col.gameObject.tag == "Win" && GamePlay.instance.FailPannel.activeSelf == false)
        {
            print("Win e");
            Invoke("DeActSlider",3.0f);


            print("Level Complete");
            print("bndy utario");
            LevelCompletebool = true;
 
        }
  
    }
}
