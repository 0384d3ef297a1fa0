/*
 * Covers the menu scene that GameTest's start reaches once scene 0 hands over to scene 1. It
 * checks restoring saved state, panel navigation with Escape, truck browsing, buying and
 * selecting, environments, the tutorial and level flow with their delayed loads, settings, store
 * links, speed upgrades and the showcase camera. Tests call mainmenu and Configuration methods
 * through call commands and read panels, button interactable flags, PlayerPrefs and mainmenu's
 * statics. Where a test sets state that the menu reads on start, it calls Host.Start again,
 * because the constructor already started with cleared prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartHandsSceneZeroOverToTheMainMenu()
    {
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Out.IndexOf("[scene] loaded 0") < Out.IndexOf("[scene] loaded 1"));
        Assert.True(Active("mainPanel"));
    }

    [Fact]
    public void MenuStartRestoresCoinsVolumeLevelsAndOwnership()
    {
        PlayerPrefs.SetInt("coins", 700);
        PlayerPrefs.SetFloat("Volume", 0.4f);
        PlayerPrefs.SetInt("level", 3);
        Host.Start();
        Assert.Equal("700", Get<Text>("ScoreText").text);
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.4f, Get<Slider>("VolumeSlider").value);
        // With level 3 saved, Level4 is enabled and Level5 is not, so buttons unlock up to one
        // past the saved level.
        Assert.True(Get<Button>("Level4").interactable);
        Assert.False(Get<Button>("Level5").interactable);
        // Start also marks truck 0 as owned.
        Assert.Equal(1, PlayerPrefs.GetInt("Truck0"));
    }

    [Fact]
    public void ReturnAfterNextOpensModeOnTheNextEnvironmentWrappingToTheFirst()
    {
        // Coming back after Next with environment 2 moves on to 0, the first, opens Mode, disables
        // that environment's button and clears the flag.
        mainmenu.levleselect = true;
        mainmenu.currentenv = 2;
        Host.Start();
        Assert.True(Active("Mode"));
        Assert.False(Active("mainPanel"));
        Assert.Equal(0, mainmenu.currentenv);
        Assert.False(Get<Button>("Greenland").interactable);
        Assert.False(mainmenu.levleselect);
    }

    [Fact]
    public void PanelsOpenAndBackAndEscapeWalkBack()
    {
        Do("call mainmenu.Buttons play");
        Assert.True(Active("TruckSelectionPanel"));
        // Escape from Mode returns to truck selection, and Escape from settings returns to the
        // main panel.
        Do("call mainmenu.Truckselection", "key Escape");
        Assert.True(Active("TruckSelectionPanel"));
        Assert.False(Active("Mode"));
        Do("call mainmenu.Buttons back");
        Assert.True(Active("mainPanel"));
        Do("call mainmenu.Buttons setting");
        Assert.True(Active("settingPanel"));
        Do("key Escape");
        Assert.True(Active("mainPanel"));
        Assert.False(Active("settingPanel"));
    }

    [Fact]
    public void TruckBrowsingWrapsAndShowsOwnership()
    {
        // Truckindex starts at 0 and right shows Truck2, so names are the index plus one; only
        // truck 0 is owned, so Truck2 has its first child active and the buy button shows.
        Do("call mainmenu.Buttons play", "call mainmenu.leftRight right");
        Assert.True(Active("Truck2"));
        Assert.False(Active("Truck1"));
        Assert.True(Find("Truck2").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Active("BuyButton"));
        Assert.False(Active("playButtonTruck"));
        // From index 1, two lefts go 1, 0, 3, so the index wraps over four trucks; right from 3
        // wraps to 0, the owned Truck1 with the play button.
        Do("call mainmenu.leftRight left", "call mainmenu.leftRight left");
        Assert.Equal(3, mainmenu.instance.Truckindex);
        Assert.True(Active("Truck4"));
        Do("call mainmenu.leftRight right");
        Assert.True(Active("playButtonTruck"));
        Assert.False(Find("Truck1").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void BuyingTakesThePriceOrOpensNotEnoughCoins()
    {
        PlayerPrefs.SetInt("coins", 1500);
        // Truck index 1 costs 1000: 1500 − 1000 leaves 500, and ownership is stored as Truck1 = 1.
        Do("call mainmenu.Buttons play", "call mainmenu.leftRight right", "call mainmenu.Buttons Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Truck1"));
        Assert.Equal("500", Get<Text>("ScoreText").text);
        Assert.True(Active("playButtonTruck"));
        Assert.False(Active("BuyButton"));
        // Truck3 costs more than the 500 left, so the coins stay, the not-enough panel opens and
        // the truck stays hidden until Ok.
        Do("call mainmenu.leftRight right", "call mainmenu.Buttons Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.True(Active("notEnoughCoinsPanel"));
        Assert.False(Active("Truck3"));
        Do("call mainmenu.Buttons Ok");
        Assert.False(Active("notEnoughCoinsPanel"));
        Assert.True(Active("TruckSelectionPanel"));
        Assert.True(Active("Truck3"));
    }

    [Fact]
    public void TruckSelectionStoresTheTruckAndOpensMode()
    {
        Do("call mainmenu.Buttons play", "call mainmenu.leftRight right", "call mainmenu.Truckselection");
        Assert.Equal(1, mainmenu.currentTruck);
        Assert.True(Active("Mode"));
        Assert.False(Active("TruckSelectionPanel"));
    }

    [Fact]
    public void EnvironmentButtonsSetTheEnvironment()
    {
        // Button n sets environment n − 1, disables itself and re-enables the button chosen
        // before: 2 gives 1, then 3 gives 2.
        Do("call mainmenu.OnClickEnvBtn 2");
        Assert.Equal(1, mainmenu.currentenv);
        Assert.False(Get<Button>("Snow").interactable);
        Assert.True(Get<Button>("Greenland").interactable);
        Do("call mainmenu.OnClickEnvBtn 3");
        Assert.Equal(2, mainmenu.currentenv);
        Assert.False(Get<Button>("Desert").interactable);
        Assert.True(Get<Button>("Snow").interactable);
    }

    [Fact]
    public void PassengerPlayLoadsTheTutorialUntilItIsDone()
    {
        // Before the tutorial is done, passengerPlay shows Loading and loads scene 2 in mode 2
        // between 2.9 and 3.1 seconds later.
        Do("call mainmenu.passengerPlay");
        Assert.True(Active("Loading"));
        Do("wait 2.9");
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, mainmenu.currentmode);
        Assert.True(Active("TutorialLevel"));
    }

    [Fact]
    public void AfterTheTutorialLevelsAreChosenAndLoadedAfterFiveSeconds()
    {
        PlayerPrefs.SetInt("Tutor", 1);
        // One frame after Tutor is set, the menu shows Levels and hides Tutorial.
        Do("wait 0.1");
        Assert.True(Active("Levels"));
        Assert.False(Active("Tutorial"));
        // TutorialPlay selects mode 2 and LevelsPlay mode 0, disabling the Levels button; in mode
        // 0, passengerPlay opens level selection instead of loading.
        Do("call mainmenu.TutorialPlay");
        Assert.Equal(2, mainmenu.currentmode);
        Do("call mainmenu.LevelsPlay");
        Assert.Equal(0, mainmenu.currentmode);
        Assert.False(Get<Button>("Levels").interactable);
        Do("call mainmenu.passengerPlay");
        Assert.True(Active("LevelSelectionPanel"));
        // Level selection shows Loading and loads scene 2 between 4.9 and 5.1 seconds later.
        Do("call mainmenu.levelselection 2", "wait 4.9");
        Assert.True(Active("Loading"));
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Active("Level2"));
    }

    [Fact]
    public void SteeringSettingsSetTheFlagsInMenu()
    {
        Do("call mainmenu.tilt");
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Do("call mainmenu.Steer");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        Do("call mainmenu.Accelerometer");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
        Assert.True(Active("mainPanel"));
    }

    [Fact]
    public void VolumeIsStoredFromTheSlider()
    {
        // 0.25 reaches both PlayerPrefs and AudioListener, while 1.5 arrives as 1, so the stored
        // volume stays within 0 to 1.
        Do("call mainmenu.Buttons setting", "slide VolumeSlider 0.25");
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0.25f, AudioListener.volume);
        Do("slide VolumeSlider 1.5");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void RateUsAndMoreOpenTheStore()
    {
        // Each button opens its own store page, checked through the logged OpenURL lines.
        Do("call mainmenu.Buttons rateUs", "call mainmenu.Buttons more");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.driverapp", Out);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Out);
    }

    [Fact]
    public void SpeedUpgradeRaisesTheShownTruckToThreeAndTheBarFollowsIt()
    {
        // The shown truck is index 0, stored under speed1, and four presses stop at 3 and hide
        // SpeedPlus. The bar reads 0.3 plus 0.1 per level: 0.6 at 3, 0.5 at 2 for the next truck,
        // and 0.3 at 0 in the test below.
        Do("call mainmenu.Buttons play");
        for (int i = 0; i < 4; i++) Do("call Configuration.speedplus");
        Assert.Equal(3, PlayerPrefs.GetInt("speed1"));
        Assert.Equal(0.6f, Fill("Speedconfig"), 3);
        Assert.False(Find("SpeedPlus").activeSelf);
        Do("call mainmenu.leftRight right", "call Configuration.speedplus", "call Configuration.speedplus");
        Assert.Equal(2, PlayerPrefs.GetInt("speed2"));
        Assert.Equal(0.5f, Fill("Speedconfig"), 3);
        Assert.True(Find("SpeedPlus").activeSelf);
    }

    [Fact]
    public void SpeedBarShowsLevelZeroForAnUnupgradedTruck()
    {
        // With speed1 at 3, the first truck hides SpeedPlus after a frame; the next truck, never
        // upgraded, reads level 0.
        PlayerPrefs.SetInt("speed1", 3);
        Do("call mainmenu.Buttons play", "wait 0.1");
        Assert.False(Find("SpeedPlus").activeSelf);
        Do("call mainmenu.leftRight right");
        Assert.Equal(0.3f, Fill("Speedconfig"), 3);
        Assert.True(Find("SpeedPlus").activeSelf);
    }

    [Fact]
    public void ShowcaseCameraTurnsOnDragZoomsOnPinchAndIdlesAround()
    {
        Transform camera = Find("Main Camera").transform;
        // The camera keeps its distance from the world origin both when dragged and when idle, so
        // it moves on a sphere around the origin.
        float radius = camera.position.magnitude;
        Do("drag 100 500 400 500");
        Vector3 dragged = camera.position;
        Assert.NotEqual(new Vector3(0, 2, -8), dragged);
        Assert.Equal(radius, dragged.magnitude, 2);
        // The first pinch leaves a field of view of 40 and the second one 60.
        Do("pinch 200 400");
        Assert.Equal(40f, Camera.main.fieldOfView, 1);
        Do("pinch 400 0");
        Assert.Equal(60f, Camera.main.fieldOfView);
        Do("wait 1");
        Assert.NotEqual(dragged, camera.position);
        Assert.Equal(radius, camera.position.magnitude, 2);
    }

    [Fact]
    public void DragOverTheUiDoesNotTurnTheCamera()
    {
        // With the pointer over the UI a drag should not turn the camera; the 0.2 slack covers
        // movement that does not come from the drag, such as the idle motion seen above.
        UnityEngine.EventSystems.EventSystem.current.pointerOverUI = true;
        Transform camera = Find("Main Camera").transform;
        Do("drag 100 500 400 500");
        Vector3 before = camera.position;
        Do("drag 100 500 400 500");
        Assert.True((camera.position - before).magnitude < 0.2f);
    }
}
