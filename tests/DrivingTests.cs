/*
 * Drives a loaded level through the host's text commands and checks how parking spots, service
 * bays, traffic hits, fail points, checkpoints, win zones, bus stations, the barrier and the
 * arrows react. Each test first calls Level, which sets the menu statics, loads scene 2 and steps
 * one frame. Do runs its commands in order, and each wait advances time from where the last one
 * left off, so waits add up. Results are read from the player's drag, active flags, health-bar
 * fill and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : GameTest
{
    /// <summary>
    /// Reads the first child's own active flag rather than activeInHierarchy, so it reports what
    /// was switched on even under an inactive parent.
    /// </summary>
    static bool Child0(string name) { return Find(name).transform.GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void WorkshopStopsTheBusAndReleasesItselfAfterFourSeconds()
    {
        Level(7);
        Do("park workshop");
        Assert.Equal(20f, Drag);
        Assert.True(Active("workshopbtn"));
        Assert.True(PlayerScript.BusStop);
        // By 4.1 seconds, a tenth past the four-second release, the static BusStop flag raised on
        // parking must be clear.
        Do("park", "wait 4.1");
        Assert.False(PlayerScript.BusStop);
    }

    [Fact]
    public void PassengerStopNeedsEachWheelOnItsOwnMarker()
    {
        Level(2);
        // wheelFL is listed twice and wheelRR not at all, so four contacts are not enough: with
        // one marker uncovered the button stays hidden and drag stays 0.05.
        Do("park wheelFL wheelFR wheelRL wheelFL");
        Assert.False(Active("PassengerButton"));
        Assert.Equal(0.05f, Drag);
        Do("park wheelFL wheelFR wheelRL wheelRR");
        Assert.True(Active("PassengerButton"));
        Assert.Equal(20f, Drag);
    }

    [Fact]
    public void ServicePointAndPumpShowTheirButtonsOnTheirLevels()
    {
        Level(1);
        Do("park servicepoint");
        Assert.False(Active("WashButton"));
        Do("park wheelflpump wheelfrpump wheelrlpump wheelrrpump");
        Assert.True(Active("fullfuel"));
        Level(3);
        Do("park servicepoint");
        Assert.True(Active("WashButton"));
        Assert.Equal(20f, Drag);
    }

    [Fact]
    public void DriveThroughWashRunsAndEnds()
    {
        Level(2);
        Do("park Wash");
        Assert.True(Child0("Wash"));
        Assert.Equal(5f, Drag);
        Do("wait 3.1");
        Assert.False(Child0("Wash"));
        Assert.Equal(0.05f, Drag);
    }

    [Fact]
    public void FuelBayFillsAndEnds()
    {
        Level(2);
        Do("park Fuel", "wait 1");
        Assert.True(Child0("Fuel"));
        Assert.Equal(5f, Drag);
        // A fill of 0.15 to 0.2 after one second puts a full bar at roughly 5 to 6.7 seconds if it
        // fills evenly, so the seven seconds in all are past its end.
        Assert.InRange(Fill("Fuelslider"), 0.15f, 0.2f);
        Do("park", "wait 6");
        Assert.False(Child0("Fuel"));
        Assert.Equal(0.05f, Drag);
    }

    [Fact]
    public void TrafficHitsStepTheHealthBarDownUntilTheLevelFails()
    {
        Level(1);
        // The expected fills are 1 after the first hit, 0.7 after the second, 0.4 after the fourth
        // and 0 after the sixth, to three decimals; the fail panel then comes between 1.4 and 1.6
        // seconds later.
        Do("hit TrafficCar");
        Assert.Equal(1f, Fill("Healthbar"));
        Do("hit TrafficCar");
        Assert.Equal(0.7f, Fill("Healthbar"), 3);
        Do("hit TrafficCar", "hit TrafficCar");
        Assert.Equal(0.4f, Fill("Healthbar"), 3);
        Do("hit TrafficCar", "hit TrafficCar", "wait 1.4");
        Assert.Equal(0f, Fill("Healthbar"));
        Assert.False(Active("FailPannel"));
        Do("wait 0.2");
        Assert.True(Active("FailPannel"));
    }

    [Fact]
    public void ToughTrucksTakeMoreHits()
    {
        // Truck 3 keeps 0.1 of the bar after ten hits and does not fail, against six hits for
        // truck 0.
        Level(1, truck: 3);
        for (int i = 0; i < 10; i++) Do("hit TrafficCar");
        Assert.Equal(0.1f, Fill("Healthbar"), 3);
        Do("wait 2");
        Assert.False(Active("FailPannel"));
    }

    [Fact]
    public void FailPointsFailTheLevel()
    {
        Level(2);
        Do("hit FailPoint1", "wait 1.6");
        Assert.True(Active("FailPannel"));
    }

    [Fact]
    public void CheckpointsShowOnlyTheNextAndTheParentGoesAfterTheLast()
    {
        Level(1);
        // Each enter passes the shown checkpoint: first ck2 is active, then ck3, and after the
        // third CheckParent is gone.
        Do("enter ck");
        Assert.True(Active("ck2"));
        Assert.False(Active("ck1") || Active("ck3"));
        Do("enter ck");
        Assert.True(Active("ck3"));
        Do("enter ck");
        Assert.Null(Find("CheckParent"));
    }

    [Fact]
    public void WinZoneCompletesWithProgressCoinsAndAd()
    {
        // Starting at 100 makes the reward visible as a sum, 100 + 500 = 600, in PlayerPrefs and
        // in ScoreText.
        PlayerPrefs.SetInt("coins", 100);
        Level(2);
        Do("park Win");
        Assert.True(Active("LevelCompletePanel"));
        Assert.False(Active("GamePlayPannel") || Active("hinttext"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(600, PlayerPrefs.GetInt("coins"));
        Assert.Equal("600", Get<Text>("ScoreText").text);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("[UnityAds] ad shown", Out);
    }

    [Fact]
    public void ReplayingAnEarlierLevelKeepsTheProgress()
    {
        // With 5 saved, finishing level 4 leaves 5, so the saved level never drops; the hint stays
        // active here, unlike on level 2.
        PlayerPrefs.SetInt("level", 5);
        Level(4);
        Do("park Win");
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        Assert.True(Active("hinttext"));
    }

    [Fact]
    public void WinTriggerCompletesTheTutorialAfterThreeSeconds()
    {
        Level(0, mode: 2);
        // Mode 2 with level 0 is the tutorial; its win completes between 2.9 and 3.1 seconds after
        // entry, setting Tutor and adding 500 to the cleared coins.
        Do("enter Win", "wait 2.9");
        Assert.False(Active("LevelCompletePanel"));
        Do("wait 0.2");
        Assert.True(Active("LevelCompletePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutor"));
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void WinTriggerIsIgnoredWhileFailed()
    {
        Level(2);
        Do("call GamePlay.GameFailPanel", "enter Win");
        // The fail panel leaves timeScale at 0, so it is put back to 1; otherwise scaled time
        // would not advance in the wait and the missing panel would prove nothing.
        Time.timeScale = 1;
        Do("wait 3.1");
        Assert.False(Active("LevelCompletePanel"));
    }

    [Fact]
    public void BusStationsOpenTheirDoorsAndPlayTheNextStage()
    {
        Level(2, truck: 1);
        Do("on BusStation1");
        Transform dummies = Find("BusStation1").transform.GetChild(1).GetChild(0);
        Assert.True(dummies.gameObject.activeSelf && dummies.GetChild(1).gameObject.activeSelf);
        Assert.Equal("Open", Get<Animator>("DoorFront").state);
        Assert.True(Active("busStopCam") && Active("Stage1"));
        Do("call Bus_Station_Controller.CloseDoor");
        Assert.Equal("Close", Get<Animator>("DoorBack").state);
        Do("wait 3.1");
        Assert.False(Active("busStopCam"));
        Assert.Equal(0.01f, Drag);
        Do("wait 3", "on BusStation2");
        Assert.Null(Find("BusStation1"));
        Assert.True(Active("Stage2"));
    }

    [Fact]
    public void BarrierLiftsForTrucksAndTrafficAndLowersWhenOneLeaves()
    {
        Level(2);
        Do("enter timebarrier");
        Animator gate = Get<Animator>("Barrier");
        Assert.True(gate.bools["openbarrier"]);
        Assert.True(Active("barrierstimeline"));
        Do("leave timebarrier");
        Assert.False(gate.bools["openbarrier"]);
        Find("Barrier").SendMessage("OnTriggerEnter", Get<Collider>("TrafficCar"));
        Assert.True(gate.bools["openbarrier"]);
        // An exit by the Win collider leaves the gate open, so only some colliders lower it.
        Find("Barrier").SendMessage("OnTriggerExit", Get<Collider>("Win"));
        Assert.True(gate.bools["openbarrier"]);
    }

    [Fact]
    public void DirectionArrowsLightOneAfterAnother()
    {
        Level(2);
        SpriteRenderer[] arrows = { Get<SpriteRenderer>("Arrow1"), Get<SpriteRenderer>("Arrow2"), Get<SpriteRenderer>("Arrow3") };
        // Each round spans 0.8 seconds and is checked at its middle, 0.4, 1.2, 2.0 and 2.8 seconds
        // in; the one arrow with red below 0.9 is round % 3, so round 3 wraps to Arrow1.
        for (int round = 0; round < 4; round++)
        {
            Do("wait 0.4");
            for (int i = 0; i < 3; i++) Assert.Equal(i == round % 3, arrows[i].color.r < 0.9f);
            Do("wait 0.4");
        }
    }
}
