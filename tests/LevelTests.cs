/*
 * Checks the props and scenery of Level1 once the battle has started. Each test touches a prop
 * with the hero, water, the camera or a gun3 bullet spawned from its prefab. It then counts the
 * clones left behind, or reads sounds, velocities, positions or the saved coins. The last test
 * uses the lucky spin in the menu instead.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	// A bullet as a gun puts it out, to touch things with.
	void Bullet() => Spawn(Script<BulletGun>("gun3").bulletLeft);

	[Fact]
	public void BarrelExplodesIntoDebrisWhenABulletHitsIt()
	{
		Battle();
		Bullet();
		// One bullet makes 4 debris and throws the barrel up at exactly 155; the barrel is gone
		// within 0.4 s.
		Do("touch bochka bulletleft(Clone)");
		Assert.Equal(4, Count("debris(Clone)"));
		Assert.Equal(155f, Script<Rigidbody2D>("bochka").velocity.y);
		Do("wait 0.4");
		Assert.Equal(0, Count("bochka"));
	}

	[Fact]
	public void BigBallSoundsOnKicksAndSplashesOnceInWater()
	{
		Battle();
		Assert.Contains("sound: kick (bigball)", Do("touch bigball hero"));
		// A second touch of water makes no second splash sound; the ball leaves 5 splash clones
		// and is gone by 2 s.
		var output = Do("touch bigball water", "touch bigball water");
		Assert.Equal(1, Lines(output, "sound: splash (bigball)"));
		Assert.Equal(5, Count("splash(Clone)"));
		Do("wait 2");
		Assert.Equal(0, Count("bigball"));
	}

	[Fact]
	public void JumperTakesTheFirstActiveThingSoundsOnBulletsAndSplashesInWater()
	{
		Battle();
		Bullet();
		// The ring is taken away with the kolo sound. Water then leaves 4 splash clones, and the
		// jumper is gone within 0.2 s.
		Assert.Contains("sound: kolo (JumperBasic)", Do("touch JumperBasic ring"));
		Assert.Equal(0, Count("ring"));
		Assert.Contains("sound: kick (JumperBasic)", Do("touch JumperBasic bulletleft(Clone)"));
		Do("touch JumperBasic water");
		Assert.Equal(4, Count("splash(Clone)"));
		Do("wait 0.2");
		Assert.Equal(0, Count("JumperBasic"));
	}

	[Fact]
	public void ChestGivesAHundredCoinsToABullet()
	{
		// The hero's touch leaves the chest; a bullet saves 1000 plus 100 coins and throws out 6
		// coins.
		Battle("touch sunduck hero");
		Assert.Equal(1, Count("sunduck"));
		Bullet();
		Do("touch sunduck bulletleft(Clone)");
		Assert.Equal("1100", Save("mon.txt"));
		Assert.Equal(6, Count("jumpcoin(Clone)"));
		Assert.Equal(0, Count("sunduck"));
	}

	[Fact]
	public void WheelFallsOnceTouched()
	{
		Battle();
		// Being kinematic, the wheel stays put until the hero touches it, then drops over 1 unit
		// in 1 s.
		Assert.True(Script<Rigidbody2D>("wheell").isKinematic);
		var y = Pos("wheell").y;
		Do("wait 1");
		Assert.Equal(y, Pos("wheell").y);
		Do("touch wheell hero", "wait 1");
		Assert.True(Pos("wheell").y < y - 1);
	}

	[Fact]
	public void BirdsFlyOffFromTheHeroAndDieInBloodOfABullet()
	{
		Battle();
		var bird = Pos("birdfly");
		Do("wait 0.5");
		Assert.Equal(bird, Pos("birdfly"));
		Do("touch birdfly hero", "wait 0.5");
		// After the hero's touch the bird is nearer birdflag. A bullet leaves 7 blood clones;
		// bird2 ignores the hero and adds 6 more.
		Assert.True(Vector3.Distance(Pos("birdfly"), Pos("birdflag")) < Vector3.Distance(bird, Pos("birdflag")));
		Bullet();
		Do("touch birdfly bulletleft(Clone)");
		Assert.Equal(7, Count("blood(Clone)"));
		Assert.Equal(0, Count("birdfly"));

		Do("touch bird2 hero");
		Assert.Equal(1, Count("bird2"));
		Do("touch bird2 bulletleft(Clone)");
		Assert.Equal(13, Count("blood(Clone)"));
		Assert.Equal(0, Count("bird2"));
	}

	[Fact]
	public void CameraSwitchesNojumpCollidersOffAndOn()
	{
		Battle("touch maincamera nojump");
		Assert.False(Script<BoxCollider2D>("nojump").enabled);
		Do("leave maincamera nojump");
		Assert.True(Script<BoxCollider2D>("nojump").enabled);
	}

	[Fact]
	public void SceneryMovesAsItsCommentsSay()
	{
		Battle();
		var (leaf, fog, mill) = (Pos("listok"), Pos("tuman"), Obj("melnica").transform.localRotation.eulerAngles.z);
		var table = Pos("table");
		Do("wait 0.5");
		// In 0.5 s the leaf drifts down-left, the fog moves 2.4 to 2.6 left, the mill turns and
		// the table waits. By 1.5 s the table has closed on the hero.
		Assert.True(Pos("listok").x < leaf.x && Pos("listok").y < leaf.y);
		Assert.InRange(fog.x - Pos("tuman").x, 2.4f, 2.6f);
		Assert.NotEqual(mill, Obj("melnica").transform.localRotation.eulerAngles.z);
		Assert.Equal(table, Pos("table"));
		Do("wait 1");
		Assert.True(Vector3.Distance(Pos("table"), Pos("hero")) < Vector3.Distance(table, Pos("hero")));

		Assert.InRange(Pos("sun").x - Pos("maincamera").x, -4f, 4f);
		// The big ball hides both sun objects until it leaves; the camera's touch hides nothing.
		Do("touch sun bigball");
		Assert.False(Active("SunFirst"));
		Assert.False(Active("SunSecond"));
		Do("leave sun bigball");
		Assert.True(Active("SunFirst"));
		Do("touch sun maincamera");
		Assert.True(Active("SunFirst"));
	}

	[Fact]
	public void SpinPlayButtonFollowsItsTargetAndRestartsTheFlag()
	{
		Play("Scene1", "wait 0.1", "tap fortbtn");
		// The button closes on the point at z -10 behind the moved camera.
		Obj("maincamera").transform.position = new Vector3(5, 5, 0);
		var button = Pos("btnplay");
		Do("wait 0.2");
		Assert.True(Vector3.Distance(Pos("btnplay"), new Vector3(5, 5, -10)) < Vector3.Distance(button, new Vector3(5, 5, -10)));
		Do("tap btnplay");
		Assert.True(Active("flag"));
		Assert.True(Active("btnstop"));
	}
}
