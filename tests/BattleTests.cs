/*
 * Drives the fight scene through the command runner in GameTest and checks what the player would
 * see and hear. Most tests begin with Battle, which loads Level1 from the menu and waits out the
 * start delay. Arm and Spawn then bring guns and shots in from prefabs held by the level's
 * scripts: Arm reads its prefab by reflection, Spawn takes one from a script field. Commands such
 * as wait, touch, down, up and tap advance and poke the scene. The checks read positions,
 * rotations, activity, label texts, counts of clones by name, save files and the sound: clip
 * (object) lines that Do returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	// The hero takes a copy of that gun's portal, as one from a portal.
	string Arm(string gun, string who = "hero")
	{
		// Arm("gun3") reads the field gun3portal by reflection; the spawned copy carries the
		// (Clone) suffix, so that is the name the touch command must use.
		Spawn((GameObject)typeof(gunportal).GetField(gun + "portal").GetValue(Script<gunportal>("portal")));
		return Do("touch " + who + " " + gun + "portal(Clone)");
	}

	static Vector2 Velocity(string name) => Script<Rigidbody2D>(name).velocity;
	// The hero's upward impulse, less the one fixed step of gravity that a command's frame may take.
	static float Impulse() => Velocity("hero").y * Script<Rigidbody2D>("hero").mass;
	/// <summary>
	/// The y angle tells facing, 0 to the left and 180 to the right as the run tests show; the z
	/// angle is a gun's spin.
	/// </summary>
	static float Turn(string name, bool y = false) => y ? Obj(name).transform.localRotation.eulerAngles.y : Obj(name).transform.localRotation.eulerAngles.z;

	[Fact]
	public void BattleStartsInTheSavedLanguageWithHatsSpawnsAndAStartDelay()
	{
		Write("yaz.txt", "en");
		Write("hat.txt", "7");
		// Saves written before the level loads are read by the level itself, so the menu need not
		// run first; 0.1 s is still inside the start delay.
		Play("Level3", "wait 0.1");
		Assert.Equal("Abort a fight and accept defeat?", Text("canceltext"));
		Assert.Equal("double coins", Text("morecoinfalse"));
		// Of hats 1 to 11, only the saved 7 shows on the hero; each bot wears exactly one.
		Assert.Equal(new[] { 7 }, Enumerable.Range(1, 11).Where(i => Active("hat" + i)));
		foreach (var who in new[] { "hero", "bot1", "bot2" })
		{
			Assert.Equal(4.3f, Pos(who).y, 3);
			Assert.InRange(Pos(who).x, -59f, -45f);
		}
		foreach (var bot in new[] { "bot1", "bot2" })
			Assert.Single(Enumerable.Range(1, 11).Where(i => Active(bot + "hat" + i)));

		var (hero, bot1) = (Pos("hero"), Pos("bot1"));
		// At 1.1 s after the load, the held button has not moved the hero and bot1 stands still.
		// By 3.1 s the hero has run over 3 units, so the start delay ends in between.
		Do("down btnright", "wait 1");
		Assert.Equal(hero, Pos("hero"));
		Assert.Equal(bot1, Pos("bot1"));
		Do("wait 2");
		Assert.True(Pos("hero").x > hero.x + 3);
		Assert.Equal(-10f, Pos("maincamera").z, 2);
		// The camera sits at z -10 and trails the running hero by at most 1.5 units.
		Assert.InRange(Pos("maincamera").x, Pos("hero").x - 1.5f, Pos("hero").x);
	}

	[Fact]
	public void HeroRunsTurnsAndJumpsAndItsGunsAndHatFollow()
	{
		Battle();
		var x = Pos("hero").x;
		Do("down btnright", "wait 0.5");
		// Half a second of running covers 1.4 to 1.8 units, a speed of about 2.8 to 3.6 per
		// second.
		Assert.InRange(Pos("hero").x - x, 1.4f, 1.8f);
		Assert.Equal(180f, Turn("hero", true));
		// The positions are compared as text, so two decimals suffice. Facing right, the gun sits
		// 0.1 ahead, 0.17 below and at z -1.19; facing left, its z is -1.2.
		Assert.Equal(new Vector3(Pos("hero").x + 0.1f, Pos("hero").y - 0.17f, -1.19f).ToString(), Pos("gun1").ToString());
		Assert.Equal(Pos("hero").x - 0.06f, Pos("hat1").x, 3);
		x = Pos("hero").x;
		Do("up btnright", "down btnleft", "wait 0.5", "up btnleft");
		Assert.InRange(x - Pos("hero").x, 1.4f, 1.8f);
		Assert.Equal(0f, Turn("hero", true));
		Assert.Equal(-1.2f, Pos("gun1").z);

		var y = Pos("hero").y;
		Do("tap jumpbtn");
		Assert.True(Pos("hero").y > y + 1);
		// An air jump is taken only in the 0.3 s after a ground jump: a later tap keeps the landing time.
		Do("wait 0.3", "tap jumpbtn", "wait 0.8");
		// Back at the starting height to three decimals, so the late tap gave no air jump.
		Assert.Equal(y, Pos("hero").y, 3);
		Do("tap jumpbtn");
		Assert.True(Pos("hero").y > y + 1);
	}

	[Fact]
	public void ButtonMovesSixUpWhileHeld()
	{
		Battle("down btnleft");
		Assert.Equal(6f, Pos("btnleft").y);
		Do("up btnleft");
		Assert.Equal(0f, Pos("btnleft").y);
	}

	[Fact]
	public void DeadHeroMovesNoMore()
	{
		// Water kills at once; afterwards a held run button leaves x unchanged and the gun is
		// hidden.
		Battle("touch hero water");
		var x = Pos("hero").x;
		Do("down btnright", "wait 0.5");
		Assert.Equal(x, Pos("hero").x);
		Assert.False(Active("gun1"));
	}

	[Fact]
	public void EachPortalPutsOutAGunThatTheHeroOrABotTakesAndAnotherLater()
	{
		Play("Scene1", "wait 0.1", "load Level1", "wait 0.1");
		var clones = Engine.Objects.Where(o => o.name.EndsWith("portal(Clone)")).ToList();
		// Each portal has put out one clone at its own x; both sides are sorted, so the order of
		// Engine.Objects does not matter.
		Assert.Equal(new[] { Pos("portal").x, Pos("portal2").x }, clones.Select(c => c.transform.position.x).OrderBy(x => x));
		// The first four characters name the gun, as gun3 from gun3portal(Clone).
		var gun = clones[0].name.Substring(0, 4);
		Do("touch hero " + clones[0].name);
		Assert.True(Active(gun));
		Assert.True(Active("firebtn"));
		Assert.Single(Engine.Objects.Where(o => o.name.EndsWith("portal(Clone)")));
		Do("wait 3.1");
		Assert.Equal(2, Engine.Objects.Count(o => o.name.EndsWith("portal(Clone)")));

		var other = Engine.Objects.First(o => o.name.EndsWith("portal(Clone)")).name;
		Do("wait 1.5", "touch bot1 " + other);
		// A bot's gun is named after the bot, as bot1gun3, and within 5 s some sound of bot1's
		// comes.
		Assert.True(Active("bot1" + other.Substring(0, 4)));
		Assert.Contains("(bot1", Do("wait 5"));
	}

	/// <summary>
	/// The last column is the reload in seconds. With fire held, no second sound comes by reload
	/// less 0.05 s, but one comes by reload plus 0.05 s; for gun1, none by 0.5 s and one by 0.6 s.
	/// </summary>
	[Theory]
	[InlineData("gun1", "gun1boom", "shot", 0.55)]
	[InlineData("gun3", "gun3boom", "bullet", 1.05)]
	[InlineData("gun4", "gun4boom", "shell", 1.2)]
	[InlineData("gun5", "boom", "boom", 0.9)]
	public void GunFiresToTheSideTheHeroFacesWithSoundReloadMarkAndReloadTime(string gun, string clip, string shot, double reload)
	{
		Battle();
		Arm(gun);
		var output = Do("down firebtn");
		// Exactly one shot sound, tagged with the gun's name. The hero starts facing left, so only
		// a left shot appears.
		Assert.Equal(1, output.Split('\n').Count(l => l.StartsWith("sound: " + clip) && l.EndsWith("(" + gun + ")")));
		Assert.True(Pos(shot + "left(Clone)").x < Pos("hero").x);
		Assert.Equal(0, Count(shot + "right(Clone)"));
		Assert.True(Active("reloadgun"));
		Assert.DoesNotContain("sound: " + clip, Do("wait " + (reload - 0.05)));
		Assert.Contains("sound: " + clip, Do("wait 0.1", "up firebtn"));

		// A 0.1 s tap of the right button turns the hero, and waiting a full reload lets the next
		// press fire at once, now to the right.
		Do("down btnright", "wait 0.1", "up btnright", "wait " + reload, "down firebtn", "up firebtn");
		Assert.True(Pos(shot + "right(Clone)").x > Pos("hero").x);
		Do("wait " + reload);
		Assert.False(Active("reloadgun"));
	}

	[Fact]
	public void SpinningGunTurnsAndSoundsWhileTheFireButtonIsHeld()
	{
		Battle();
		Arm("gun7");
		var output = Do("down firebtn", "wait 0.35");
		// Within 0.35 s of holding fire the gun sounds twice, counted as whole lines; after
		// release its angle holds still.
		Assert.Equal(2, Lines(output, "sound: boom1 (gun7)"));
		Assert.NotEqual(0f, Turn("gun7"));
		var turn = Turn("gun7");
		Do("up firebtn", "wait 0.2");
		Assert.Equal(turn, Turn("gun7"));
	}

	[Fact]
	public void BulletsFlyLeftOrRight()
	{
		Battle();
		Spawn(Script<BulletGun>("gun3").bulletLeft);
		Spawn(Script<BulletGun>("gun3").bulletRight);
		Do("wait 0.5");
		// Both start at x 0; 0.5 s later they are 13 to 14 units out, about 26 to 28 units per
		// second.
		Assert.InRange(Pos("bulletleft(Clone)").x, -14f, -13f);
		Assert.InRange(Pos("bulletright(Clone)").x, 13f, 14f);
	}

	[Fact]
	public void ShellBurstsIntoDebrisOnAHitOrAfterItsTime()
	{
		Battle();
		Spawn(Script<FireballGun>("gun4").bulletRight);
		Do("wait 0.1");
		Assert.Equal(27f, Velocity("shellright(Clone)").x);
		// A hit on the ground bursts the shell into 3 debris with a boom, and the shell is gone
		// within 0.3 s.
		var output = Do("touch shellright(Clone) ground");
		Assert.Equal(3, Count("debris(Clone)"));
		Assert.Contains("sound: boom", output);
		var debris = Velocity("debris(Clone)");
		Assert.InRange(debris.x, -4f, 4f);
		Assert.InRange(debris.y, 12f - 0.2f, 22f); // less a fixed step of gravity
		Do("wait 0.3");
		Assert.Equal(0, Count("shellright(Clone)"));

		Spawn(Script<FireballGun>("gun4").bulletLeft);
		Do("wait 1");
		// The first burst's 3 debris are still there, so the rise to 6 by 1.2 s is the left shell
		// bursting on its own.
		Assert.Equal(3, Count("debris(Clone)"));
		Do("wait 0.2");
		Assert.Equal(6, Count("debris(Clone)"));
	}

	[Fact]
	public void BombBurstsOnlyOnTheHeroOrABot()
	{
		Battle();
		Spawn(Script<EnemyBot>("bot1").gun4bulletLeft);
		// Neither water nor 0.9 s bursts a bomb; each touch of the hero and of bot2 adds one
		// debris.
		Do("touch bombleft(Clone) water", "wait 0.9");
		Assert.Equal(0, Count("debris(Clone)"));
		Do("touch bombleft(Clone) hero", "touch bombleft(Clone) bot2");
		Assert.Equal(2, Count("debris(Clone)"));
		// The 1.1 s timer comes while the burst bomb is still there.
		Do("wait 0.35");
		Assert.Equal(2, Count("debris(Clone)"));
		Assert.Equal(0, Count("bombleft(Clone)"));
	}

	[Fact]
	public void HeroDiesOfTheTwentyFirstBulletAndTheFightIsLost()
	{
		Battle();
		Spawn(Script<EnemyBot>("bot1").gun1bulletLeft);
		// Twenty hits hurt without killing; the 21st is fatal.
		var output = Do(Enumerable.Repeat("touch hero botshotleft(Clone)", 20).ToArray());
		Assert.Contains("sound: damage (hero)", output);
		Assert.DoesNotContain("sound: dead", output);
		Assert.Contains("sound: dead (hero)", Do("touch hero botshotleft(Clone)"));
		// The hero is gone 2.3 s after death. The game over panel shows by 2.6 s, with 30 to 64
		// coins and the losing sound.
		Do("wait 2.3");
		Assert.Equal(0, Count("hero"));
		Assert.False(Active("gameover"));
		output = Do("wait 0.3");
		Assert.True(Active("gameover"));
		Assert.InRange(int.Parse(Text("textfalse")), 30, 64);
		Assert.Contains("sound: lose (maincamera)", output);
		Assert.False(Active("bot1"));
	}

	[Fact]
	public void StarProtectsForTwoAndAHalfSecondsAndEnemiesBounce()
	{
		Battle();
		Spawn(Script<EnemyBot>("bot1").gun1bulletLeft);
		Do("touch hero star");
		Assert.Equal(0, Count("star"));
		// The star is used up and gives an upward impulse of 28.5 to 30. Then 21 hits do no damage
		// until its end sound.
		Assert.InRange(Impulse(), 28.5f, 30f);
		var output = Do(Enumerable.Repeat("touch hero botshotleft(Clone)", 21).ToArray());
		Assert.DoesNotContain("sound: damage", output);
		Assert.Contains("sound: endstarsound (hero)", Do("wait 2.3"));
		Do("touch hero enemy");
		// An enemy's touch after the star gives a smaller push, 22.5 to 24, and damage within 0.1
		// s.
		Assert.InRange(Impulse(), 22.5f, 24f);
		Assert.Contains("sound: damage (hero)", Do("wait 0.1"));
	}

	[Fact]
	public void WaterKillsWithASplash()
	{
		var output = Battle("touch hero water");
		Assert.Contains("sound: splash (hero)", output);
		Assert.Equal(5, Count("splash(Clone)"));
		Do("wait 2.6");
		Assert.True(Active("gameover"));
	}

	[Fact]
	public void BotsRunToTheNearerPortal()
	{
		Play("Scene1", "wait 0.1", "load Level1", "wait 0.1");
		foreach (var bot in new[] { "bot1", "bot2" })
		{
			// The nearer portal is picked by x distance at the start; the first bot is checked
			// after 5 s, the second after 10 s in all.
			var portal = new[] { "portal", "portal2" }.OrderBy(p => Math.Abs(Pos(p).x - Pos(bot).x)).First();
			Do("wait 5");
			Assert.InRange(Pos(bot).x, Pos(portal).x - 0.3f, Pos(portal).x + 0.3f);
			// Their random jumps come back down to the ground (top 2.8).
			Assert.InRange(Pos(bot).y, 2.8f, 2.8f + 15);
		}
	}

	[Fact]
	public void ArmedBotChasesTheHeroAndFiresAtIt()
	{
		Play("Scene1", "wait 0.1", "load Level1", "wait 0.1");
		Arm("gun1", "bot1");
		Assert.True(Active("bot1gun1"));
		var bot = Pos("bot1");
		// With the hero 30 units to the right, within 3 s the armed bot faces right and has run
		// over 3 units toward it.
		Obj("hero").transform.position = bot + new Vector3(30, 0, 0);
		Do("wait 3");
		Assert.Equal(180f, Turn("bot1", true));
		Assert.True(Pos("bot1").x > bot.x + 3);
		var output = "";
		// Polls in 0.1 s steps, for up to 5 s, until the bot's first shot sound.
		for (int i = 0; i < 50 && !output.Contains("sound: gun1boom (bot1)"); i++) output += Do("wait 0.1");
		Assert.Contains("sound: gun1boom (bot1)", output);
		Assert.True(Pos("botshotright(Clone)").x > Pos("bot1").x);

		Obj("hero").transform.position = Pos("bot1") - new Vector3(30, 0, 0);
		var x = Pos("bot1").x;
		// With the hero moved 30 units to the left, the bot turns within 1 s and runs over 2 units
		// back.
		Do("wait 1");
		Assert.Equal(0f, Turn("bot1", true));
		Assert.True(Pos("bot1").x < x - 2);
	}

	[Fact]
	public void BotDiesOfItsTwentyFifthHitShowsPlusOneAndGoes()
	{
		Battle();
		Spawn(Script<TwinBlastGun>("gun1").bulletLeft);
		// 24 hits leave the bot alive; the 25th kills it.
		var output = Do(Enumerable.Repeat("touch bot1 shotleft(Clone)", 24).ToArray());
		Assert.DoesNotContain("sound: dead", output);
		Assert.Contains("sound: dead (bot1)", Do("touch bot1 shotleft(Clone)"));
		Do("wait 1");
		// bot1plusone shows within 1 s. By 3 s the bot is gone and the mark hidden; with bot2
		// alive there is no win.
		Assert.True(Active("bot1plusone"));
		Do("wait 2");
		Assert.Equal(0, Count("bot1"));
		Assert.False(Obj("bot1plusone").activeSelf);
		Assert.False(Active("win"));
	}

	[Fact]
	public void BotSpinningGunTurnsInBursts()
	{
		Battle();
		Arm("gun7", "bot1");
		var output = "";
		var turns = new List<float>();
		// Samples the bot gun's angle every 0.1 s for 10 s. A changing pair and an unchanged pair
		// together show that it turns in bursts.
		for (int i = 0; i < 100; i++)
		{
			output += Do("wait 0.1");
			turns.Add(Turn("bot1gun7"));
		}
		Assert.Contains("sound: boom1 (bot1gun7)", output);
		Assert.Contains(turns.Zip(turns.Skip(1)), t => t.First != t.Second);
		Assert.Contains(turns.Zip(turns.Skip(1)), t => t.First == t.Second);
	}

	[Fact]
	public void FightIsWonWhenBothBotsAreGoneAndTheCoinsCanBeDoubledAndKept()
	{
		// Drowning both bots wins within 3.2 s, with the win sound and 300 to 349 coins.
		var output = Battle("touch bot1 water", "touch bot2 water", "wait 3.2");
		Assert.True(Active("win"));
		Assert.False(Active("gameover"));
		Assert.Contains("sound: winer (maincamera)", output);
		var coins = int.Parse(Text("textwin"));
		Assert.InRange(coins, 300, 349);
		Do("tap doublewin");
		// Doubling shows twice the coins; finishing saves the starting 1000 plus the doubled coins
		// and returns to Scene1.
		Assert.Equal((coins * 2).ToString(), Text("textwin"));
		Assert.False(Active("doublewin"));
		Do("tap finishwin");
		Assert.Equal((1000 + coins * 2).ToString(), Save("mon.txt"));
		Assert.Equal("Scene1", Engine.scene);
	}

	[Fact]
	public void LeavingTheFightReturnsToTheMenuWithoutCoins()
	{
		Battle("tap pause");
		Assert.True(Active("cancelpanel"));
		Do("tap cancelbtn");
		Assert.False(Active("cancelpanel"));
		Do("tap pause", "tap backmenu");
		Assert.Equal("Scene1", Engine.scene);
		Assert.Equal("1000", Save("mon.txt"));
	}
}
