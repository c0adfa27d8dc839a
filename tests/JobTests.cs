/*
 * Each test builds the example scene, runs one step so every script's Start has run, and then
 * drives it through Loop with presses, mouse positions, keys and timed runs. It then checks what
 * the scripts left in texts, panels, animator bools, sounds and intruder points. SceneTests holds
 * the shared setup. It switches the intruders off after that first step, so a test turns on only
 * the ones it watches, or calls their move methods directly. Tests shorten timers by writing
 * MoveTime, DoorTime and the like straight onto the scripts. The first step puts Loop.time at 0.02
 * s before any test code runs.
 */
using UnityEngine;
using Xunit;

// The engine's loop and scene are static, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The example's scene, with every intruder's Start run and the intruders switched off.</summary>
public abstract class SceneTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh Scene, and Scene()
    /// empties Loop before building.
    /// </summary>
    protected readonly Scene scene = new Scene();

    protected SceneTests()
    {
        // This step runs every Start once, along with one FixedUpdate and Update. Loop remembers
        // started behaviours, so a test that turns an intruder back on does not run its Start
        // again.
        Loop.Step();
        scene.boris.enabled = scene.gremlin.enabled = scene.fedya.enabled = scene.clown.enabled = false;
    }

    protected void PutPot(float x, float z)
    {
        Loop.Press(scene.pot.gameObject);
        // The stub camera reads mouse x and y as world x and z. The step sends OnMouseDrag to the
        // held pot, and Release sends OnMouseUp. Run(0.04f) gives two more steps (0.04 / 0.02), so
        // Loop.Triggers sees the pot's new overlaps and the scripts react.
        Input.mousePosition = new Vector3(x, z, 0);
        Loop.Step();
        Loop.Release();
        Loop.Run(0.04f);
    }

    /// <summary>After a kill the round's timers are frozen; a check that they meet must not kill again.</summary>
    protected void AssertNoSecondKill(System.Action meetTimer)
    {
        scene.killer.text = "";
        meetTimer();
        // 0.1 s is five steps, enough for a timer set to elapse if a kill were still possible.
        Loop.Run(0.1f);
        Assert.Equal("", scene.killer.text);
    }
}

/// <summary>One test a job of shared/JOBS.md.</summary>
public class JobTests : SceneTests
{
    [Fact]
    public void RoundTimerCountsUpAndWins()
    {
        scene.round.timeToWinRoundStatic = 3;
        // This is 100 steps; with the constructor's step the round has run 2.02 s when the clock
        // is expected to read "2".
        Loop.Run(2);
        Assert.Equal("2", scene.clockText.text);
        Loop.Run(1);
        Assert.True(scene.winPanel.activeSelf && scene.winSound.isPlaying && scene.round.isTimeEnd);
        Assert.False(scene.background.isPlaying || scene.radio.isPlaying);
    }

    [Fact]
    public void BorisStepsOnIsSentBackByTheHeldDoorElseKills()
    {
        var boris = scene.boris;
        boris.enabled = true;
        boris.MoveTime = 1;
        // 1.1 s is 55 steps, just past the MoveTime of 1 s.
        Loop.Run(1.1f);
        Assert.Equal(1, boris.currentPoint);
        Assert.Equal(boris.ts[1].position, boris.transform.position);
        Assert.NotEqual(new Quaternion(0, 0, 0, 1), boris.transform.rotation);
        // After two more moves, holding the door down for TimeToDefend (5) plus 0.1 s is expected
        // to send Boris back to point 0.
        boris.DimasMove();
        boris.DimasMove();
        Loop.Press(scene.door.gameObject);
        Loop.Run(boris.TimeToDefend + 0.1f);
        Assert.Equal(0, boris.currentPoint);
        Loop.Release();
        for (int i = 0; i < 3; i++) boris.DimasMove();
        // With the door released and three moves made, an elapsing DoorTime is expected to kill.
        boris.DoorTime = 1;
        Loop.Run(1.1f);
        Assert.Equal("тебя убил Борис", scene.killer.text);
        AssertNoSecondKill(() => boris.DoorTime = 1);
    }

    [Theory]
    [InlineData("gremlin", 3)]
    [InlineData("clown", -3)]
    public void GremlinAndClownAreSentBackByThePotOnTheirSpotElseKill(string name, float spotX)
    {
        dynamic intruder = Scene.Find(name).GetComponent<MonoBehaviour>();
        intruder.enabled = true;
        intruder.MoveTime = 1;
        Loop.Run(1.1f);
        Assert.Equal(1, intruder.currentPoint);
        // Spot x 3 is spot1 (tag PotClose) and x -3 is spot2 (PotClose2), both at z 5. Each
        // intruder's spot lies on its own side: the gremlin stands at x 3 and the clown at x -3.
        PutPot(spotX, 5);
        Loop.Run(intruder.ttd + 0.1f);
        Assert.Equal(0, intruder.currentPoint);
        intruder.MoveTime = 1;
        Loop.Run(1.1f);
        intruder.DoorTime = 1;
        Loop.Run(1.1f);
        // The pot still sits on the spot, so the elapsed DoorTime is expected not to kill; moving
        // the pot off to (0, 0) is expected to.
        Assert.Equal("", scene.killer.text);
        PutPot(0, 0);
        Assert.Equal("тебя убил ГРЕМЛИН", scene.killer.text);
        AssertNoSecondKill(() => intruder.DoorTime = 1);
    }

    [Fact]
    public void FedyaIsSentBackByTheLightElseMovesOnAndKills()
    {
        var fedya = scene.fedya;
        fedya.enabled = true;
        fedya.MoveTime = 1;
        Loop.Run(1.1f);
        // Pressing Fedya's own box and holding it for ttd plus 0.1 s (3.1 s) is expected to send
        // him back to point 0.
        Loop.Press(fedya.gameObject);
        Loop.Run(fedya.ttd + 0.1f);
        Assert.Equal(0, fedya.currentPoint);
        Loop.Release();
        fedya.MoveTime = 1;
        Loop.Run(1.1f);
        fedya.DoorTime = 1;
        Loop.Run(1.1f);
        // When DoorTime elapses Fedya is expected to move on to point 2 instead of killing, and to
        // kill at his next MoveTime.
        Assert.Equal(2, fedya.currentPoint);
        fedya.MoveTime = 1;
        Loop.Run(1.1f);
        Assert.Equal("тебя убил Федя", scene.killer.text);
        AssertNoSecondKill(() => fedya.MoveTime = 1);
    }

    [Fact]
    public void DefeatShowsTheKillerAndStopsTheRoundOnce()
    {
        scene.gremlin.enabled = scene.boris.enabled = true;
        scene.gremlin.MoveTime = 1;
        scene.boris.MoveTime = 10;
        // Boris's MoveTime of 10 has not elapsed by 9 s, but it would have by the 12 s reached
        // after the later Run(3). His point staying 0 shows the defeat stopped him.
        Loop.Run(9);
        Assert.Equal("тебя убил ГРЕМЛИН", scene.killer.text);
        Assert.True(scene.defeatPanel.activeSelf && scene.gremlin.end.isPlaying);
        Assert.False(scene.background.isPlaying || scene.canvas2.activeSelf || scene.canvas3.activeSelf || scene.tablet.box2dsbl.enabled);
        float roundTime = scene.round.timeToWin;
        scene.killer.text = "";
        scene.gremlin.DoorTime = 1;
        // The panel is hidden so the next check can show it was made active again.
        scene.defeatPanel.SetActive(false);
        Loop.Run(3);
        Assert.True(scene.defeatPanel.activeSelf);
        Assert.Equal("", scene.killer.text);
        Assert.Equal(roundTime, scene.round.timeToWin);
        Assert.Equal(0, scene.boris.currentPoint);
    }

    [Fact]
    public void DoorIsHeldShutByTheMouseAndOpensOnRelease()
    {
        Loop.Press(scene.door.gameObject);
        Loop.Run(0.04f);
        Assert.False(scene.door.IsOpen || scene.doorAnimator.GetBool("IsOpen"));
        Loop.Release();
        Loop.Step();
        Assert.True(scene.door.IsOpen && scene.doorAnimator.GetBool("IsOpen"));
        scene.door.Close();
        Assert.False(scene.door.IsOpen);
        scene.door.Open();
        Assert.True(scene.door.IsOpen && scene.doorSound.isPlaying);
    }

    [Fact]
    public void GeneratorRunsDownIsWoundAndCutsThePower()
    {
        Loop.Run(2);
        // The generator starts at 30 s in Scene; after 2 s (plus the constructor's 0.02 s) the
        // slider is expected to read 28.
        Assert.Equal(28, scene.slider.value);
        float before = scene.generator.timetoloose;
        scene.generator.windswc();
        Assert.Equal(before + 1, scene.generator.timetoloose);
        // After winding, about 28.98 + 1 s remain, so 29.1 s is expected to run the generator out.
        Loop.Run(29.1f);
        Assert.False(scene.door.IsPower);
    }

    [Fact]
    public void ViewMovesBetweenCamerasLooksAndLights()
    {
        var view = scene.view;
        foreach (var (button, point) in new (System.Action, Transform)[] { (view.Cum1, view.cum1), (view.Cum2, view.cum2), (view.Cum3, view.cum3), (view.ExitCum, view.office) })
        {
            button();
            Assert.Equal((point.position, point.rotation), (view.transform.position, view.transform.rotation));
        }
        view.CmrLookSwitch();
        Assert.True(scene.viewAnimator.GetBool("IsUp"));
        view.LightOn();
        Assert.True(scene.spotlight.activeSelf && view.IsLight);
        view.LightOff();
        Assert.False(scene.spotlight.activeSelf || view.IsLight);
    }

    [Fact]
    public void TurnAndHideFlipTheirBools()
    {
        scene.look.CmrLookSwitch();
        scene.look.hideSwitch2();
        Assert.True(scene.viewAnimator.GetBool("IsTurned") && scene.viewAnimator.GetBool("IsHide2"));
        scene.look.hideSwitch2();
        Assert.False(scene.viewAnimator.GetBool("IsHide2"));
    }

    [Fact]
    public void LaptopShowsCameraOneAndSwitchesItsCanvases()
    {
        Loop.Press(scene.laptop.gameObject);
        // No step is needed, because Loop.Press sends OnMouseDown at once.
        Assert.Equal(scene.view.cum1.position, scene.view.transform.position);
        Assert.True(scene.laptopCanvas.activeSelf);
        Assert.False(scene.laptopCanvas2.activeSelf);
    }

    [Fact]
    public void TabletRaisesAndLowersWithItsCanvases()
    {
        Loop.Press(scene.tablet.gameObject);
        Loop.Release();
        Assert.True(scene.tabletAnimator.GetBool("isUp") && scene.go2dl.activeSelf && scene.go2dl2.activeSelf && scene.go2dl3.activeSelf);
        Assert.False(scene.canvas2.activeSelf || scene.canvas3.activeSelf);
        // With the tablet up, this press is expected to leave the view at the office. Loop.Press
        // skips an object whose collider is disabled, and box2dsbl is the laptop's collider.
        Loop.Press(scene.laptop.gameObject);
        Assert.Equal(scene.view.office.position, scene.view.transform.position);
        Loop.Press(scene.tablet.gameObject);
        Assert.False(scene.tabletAnimator.GetBool("isUp") || scene.go2dl.activeSelf);
        Assert.True(scene.canvas2.activeSelf && scene.canvas3.activeSelf && scene.tablet.box2dsbl.enabled);
    }

    [Fact]
    public void PotIsDraggedOntoEitherSpotAndOff()
    {
        PutPot(3, 5);
        // The ray goes straight down from the view's height of 1.7 at x 3, z 5 and meets the
        // floor's top at y 0.
        Assert.Equal(new Vector3(3, 0, 5), scene.pot.transform.position);
        Assert.True(scene.plant.FirstPotPos);
        Assert.Equal(Color.green, scene.checkSafe.color);
        PutPot(-3, 5);
        Assert.True(scene.plant.SecondPotPos && !scene.plant.FirstPotPos);
        PutPot(0, 0);
        Assert.False(scene.plant.FirstPotPos || scene.plant.SecondPotPos);
        Assert.Equal(Color.red, scene.checkSafe.color);
    }

    [Fact]
    public void RestartPutsTheRoundBackAfterADefeat()
    {
        scene.boris.DimasMove();
        scene.gremlin.KenetaMove();
        scene.gremlin.KenetaMove();
        // Thirty seconds also run out the generator's 30 s.
        Loop.Run(30);
        scene.restart.Restart();
        Loop.Run(1);
        Assert.Equal(0, scene.boris.currentPoint + scene.gremlin.currentPoint);
        Assert.True(scene.door.IsPower && scene.background.isPlaying && scene.canvas2.activeSelf);
        Assert.False(scene.defeatPanel.activeSelf || scene.gremlin.end.isPlaying);
        // Restart is expected to put the generator back to 30, and one more second leaves 29 (to
        // two decimals); the clock reads "1".
        Assert.Equal(29, scene.generator.timetoloose, 2);
        Assert.Equal("1", scene.clockText.text);
    }

    [Fact]
    public void EasterEggPlaysItsSound()
    {
        Loop.Press(Scene.Find("easterEgg"));
        Assert.True(scene.easterEggSound.isPlaying);
    }

    [Fact]
    public void RadioSwitchedOffPlaysNoMore()
    {
        Loop.Press(scene.radio.gameObject);
        // In the stub, Play does nothing on a disabled source, and isPlaying needs the source
        // enabled.
        scene.radio.Play();
        Assert.False(scene.radio.isPlaying);
    }

    [Fact]
    public void EscapeQuits()
    {
        Loop.PressKey(KeyCode.Escape);
        Loop.Run(1);
        Assert.True(Loop.quit);
        // The first step reads Escape and Application.Quit sets Loop.quit, so Run stops after that
        // step: 0.02 s from the constructor plus 0.02 s.
        Assert.Equal(0.04f, Loop.time, 3);
    }
}
