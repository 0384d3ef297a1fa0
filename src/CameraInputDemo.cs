using UnityEngine;
using SWS;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour {

    //object to move
    private splineMove myMove;

    //info text for pattern/input description
    public string infoText = "Welcome to this customized input example";

    void Start()
    {
        //get the component, start and pause the move
        myMove = gameObject.GetComponent<splineMove>();
        // The move is built and then paused at once. Only UpArrow resumes it.
        myMove.StartMove();
        myMove.Pause(0f);
    }

    void Update()
    {
        //stop if move isn't built yet or if already playing
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        //resume move on pressing a certain key or other [device] inputs
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            myMove.Resume();
        }
    }

    void OnGUI()
    {
        //show information as long move hasn't started yet
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        //a box with information
        GUI.Box(new Rect((Screen.width - 150), (Screen.height / 2), 150, 100), string.Empty);
        // The box is 150×100 at the right edge, from mid-height down. The label sits 20 px in and
        // 10 px down, so at 1920 wide the box starts at 1770 and the label at 1790.
        Rect infoRect = new Rect((Screen.width - 130), (Screen.height / 2 + 10), 110, 90);
        GUI.Label(infoRect, infoText);
    }

    //update text field with input description
    public void ShowInformation(string text)
    {
        // The text is drawn only while the move is not playing.
        infoText = text;
    }
}
