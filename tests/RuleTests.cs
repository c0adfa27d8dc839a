/*
 * Tests game rules on the shared `scene` fixture from SceneTests, advancing time with Loop.Run and
 * input with Loop.Press and Loop.Release, then asserting on component fields.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : SceneTests
{
    [Fact]
    public void GeneratorStopsAtThirtyAndNeedsPowerAndTheDoorStaysOpenWithout()
    {
        scene.generator.timetoloose = 30;
        scene.generator.windswc();
        // Winding at 30 leaves the timer at 30, so 30 is its ceiling.
        Assert.Equal(30, scene.generator.timetoloose);
        scene.door.IsPower = false;
        Loop.Run(1);
        scene.generator.windswc();
        // After one unpowered second the timer reads 29, checked to two decimal places, and
        // winding did not raise it.
        Assert.Equal(29, scene.generator.timetoloose, 2);
        Loop.Press(scene.door.gameObject);
        scene.door.Close();
        Loop.Run(0.1f);
        Assert.True(scene.door.IsOpen);
    }

    [Fact]
    public void ABreakSetsTheDefenceTimerBackToZero()
    {
        scene.boris.enabled = scene.fedya.enabled = scene.gremlin.enabled = true;
        for (int i = 0; i < 3; i++) scene.boris.DimasMove();
        scene.fedya.MokichMove();
        scene.gremlin.KenetaMove();
        Loop.Press(scene.door.gameObject);
        scene.view.LightOn();
        PutPot(3, 5);
        Loop.Press(scene.door.gameObject);
        Loop.Run(1);
        Assert.True(scene.boris.defTime > 0 && scene.fedya.defTime > 0 && scene.gremlin.defTime > 0);
        Loop.Release();
        scene.view.LightOff();
        PutPot(0, 0);
        // Releasing input, turning the light off and calling PutPot(0, 0) together bring all three
        // defence timers back to zero.
        Assert.Equal(0, scene.boris.defTime + scene.fedya.defTime + scene.gremlin.defTime);
    }

    [Fact]
    public void IntrudersStayFrozenAfterAWin()
    {
        scene.round.timeToWinRoundStatic = 2;
        scene.boris.enabled = scene.gremlin.enabled = true;
        scene.gremlin.MoveTime = 1;
        Loop.Run(2);
        Assert.True(scene.round.isTimeEnd);
        float time = scene.gremlin.time;
        scene.gremlin.DoorTime = scene.boris.MoveTime = 1;
        Loop.Run(2);
        // Once the round has ended, shortened timers still leave the gremlin's clock, Boris's
        // point and the killer text unchanged.
        Assert.Equal(time, scene.gremlin.time);
        Assert.Equal(0, scene.boris.currentPoint);
        Assert.Equal("", scene.killer.text);
    }
}
