/*
 * Types leveltext into TypingText one character per Invoke call. At the end it clears the text and
 * starts again, looping as long as the string is not empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Typer : MonoBehaviour
{


    public Text TypingText;
    public string leveltext;

    public float typingspeed = 0.5f;
    private int index;


    // Start is called before the first frame update
    void Start()
    {
        Writer();
    }
    void Writer()
    {



        if (index >= leveltext.Length)
        {
            print("In If statment");

            index = 0;
            clear();


            if (leveltext.Length > 0)
            {
                Writer();
            }

        }
        else
        {
            TypingText.text += leveltext[index];
            index++;

            // The delay scales with frame time, so 0.5 × 0.016 gives about 0.008 s and characters
            // appear roughly once per frame.
            Invoke("Writer", typingspeed * Time.deltaTime);
        }
    }



    public void clear()
    {
        TypingText.text = string.Empty;
    }

}
