/*
 * Checks smaller scene scripts in the level and menu scenes: the hint typer, the intro camera move
 * with its info box, the trigger that pushes a walker, a timed effect, the truck camera setup, and
 * banner and interstitial ads. Each effect is read after a few frames or waits, through active
 * flags, text, positions, velocities or the ad lines logged to Out.
 */
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class OtherTests : GameTest
{
    [Fact]
    public void TyperTypesTheHintOneCharacterAtATimeAndStartsOver()
    {
        Level(4);
        // Winning level 4 types the hint: W after 0.02 s, Well after 0.07, the full text after
        // 0.21, and W again 0.02 later as it starts over.
        Do("park Win", "wait 0.02");
        Text hint = Get<Text>("hinttext");
        Assert.Equal("W", hint.text);
        Do("wait 0.05");
        Assert.Equal("Well", hint.text);
        Do("wait 0.14");
        Assert.Equal("Well driven!", hint.text);
        Do("wait 0.02");
        Assert.Equal("W", hint.text);
    }

    [Fact]
    public void IntroMoveWaitsWithItsInfoBoxUntilUpArrow()
    {
        Level(2);
        Transform intro = Find("IntroCamera").transform;
        // After a second the intro camera still sits at z 0 with the welcome box drawn; UpArrow
        // removes the box, and a second later z lies between 4 and 6.
        Do("wait 1");
        Assert.Equal(0f, intro.position.z);
        Assert.Contains(GUI.drawn, d => d.Contains("Welcome to this customized input example"));
        Do("key UpArrow", "wait 1");
        Assert.Empty(GUI.drawn);
        Assert.InRange(intro.position.z, 4f, 6f);
    }

    [Fact]
    public void EventTriggerPushesAndStopsTheWalker()
    {
        Level(2);
        // Entering stops the walker's movement, disables its agent, makes its collider solid and
        // pushes it along +x; a hit adds speed unless onCollision is off.
        Do("enter EventTrigger");
        Assert.False(Get<navMove>("Walker").moving);
        Assert.False(Get<NavMeshAgent>("Walker").enabled);
        Assert.False(Get<Collider>("Walker").isTrigger);
        float pushed = Get<Rigidbody>("Walker").velocity.x;
        Assert.True(pushed > 0);
        Do("hit EventTrigger");
        Assert.True(Get<Rigidbody>("Walker").velocity.x > pushed);
        Get<SWS.EventCollisionTrigger>("EventTrigger").onCollision = false;
        pushed = Get<Rigidbody>("Walker").velocity.x;
        Do("hit EventTrigger");
        Assert.Equal(pushed, Get<Rigidbody>("Walker").velocity.x);
    }

    [Fact]
    public void TimedEffectIsGoneAfterItsTimeOut()
    {
        Level(2);
        // Smoke is removed between 0.9 and 1.1 seconds, and Particles is gone by then too.
        Do("wait 0.9");
        Assert.NotNull(Find("Smoke"));
        Do("wait 0.2");
        Assert.Null(Find("Smoke"));
        Assert.Null(Find("Particles"));
    }

    [Fact]
    public void CameraConfigTakesDistanceAndHeightFromTheTrucksBounds()
    {
        Level(2, truck: 3);
        Do("call RCC_CameraConfig.SetCameraSettings");
        RCC_Camera camera = Get<RCC_Camera>("Main Camera");
        // For truck 3 the bounds give a follow distance of 9.6 and a height of 4.
        Assert.Equal(9.6f, camera.TPSDistance, 3);
        Assert.Equal(4f, camera.TPSHeight, 3);
    }

    [Fact]
    public void BannerFollowsTheMenuPanelsAndCyclesItsPosition()
    {
        Assert.Contains("banner shown at TOP", Out);
        Do("call mainmenu.Buttons play");
        Assert.Contains("banner disposed", Out);
        // Split yields one part more than there are matches, so one more part after Buy means one
        // more banner load; with no coins, Buy opens the not-enough panel.
        int loads = Out.Split("banner YOUR_BANNER_PLACEMENT_ID loaded").Length;
        Do("call mainmenu.leftRight right", "call mainmenu.Buttons Buy");
        Assert.Equal(loads + 1, Out.Split("banner YOUR_BANNER_PLACEMENT_ID loaded").Length);
        // Three changes cycle bottom, y 100, top; Trim and dropping \r make line endings match.
        Do("call AdViewScene.ChangePosition", "call AdViewScene.ChangePosition", "call AdViewScene.ChangePosition");
        Assert.EndsWith("banner shown at BOTTOM\n[AudienceNetwork] banner shown at y 100\n[AudienceNetwork] banner shown at TOP", Out.Trim().Replace("\r", ""));
    }

    [Fact]
    public void BannerShowsOnGameplayPanelsAndHidesBackInPlay()
    {
        Level(2);
        // Only log text after the level load is searched, so the menu's earlier banner lines do
        // not count.
        int start = Out.Length;
        Do("call GamePlay.GamePauseButton");
        Assert.Contains("banner shown at TOP", Out.Substring(start));
        Do("call GamePlay.resumeButton");
        Assert.Contains("banner disposed", Out.Substring(start));
    }

    [Fact]
    public void InterstitialShowsOnceWhenALevelFails()
    {
        Level(2);
        Do("call GamePlay.GameFailPanel", "wait 0.1");
        Assert.Contains("[AudienceNetwork] interstitial shown", Out);
        // Resuming and failing again shows no second interstitial.
        Do("call GamePlay.resumeButton", "call GamePlay.GameFailPanel");
        Assert.Equal(Out.IndexOf("interstitial shown"), Out.LastIndexOf("interstitial shown"));
    }
}
