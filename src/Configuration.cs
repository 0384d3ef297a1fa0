/*
 * Shows and raises a per-truck speed level kept in PlayerPrefs under the keys speed1 to speed4,
 * which belong to mainmenu.instance.Truckindex 0 to 3. Update redraws the Speedconfig bar each
 * frame from the stored level of the selected truck. The public speedplus steps that level up by
 * one and writes it back, so a raised level or a switched truck shows on screen by the next frame.
 * Levels run 0 to 3, and the bar is filled to 0.3 plus 0.1 per level; at the top level the bar's
 * first child is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Configuration : MonoBehaviour {
    /// <summary>
    /// Needs an Image component, since both methods write its fillAmount, and at least one child,
    /// which is reached through GetChild(0); if either is missing, the first access throws.
    /// </summary>
    public GameObject Speedconfig;

	// Use this for initialization
	void Start () {

        // A key that was never set reads as 0 here and in every later GetInt call made without a
        // default, so a truck with no saved level starts at level 0.
        PlayerPrefs.GetInt("speed1", 0);
        PlayerPrefs.GetInt("speed2", 0);
        PlayerPrefs.GetInt("speed3", 0);
        PlayerPrefs.GetInt("speed4", 0);

    }
	
	// Update is called once per frame
	void Update () {

        // Reapplied every frame so the bar follows the currently selected truck. A Truckindex
        // outside 0–3 matches no branch and leaves the bar and its child as they were.
        if (mainmenu.instance.Truckindex == 0)
        {
            // Level 0 gives a fill of 0.3, and each level adds 0.1 (1 gives 0.4, 2 gives 0.5).
            // These are separate ifs, but the stored value does not change between them, so at
            // most one matches; a value below 0 or above 3 matches none.
            if (PlayerPrefs.GetInt("speed1") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.3f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed1") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed1") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            // Level 3 is the top level: the child is hidden here, and speedplus has no step beyond
            // it.
            if (PlayerPrefs.GetInt("speed1") == 3)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        // Same table as for truck 0, but read from speed2; trucks 2 and 3 read speed3 and speed4.
        if (mainmenu.instance.Truckindex == 1)
        {
            if (PlayerPrefs.GetInt("speed2") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.3f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed2") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed2") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed2") == 3)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if (mainmenu.instance.Truckindex == 2)
        {
            if (PlayerPrefs.GetInt("speed3") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.3f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed3") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed3") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed3") == 3)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if (mainmenu.instance.Truckindex == 3)
        {
            if (PlayerPrefs.GetInt("speed4") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.3f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed4") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed4") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("speed4") == 3)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Advances the selected truck's level one step and saves it, setting the fill at once instead
    /// of waiting for Update. Only the block matching Truckindex runs, because nothing here changes
    /// the index. At level 3 no branch matches and the call does nothing, so the level never passes
    /// 3.
    /// </summary>
    public void speedplus()
    {
        if (mainmenu.instance.Truckindex == 0)
        {
            // Logs a tag for the selected slot to the Unity console; it does not affect the level.
            print("bus1");
            // Example: with speed1 at 1, this test fails and the next passes, which sets the fill
            // to 0.5 and stores 2. The else-if chain is needed here: with separate ifs, the value
            // just stored would pass the next test and climb to 3 in one call.
            if (PlayerPrefs.GetInt("speed1") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                PlayerPrefs.SetInt("speed1", 1);
            }
            else if (PlayerPrefs.GetInt("speed1") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                PlayerPrefs.SetInt("speed1", 2);
            }
            else if (PlayerPrefs.GetInt("speed1") == 2)
            {
                // The last step also hides the child, matching what Update shows for level 3.
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetInt("speed1", 3);
            }
        }
        if (mainmenu.instance.Truckindex == 1)
        {
            print("bus2");
            if (PlayerPrefs.GetInt("speed2") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                PlayerPrefs.SetInt("speed2", 1);
            }
            else if (PlayerPrefs.GetInt("speed2") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                PlayerPrefs.SetInt("speed2", 2);
            }
            else if (PlayerPrefs.GetInt("speed2") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetInt("speed2", 3);
            }
        }
        if (mainmenu.instance.Truckindex == 2)
        {
            print("bus3");
            if (PlayerPrefs.GetInt("speed3") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                PlayerPrefs.SetInt("speed3", 1);
            }
            else if (PlayerPrefs.GetInt("speed3") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                PlayerPrefs.SetInt("speed3", 2);
            }
            else if (PlayerPrefs.GetInt("speed3") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetInt("speed3", 3);
            }
        }
        if (mainmenu.instance.Truckindex == 3)
        {
            print("bus4");
            if (PlayerPrefs.GetInt("speed4") == 0)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.4f;
                PlayerPrefs.SetInt("speed4", 1);
            }
            else if (PlayerPrefs.GetInt("speed4") == 1)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.5f;
                PlayerPrefs.SetInt("speed4", 2);
            }
            else if (PlayerPrefs.GetInt("speed4") == 2)
            {
                Speedconfig.GetComponent<Image>().fillAmount = 0.6f;
                Speedconfig.transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetInt("speed4", 3);
            }
        }
    }
}
