/*
 * Checks the two-player cannon scene: picking one of six cannons per side, aim limits, cycling
 * three weapons, their effect on the duck, power-ups, goals, keepers, the celebration, splashes,
 * lasers and impact sounds. Each test starts with Fuscannon, drives it through Type or direct
 * writes, then reads components and the score and sound text that Type returns. In these tests
 * Insert and Delete move side one's pick and Q and E move side two's; the arrows aim and switch
 * weapons for side one, D and Alpha1 or Alpha2 do so for side two, and RightControl fires for side
 * one.
 */
using System.Linq;
using Assets._Waves.Assets.Cannon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class FuscannonTests
{
    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, so a selector counts as hidden when
    /// its cannon or weapon is switched off.
    /// </summary>
    static bool Shown(string path)
    {
        return Part(path).gameObject.activeInHierarchy;
    }

    [Fact]
    public void PlayersSelectTheirCannonsAndTagThem()
    {
        Fuscannon();
        Assert.True(Shown("Cannon P1 - 1/Cannon/Selector"));
        Assert.Contains("SwitchSound1", Type("Insert"));
        Assert.True(Shown("Cannon P1 - 6/Cannon/Selector"));
        Assert.False(Shown("Cannon P1 - 1/Cannon/Selector"));
        Type("Q");
        Assert.True(Shown("Cannon P2 - 6/Cannon/Selector"));
        Assert.Equal("Selector P2", Get<MeshRenderer>("Cannon P2 - 1/Cannon/Selector").sharedMaterial.name);
        Assert.Equal("CannonBarrel P1", Get<MeshRenderer>("Cannon P1 - 1/Whirlpool Cannon/Barrel").sharedMaterial.name);
        Assert.False(Get<WaterCannon>("Cannon P2 - 3/Water Cannon").IsPlayerOne);
    }

    [Fact]
    public void CannonSelectionWrapsBothWays()
    {
        Fuscannon();
        // Six Deletes bring side one back to cannon 1, so the cycle holds six cannons; for side
        // two, E Q Q goes 1, 2, 1, 6.
        Type("Delete", "Delete", "Delete", "Delete", "Delete", "Delete");
        Assert.True(Shown("Cannon P1 - 1/Cannon/Selector"));
        Type("E", "Q", "Q");
        Assert.True(Shown("Cannon P2 - 6/Cannon/Selector"));
    }

    [Fact]
    public void AimStopsSeventyDegreesFromTheMiddle()
    {
        Fuscannon();
        Type("hold RightArrow 2");
        Assert.Equal(70f, Part("Cannon P1 - 1/Cannon").localEulerAngles.y, 2);
    }

    [Fact]
    public void AimLimitHoldsOnTheLeftAndFarCannonsTurnTheOtherWay()
    {
        Fuscannon();
        Type("hold LeftArrow 2", "hold D 2");
        // 290 is -70 read back as an Euler angle between 0 and 360; the unselected cannon P1 - 2
        // stays at 0.
        Assert.Equal(290f, Part("Cannon P1 - 1/Cannon").localEulerAngles.y, 2);
        Assert.Equal(290f, Part("Cannon P2 - 1/Cannon").localEulerAngles.y, 2);
        Assert.Equal(0f, Part("Cannon P1 - 2/Cannon").localEulerAngles.y, 2);
    }

    [Fact]
    public void SelectedCannonSwitchesWeapons()
    {
        Fuscannon();
        Type("DownArrow");
        Assert.True(Shown("Cannon P1 - 1/Water Cannon"));
        // The weapons cycle Cannon, Water Cannon, Whirlpool Cannon; only the selected cannon of
        // side one switches.
        Assert.False(Shown("Cannon P1 - 1/Cannon"));
        Assert.True(Shown("Cannon P1 - 2/Cannon"));
        Assert.True(Shown("Cannon P2 - 1/Cannon"));
    }

    [Fact]
    public void WeaponIndexWrapsBothWays()
    {
        Fuscannon();
        Type("UpArrow");
        Assert.True(Shown("Cannon P1 - 1/Whirlpool Cannon"));
        Type("DownArrow");
        Assert.True(Shown("Cannon P1 - 1/Cannon"));
        Type("Alpha1");
        Assert.True(Shown("Cannon P2 - 1/Whirlpool Cannon"));
    }

    [Fact]
    public void BallCannonFiresACannonBallForItsSide()
    {
        Fuscannon();
        Type("RightControl");
        var ball = Object.FindObjectOfType<CannonBall>();
        Assert.True(ball.IsPlayerOne);
        // The ball leaves at 20 along +z, toward side two's keeper at z 10.5.
        Assert.Equal(20f, ball.GetComponent<Rigidbody>().velocity.z, 2);
    }

    [Fact]
    public void CannonBallKnocksTheDuck()
    {
        Fuscannon();
        // Two Deletes select cannon 3, and the short turn aims it at the duck before the shot.
        Type("Delete", "Delete", "hold RightArrow 0.2", "RightControl", "wait 1");
        Assert.True(TheDuck.transform.position.z > 1f);
    }

    [Fact]
    public void WaterCannonPushesTheDuckWhileHeld()
    {
        Fuscannon();
        Type("Delete", "Delete", "DownArrow", "hold RightArrow 0.2");
        Assert.Contains("HoseSound", Type("hold RightControl 1"));
        Assert.True(TheDuck.GetComponent<Rigidbody>().velocity.z > 1f);
        Assert.False(Get<AudioSource>("HoseSound").isPlaying);
    }

    [Fact]
    public void WhirlpoolCannonSpawnsAWhirlpoolThatPullsTheDuck()
    {
        Fuscannon();
        TheDuck.transform.position = new Vector3(-8f, 0f, -1f);
        Assert.Contains("LaserSound", Type("DownArrow", "DownArrow", "RightControl"));
        var whirlpool = Object.FindObjectOfType<Whirlpool>();
        Assert.Equal(-10f, whirlpool.transform.position.x, 2);
        Assert.Equal(0f, whirlpool.transform.position.y, 2);
        Assert.True(Shown("Cannon P1 - 1/Whirlpool Cannon/Laser"));
        Type("wait 1");
        Assert.False(Shown("Cannon P1 - 1/Whirlpool Cannon/Laser"));
        // Starting at x -8, the duck must move at least 0.1 toward the whirlpool at x -10 within
        // one second.
        Assert.True(TheDuck.transform.position.x < -8.1f);
    }

    [Fact]
    public void PowerUpsSpawnAndVanishUnhit()
    {
        Fuscannon();
        var powerUps = Get<PowerUps>("PowerUps");
        // A chance of 2 forces a spawn within half a second; 0 stops new ones, so the lookup below
        // finds that same power-up.
        powerUps.ChanceOfPowerUpAppearing = 2;
        Assert.Contains("PowerUpSound", Type("wait 0.5"));
        powerUps.ChanceOfPowerUpAppearing = 0;
        var powerUp = powerUps.GetComponentInChildren<PowerUpBase>();
        Type("wait 8.5");
        Assert.True(powerUp.transform.localScale.x < 1f);
        Type("wait 0.6");
        // The unhit power-up shrinks below scale 1 by 8.5 s and is gone, comparing equal to null,
        // by 9.1 s.
        Assert.True(powerUp == null);
        Assert.False(powerUps.IsPowerUpOnScreen);
    }

    [Fact]
    public void BallWaterAndWhirlpoolActivatePowerUps()
    {
        Fuscannon();
        var hit = PowerUp(1, -10f, -5f);
        Type("RightControl", "wait 0.5");
        // A hidden Ball child marks a power-up as hit.
        Assert.False(Shown(hit.name + "/Ball"));
        Type("wait 10");
        var hosed = PowerUp(1, -10f, -3f);
        Assert.Contains("GrowSound", Type("DownArrow", "hold RightControl 0.5"));
        Assert.False(Shown(hosed.name + "/Ball"));
        Type("wait 10");
        var pulled = PowerUp(1, -10f, -1f);
        Type("DownArrow", "RightControl", "wait 0.5");
        Assert.False(Shown(pulled.name + "/Ball"));
        Assert.True(Get<PowerUps>("PowerUps").Player1RapidFire);
    }

    [Fact]
    public void BigDuckGrowsTheDuckThenShrinksIt()
    {
        Fuscannon();
        // Hit's argument picks the kind as these tests use it: 0 big duck, 1 rapid fire, 2 triple
        // keeper.
        Assert.Contains("GrowSound", Hit(0));
        Type("wait 2");
        Assert.True(TheDuck.transform.localScale.x > 2f);
        Assert.Contains("ShrinkSound", Type("wait 3"));
        var grown = TheDuck.transform.localScale.x;
        Type("wait 1");
        Assert.True(TheDuck.transform.localScale.x < grown);
    }

    [Fact]
    public void RapidFireReachesOnlyTheHittersBarrelsUntilItEnds()
    {
        Fuscannon();
        Hit(1);
        Assert.True(Get<Cannon>("Cannon P1 - 4/Cannon").IsRapidFire);
        // Rapid fire reaches side one's unselected cannon 4 but no cannon of side two.
        Assert.False(Get<Cannon>("Cannon P2 - 1/Cannon").IsRapidFire);
        Type("wait 5");
        Assert.False(Get<Cannon>("Cannon P1 - 1/Cannon").IsRapidFire);
    }

    [Fact]
    public void RapidFireShortensTheCooldownAndTriplesTheHose()
    {
        Fuscannon();
        Type("RightControl", "wait 0.5", "RightControl");
        Assert.Single(Object.FindObjectsOfType<CannonBall>());
        Get<PowerUps>("PowerUps").Player1RapidFire = true;
        Type("wait 0.3", "RightControl");
        // Without rapid fire a shot 0.5 s after the first is refused; with it, one at 0.8 s goes
        // through.
        Assert.Equal(2, Object.FindObjectsOfType<CannonBall>().Length);
        Type("DownArrow", "Alpha2");
        Assert.Equal(3f, Get<WaterCannon>("Cannon P1 - 1/Water Cannon").ForceMultiplier);
        // Side two's water cannon keeps multiplier 1 because only side one has rapid fire.
        Assert.Equal(1f, Get<WaterCannon>("Cannon P2 - 1/Water Cannon").ForceMultiplier);
        Type("DownArrow");
        Assert.Equal(2.5f, Get<WhirlpoolCannon>("Cannon P1 - 1/Whirlpool Cannon").CurrentFireRate);
    }

    [Fact]
    public void TripleKeeperAddsTwoKeepersToTheOpponent()
    {
        Fuscannon();
        Hit(2);
        Type("wait 2");
        var penguins = Part("Goal Keeper P2").Cast<Transform>().Select(t => t.localPosition.x).OrderBy(x => x).ToArray();
        // Rounded, side two's keepers stand at x -3, 0 and 3; eleven seconds after the hit only
        // one is left.
        Assert.Equal(new[] { -3f, 0f, 3f }, penguins.Select(x => (float)System.Math.Round(x)));
        Assert.Single(Part("Goal Keeper P1").Cast<Transform>());
        Type("wait 9");
        Assert.Single(Part("Goal Keeper P2").Cast<Transform>());
    }

    [Fact]
    public void GoalCreditsTheOtherSideAndResetsTheDuck()
    {
        Fuscannon();
        TheDuck.transform.position = new Vector3(0f, 0f, 11.5f);
        Assert.Contains("score=1-0 sounds=[ScoreSound]", Type("wait 0.1"));
        // The goal at z 11.5 counts for the first score number and for the Goal P2 Score text;
        // five seconds later the duck is back at the origin at rest.
        Assert.Equal("1", Get<Text>("Goal P2/Goal P2 Score").text);
        Type("wait 5");
        Assert.Equal(Vector3.zero, TheDuck.transform.position);
        Assert.Equal(Vector3.zero, TheDuck.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void GoalRulesOwnNetSingleCountAndExactMaximum()
    {
        Fuscannon();
        TheDuck.transform.position = new Vector3(0f, 0f, -11.5f);
        Type("wait 1");
        TheDuck.transform.position = Vector3.zero;
        Type("wait 1");
        TheDuck.transform.position = new Vector3(0f, 0f, -11.5f);
        // The ball enters the net at z -11.5 twice before the reset, yet only one point is
        // counted.
        Assert.Contains("score=0-1", Type("wait 4"));
        Get<GoalScore>("Goal P2").score = 5;
        TheDuck.transform.position = new Vector3(0f, 0f, 11.5f);
        // With Goal P2 at 5, one more goal makes 6; within 5.2 s the text shows no screens and
        // only the Waves-Lorveza arena.
        Assert.Contains("screens=[] arenas=[Waves-Lorveza] score=6-1", Type("wait 5.2"));
    }

    [Fact]
    public void KeeperDriftsBackToItsPlace()
    {
        Fuscannon();
        Part("Goal Keeper P1").position = new Vector3(2f, 0f, -10.5f);
        Type("wait 2.5");
        Assert.Equal(new Vector3(0f, 0f, -10.5f), Part("Goal Keeper P1").position);
    }

    [Fact]
    public void KeeperKnockedByABallDriftsBack()
    {
        Fuscannon();
        Assert.Contains("PenguinSound", Type("Delete", "Delete", "hold RightArrow 0.1", "RightControl", "wait 1"));
        Assert.True(Part("Goal Keeper P2").position.z > 10.6f);
        Type("wait 4");
        // The keeper, knocked past z 10.6, must come back within 0.01 of z 10.5 in four seconds.
        Assert.True((Part("Goal Keeper P2").position - new Vector3(0f, 0f, 10.5f)).magnitude < 0.01f);
    }

    [Fact]
    public void CelebrationPlaysAndSpinsTheDuckUntilTheReset()
    {
        Fuscannon();
        TheDuck.transform.position = new Vector3(0f, 0f, 11.5f);
        Type("wait 1");
        Assert.True(Get<ParticleSystem>("Goal Celebration(Clone)/Confetti").isPlaying);
        Assert.True(Shown("Goal Celebration(Clone)/Banner"));
        Assert.True(TheDuck.GetComponent<Rigidbody>().angularVelocity.magnitude > 1f);
        Type("wait 4.5");
        Assert.False(Get<ParticleSystem>("Goal Celebration(Clone)/Confetti").isPlaying);
        Assert.False(Shown("Goal Celebration(Clone)/Banner"));
    }

    [Fact]
    public void FastBodiesSplashWithAShockWaveAndSlowOnesSplashSmall()
    {
        Fuscannon();
        var body = TheDuck.GetComponent<Rigidbody>();
        TheDuck.transform.position = new Vector3(0f, 3f, 0f);
        body.velocity = new Vector3(0f, 0f, 20f);
        Assert.Contains("Splash1Sound", Type("wait 0.1"));
        var wave = Object.FindObjectOfType<ShockWave>();
        Assert.True(wave.transform.localScale.x > 1f);
        // A drop from y 3 at 20 along z makes the large splash, a shock wave past scale 1 and drag
        // 9 on the duck.
        Assert.Equal(9f, body.drag);
        TheDuck.transform.position = new Vector3(0f, 3f, 0f);
        body.velocity = Vector3.zero;
        Assert.Contains("SplashSmall1Sound", Type("wait 0.1"));
        // A drop at rest gives the small splash and no second shock wave.
        Assert.Single(Object.FindObjectsOfType<ShockWave>());
    }

    [Fact]
    public void SpaceShowsTheDucksOscillatingLasers()
    {
        Fuscannon();
        // Space is held through Host.SetKey so it stays down across the wait until it is released.
        Host.SetKey(KeyCode.Space, true);
        Type("wait 0.5");
        Assert.True(Shown("Laser Left"));
        Assert.True(Get<LineRenderer>("Laser Left").GetPosition(1).x < -1f);
        Host.SetKey(KeyCode.Space, false);
        Type("wait 0.1");
        Assert.False(Shown("Laser Right"));
    }

    [Fact]
    public void HardImpactsSqueakAndQuackButSoftOnesDoNot()
    {
        Fuscannon();
        TheDuck.transform.position = new Vector3(0f, 0f, 9f);
        TheDuck.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 20f);
        var line = Type("wait 0.1");
        Assert.Contains("SqueakSingleSound", line);
        Assert.Contains("PenguinSound", line);
        TheDuck.transform.position = new Vector3(0f, 0f, -9f);
        TheDuck.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, -5f);
        // Removing the empty sounds=[] leaves Sound matching only a sound that played, so a slow
        // hit must make none.
        Assert.DoesNotContain("Sound", Type("wait 0.5").Replace("sounds=[]", ""));
    }
}
