/*
 * Exercises the in-level game script: level setup from the menu's static choices, the countdown,
 * pause and Escape, restart and navigation, sounds and brake effects, cameras, service buttons,
 * the fail panel and steering settings. Most tests load a level with Level, then invoke GamePlay
 * methods through call commands. Results are read from active flags, Time.timeScale,
 * Physics.gravity, sliders, PlayerPrefs and the mainmenu statics. A restart replaces
 * GamePlay.instance, so it is read after the latest load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    [Fact]
    public void PassengerLevelSetsUpSceneryRouteTruckDummiesAndTime()
    {
        // Environment 1 spawns the Snow scenery and not Greenland; truck 2 appears as Jeep3 at the
        // scene root at (300, 0, 0).
        mainmenu.currentenv = 1;
        Level(3, truck: 2);
        Assert.NotNull(Find("Snow(Clone)"));
        Assert.Null(Find("Greenland(Clone)"));
        Assert.True(Active("passengermodeOBJ") && Active("TrafficSpawner") && Active("Level3"));
        Assert.False(Active("parkingmodeOBJ"));
        GameObject truck = Host.Player;
        Assert.Equal("Jeep3", truck.name);
        Assert.Null(truck.transform.parent);
        Assert.Equal(new Vector3(300, 0, 0), truck.transform.position);
        Assert.True(Find("Level3").transform.GetChild(0).GetChild(2).gameObject.activeSelf);
        Do("wait 0.1");
        // The timer shows the remaining seconds as mm:ss, and a tenth of a second in, level 3
        // already reads 04:29.
        Assert.Equal("04:29", Get<Text>("timeText").text);
    }

    [Fact]
    public void LevelOneGivesTwoMinutesTwentyAndTheTutorialItsOwnPlace()
    {
        Level(1);
        Assert.Equal(140f, mainmenu.currenttimeoflevel, 0);
        // Together with the Level3 check above, where truck 2 enabled child 2 of the first group,
        // the child switched on follows the truck number.
        Assert.True(Find("Level1").transform.GetChild(0).GetChild(0).gameObject.activeSelf);
        Level(0, mode: 2);
        Assert.True(Active("TutorialLevel"));
        Assert.False(Active("TrafficSpawner"));
        // The tutorial has its own object without traffic and starts the truck at (0, 0, -500).
        Assert.Equal(new Vector3(0, 0, -500), Host.Player.transform.position);
    }

    [Fact]
    public void CountdownRunsOnlyWhilePlayingAndFailsAtZero()
    {
        Level(1);
        Do("wait 1");
        // 140 seconds less one is 139, shown as 02:19.
        Assert.Equal("02:19", Get<Text>("timeText").text);
        // Two paused seconds leave 139, so the countdown stops while timeScale is 0.
        Do("call GamePlay.GamePauseButton", "wait 2", "call GamePlay.resumeButton");
        Assert.Equal(139f, mainmenu.currenttimeoflevel, 0);
        // Setting the static to half a second lets the 0.6-second wait cross zero and open the
        // fail panel.
        mainmenu.currenttimeoflevel = 0.5f;
        Do("wait 0.6");
        Assert.True(Active("FailPannel"));
    }

    [Fact]
    public void PauseAndResumeByButtonAndEscape()
    {
        Level(2);
        Do("call GamePlay.GamePauseButton");
        Assert.True(Active("PausePannel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("[UnityAds] ad shown", Out);
        // Escape toggles: from the pause panel it resumes at timeScale 1, and a second press
        // pauses again.
        Do("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("GamePlayPannel"));
        Do("key Escape");
        Assert.True(Active("PausePannel"));
        Do("call GamePlay.resumeButton");
        Assert.False(Active("PausePannel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EscapeDoesNothingWhileTheFailPanelShows()
    {
        Level(2);
        // With the fail panel up, Escape opens no pause panel and timeScale stays 0.
        Do("call GamePlay.GameFailPanel", "key Escape");
        Assert.False(Active("PausePannel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheLevelAndMainMenuLeavesIt()
    {
        Level(2);
        GamePlay first = GamePlay.instance;
        // Restart reloads scene 2 with a new GamePlay instance and timeScale 1 even though the
        // pause had set 0; MainMenu then loads scene 1 on its main panel.
        Do("call GamePlay.GamePauseButton", "call GamePlay.Restart");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotSame(first, GamePlay.instance);
        Assert.Equal(1f, Time.timeScale);
        Do("call GamePlay.MainMenu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Active("mainPanel"));
    }

    [Fact]
    public void NextOpensTheMenuOnModeWithTheNextEnvironment()
    {
        Level(2);
        // Next loads scene 1 on the Mode panel and moves the environment from 0 to 1.
        Do("call GamePlay.NextButton", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Active("Mode"));
        Assert.Equal(1, mainmenu.currentenv);
    }

    [Fact]
    public void HornDoorBrakeAndReverseSounds()
    {
        Level(2);
        Do("call GamePlay.hornOn", "call GamePlay.DoorSound", "call GamePlay.Onbrakepress");
        // The brake press adds 4 to the downward gravity, -9.81 to -13.81, and its release
        // restores -9.81; half a second in, the pressure slider reads 46.5.
        Assert.Equal(-13.81f, Physics.gravity.y, 2);
        Do("wait 0.5");
        Assert.Equal(46.5f, Get<Slider>("brakepressure").value, 1);
        Do("call GamePlay.Onbrakeup");
        Assert.Equal(-9.81f, Physics.gravity.y, 2);
        Assert.Contains("[audio] Horn", Out);
        Assert.Contains("[audio] Door", Out);
        Assert.Contains("[audio] Brake", Out);
        // The reverse sound plays only while the gear command has selected reverse.
        Do("gear reverse");
        Assert.True(Get<AudioSource>("Reversesound").isPlaying);
        Do("gear forward");
        Assert.False(Get<AudioSource>("Reversesound").isPlaying);
    }

    [Fact]
    public void ShortBrakeMakesNoSoundAndTheGaugeEmpties()
    {
        Level(2);
        // A 0.1-second brake logs no brake sound, and a second after release the pressure slider
        // is back at 0.
        Do("call GamePlay.Onbrakepress", "wait 0.1", "call GamePlay.Onbrakeup", "wait 1");
        Assert.DoesNotContain("[audio] Brake", Out);
        Assert.Equal(0f, Get<Slider>("brakepressure").value);
    }

    [Fact]
    public void RearCameraTogglesAndCameraButtonCycles()
    {
        Level(2);
        Do("call GamePlay.RearCambtn");
        Assert.True(Active("RearCamera") && Active("RearCamimage") && Active("rearmirroroff"));
        Assert.False(Active("rearmirroron"));
        Do("call GamePlay.RearCambtnoff");
        Assert.False(Active("RearCamera") || Active("RearCamimage"));
        // Four presses bring the camera index to 4 and a fifth wraps it to 0, so there are five
        // views.
        for (int i = 0; i < 4; i++) Do("call GamePlay.buttonsArgs cam");
        Assert.Equal(4, GamePlay.instance.indexForCam);
        Do("call GamePlay.buttonsArgs cam");
        Assert.Equal(0, GamePlay.instance.indexForCam);
    }

    [Fact]
    public void LevelsThreeAndTenAskForARatingFirst()
    {
        // Level 3 shows the rating panel in place of completion; No moves on to completion and Yes
        // opens the store page.
        Level(3);
        Do("park Win");
        Assert.True(Active("RateusPanel"));
        Assert.False(Active("LevelCompletePanel"));
        Do("call GamePlay.NOButton");
        Assert.True(Active("LevelCompletePanel"));
        Assert.False(Active("RateusPanel"));
        Do("call GamePlay.YesButton");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.app", Out);
    }

    [Fact]
    public void WashFuelAndWorkshopHandControlBack()
    {
        Level(10);
        Do("call GamePlay.workshopbutton");
        Assert.True(Find("WorkshopTimeline").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("Level10").transform.GetChild(1).GetChild(0).gameObject.activeSelf);
        Assert.True(GamePlay.instance.homebtnprsd);
        // BusStop is raised by hand so the 6.1-second check shows the workshop's end clears it
        // along with homebtnprsd.
        PlayerScript.BusStop = true;
        Do("wait 6.1");
        Assert.False(GamePlay.instance.homebtnprsd || PlayerScript.BusStop);
        // Full starts the pump effect but leaves drag at 0.05.
        Do("call GamePlay.Full");
        Assert.True(Find("Pump").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(0.05f, Drag);
        Level(3);
        Do("call GamePlay.wash");
        Assert.True(Find("WashTimeline").transform.GetChild(0).gameObject.activeSelf);
        Do("wait 3.1");
        Assert.False(GamePlay.instance.homebtnprsd);
    }

    [Fact]
    public void FailPanelOpensOnceStopsTheTruckAndTheNextLoadIsParking()
    {
        Level(1);
        // The second call must not repeat the failure: the fail sound is logged once, as IndexOf
        // equals LastIndexOf.
        Do("call GamePlay.GameFailPanel", "call GamePlay.GameFailPanel");
        Assert.True(Active("FailPannel"));
        Assert.False(Active("GamePlayPannel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Failmode"));
        Assert.Equal(5f, Drag);
        Assert.Equal(1f, Host.Player.GetComponent<RCC_CarControllerV3>().handbrakeInput);
        Assert.Equal(Out.IndexOf("[audio] Fail"), Out.LastIndexOf("[audio] Fail"));
        // After a fail, the restart loads the parking variant: ParkingLevel1 with no traffic, the
        // start at (100, 0, 500) and 70 seconds, half of level 1's 140.
        Do("call GamePlay.Restart", "wait 0.1");
        Assert.True(Active("ParkingLevel1") && Active("parkingmodeOBJ"));
        Assert.False(Active("TrafficSpawner") || Active("Level1"));
        Assert.Equal(new Vector3(100, 0, 500), Host.Player.transform.position);
        Assert.Equal(70f, mainmenu.currenttimeoflevel, 0);
    }

    [Fact]
    public void SteeringSettingsOnThePausePanelResumePlay()
    {
        Level(2);
        // Choosing steering from the pause panel also resumes play; tilt sets the accelerometer
        // flag, Steer the wheel flag and Accelerometer clears both.
        Do("call GamePlay.GamePauseButton", "call GamePlay.tilt");
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
        Assert.True(Active("GamePlayPannel"));
        Assert.Equal(1f, Time.timeScale);
        Do("call GamePlay.Steer");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Do("call GamePlay.Accelerometer");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
    }
}
