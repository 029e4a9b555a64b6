/*
 * Checks the duck-league match and some small scene helpers. Each test starts a scene with
 * DuckLeague, Fuscannon or Open, drives it with command strings passed to Type (held keys or
 * buttons, axis settings, key taps and waits), then asserts on transforms, components and the text
 * Type returns, which carries the score and the names of sounds that played. DuckLeagueTests
 * covers the driven and computer ducks, the camera, goals and the plunger. HelperTests covers the
 * shadow, the Y freeze, the selector pulse, the wave row and the jumping character.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class DuckLeagueTests
{
    /// <summary>
    /// The AI filter leaves out the duck the player drives, so orders and firing are checked on
    /// computer ducks alone.
    /// </summary>
    static DuckyMovement[] Team(bool isPlayerOne)
    {
        return Object.FindObjectsOfType<DuckyMovement>().Where(d => d.AI && d.IsPlayerOne == isPlayerOne).ToArray();
    }

    [Fact]
    public void DrivenDuckMovesTurnsAndFacesTheBallOnTheTrigger()
    {
        DuckLeague();
        var duck = Part("Player 1");
        Type("hold UpArrow 1");
        Assert.True(duck.position.x < 2f);
        Type("hold RightArrow 0.5");
        // From the yaw of 270 that the reset test expects, half a second of RightArrow reaches
        // 300, which is 60 degrees per second; the last argument 0 compares after rounding to
        // whole degrees.
        Assert.Equal(300f, duck.eulerAngles.y, 0);
        Type("axis LeftTriggerP1 1 2");
        var toBall = (TheDuck.transform.position - duck.position).normalized;
        // A dot above 0.95 keeps the duck's forward within about 18 degrees of the ball after two
        // seconds of trigger.
        Assert.True(Vector3.Dot(duck.forward, toBall) > 0.95f);
    }

    [Fact]
    public void ComputerDucksMoveTakeOrdersAndFire()
    {
        DuckLeague();
        Assert.NotEqual(new Vector3(6f, 0f, -3f), Part("Player 1 AI 1").position);
        Type("button AIAttackP1", "button AIDefendP2");
        // An order reaches every computer duck of its side: attack on side one gives AIGoal 2, and
        // defend on side two gives 5.
        Assert.All(Team(true), d => Assert.Equal(2, d.AIGoal));
        Assert.All(Team(false), d => Assert.Equal(5, d.AIGoal));
        var shooter = Team(false)[0];
        shooter.AIGoal = 3;
        // Counting before the wait means only a new side-two shot within one second of AIGoal 3
        // passes.
        int before = Object.FindObjectsOfType<CannonBall>().Count(b => !b.IsPlayerOne);
        Type("wait 1");
        Assert.True(Object.FindObjectsOfType<CannonBall>().Count(b => !b.IsPlayerOne) > before);
    }

    [Fact]
    public void CameraFollowsBehindTheDrivenDuck()
    {
        DuckLeague();
        var camera = Object.FindObjectsOfType<CameraReleaseAndFollow>().First(c => c.IsPlayerOne).transform;
        Assert.Null(camera.parent);
        Type("hold UpArrow 1", "wait 3");
        var duck = Part("Player 1");
        // The unparented camera must end within 0.5 of the point 3 up and 5 behind in the duck's
        // local frame.
        Assert.True((camera.position - duck.TransformPoint(new Vector3(0f, 3f, -5f))).magnitude < 0.5f);
    }

    [Fact]
    public void DrivingPushesTheBallIntoTheGoal()
    {
        DuckLeague();
        Type("axis LeftTriggerP1 1 0.3", "hold UpArrow 1", "axis LeftTriggerP1 1 1", "hold UpArrow 1");
        Assert.Contains("score=1-0", Type("wait 2"));
    }

    [Fact]
    public void GoalPutsBothTeamsBackOnTheirSpawnPoints()
    {
        DuckLeague();
        Type("hold UpArrow 1");
        TheDuck.transform.position = new Vector3(13.5f, 0f, 0f);
        // A ball placed at x 13.5 must show score 0-1 within 0.1 s; the next five seconds cover
        // the reset.
        Assert.Contains("score=0-1", Type("wait 0.1"));
        Type("wait 5");
        Assert.Equal(new Vector3(3f, 0f, 0f), Part("Player 1").position);
        Assert.Equal(270f, Part("Player 1").eulerAngles.y, 2);
        Assert.Equal(Vector3.zero, Part("Player 1").GetComponent<Rigidbody>().velocity);
        Assert.Equal(90f, Part("Player 2").eulerAngles.y, 2);
    }

    [Fact]
    public void PlungerFallsIntoTheWaterAfterItsWait()
    {
        DuckLeague();
        // Waiting one second past plungeWait, which is expected to be 10 to 44, puts the check
        // after the fall.
        var wait = Get<PlungerFall>("Plunger").plungeWait;
        Assert.InRange(wait, 10, 44);
        var line = Type("wait " + (wait + 1));
        Assert.Contains("PlungerSound", line);
        Assert.Contains("Splash1Sound", line);
        Assert.True(Part("Plunger").position.y < 0f);
    }
}

public class HelperTests
{
    [Fact]
    public void ShadowCopiesTheBallsPositionOnly()
    {
        DuckLeague();
        TheDuck.transform.position = new Vector3(2f, 0f, 3f);
        TheDuck.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
        Type("wait 0.1");
        Assert.Equal(TheDuck.transform.position, Part("Duck Shadow").position);
        // Only position is copied, so the ball's 45 degree yaw must not reach the shadow.
        Assert.Equal(0f, Part("Duck Shadow").eulerAngles.y);
    }

    [Fact]
    public void FreezeYKeepsTheDuckOnTheWater()
    {
        Fuscannon();
        TheDuck.transform.position = new Vector3(1f, 2f, 1f);
        Host.RunFrame();
        Assert.Equal(new Vector3(1f, 0f, 1f), TheDuck.transform.position);
    }

    [Fact]
    public void SelectorPulsesAroundItsSize()
    {
        Fuscannon();
        Type("wait 1");
        float expected = 1f + 0.5f * Mathf.Sin(Time.time * 0.5f);
        Assert.Equal(expected, Part("Cannon P1 - 1/Cannon/Selector").localScale.x, 4);
        // The expected value must differ from 1, or an unpulsed selector would pass.
        Assert.NotEqual(1f, expected);
    }

    [Fact]
    public void WaveDemoBuildsTheRowThatWavesOnSpaceAndSettles()
    {
        Open(true);
        var landscape = Part("Landscape").Cast<Transform>().ToArray();
        // Enumerating a Transform yields its direct children, so the row holds 20 cubes.
        Assert.Equal(20, landscape.Length);
        Type("Space", "wait 0.2");
        Assert.Contains(landscape, c => c.position.y > 0.1f);
        Type("wait 1");
        Assert.All(landscape, c => Assert.Equal(0f, c.position.y));
    }

    [Fact]
    public void CharacterFallsOntoTheCubesAndLandsBackAfterAJump()
    {
        Open(true);
        var character = Part("Character");
        Type("wait 2");
        Assert.Equal(1f, character.position.y, 2);
        Type("UpArrow", "wait 0.3");
        Assert.True(character.position.y > 1.5f);
        Type("wait 2");
        // Height 1 within two decimals is the resting height on the cubes, both before the jump
        // and after it.
        Assert.Equal(1f, character.position.y, 2);
    }
}
