/*
 * Checks the load screen and the menu of Scene1: the defaults written on a first start, saves read
 * back, and the online rating. It also covers buying ranks, choosing and unlocking hats, the lucky
 * spin, the settings and the music player kept across scenes. Saves are text files such as mon.txt
 * in the test's folder, put there with Write before a start and read back with Save. LANG picks
 * the system language, and CHECK_URI points the rating at a local server.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadScreenOpensScene1AfterThreeSecondsOrAtOnceOnATapOfTheLogo()
	{
		// The load screen moves on after about 3 s: it is still Load at 2.9 s and Scene1 by 3.1 s.
		Play("Load", "wait 2.9");
		Assert.Equal("Load", Engine.scene);
		Do("wait 0.2");
		Assert.Equal("Scene1", Engine.scene);

		Play("Load");
		// The sou reference is taken before the switch, so its activity after the logo tap shows
		// that it lives on in Scene1.
		var sou = Obj("sou");
		Assert.False(sou.activeSelf);
		Do("tap logo");
		Assert.Equal("Scene1", Engine.scene);
		Assert.True(sou.activeSelf);
	}

	[Fact]
	public void FirstStartWritesEverySaveWithItsDefaultAndShowsEnglishLabels()
	{
		var output = Menu();
		// On a first start each of the eight saves holds its default, listed in the order of the
		// file names.
		Assert.Equal(new[] { "1000", "on", "en", "1", "10000", "0", "Dusty", "1" },
			new[] { "mon", "toggle", "yaz", "uro", "led", "dop", "ima", "hat" }.Select(f => Save(f + ".txt")));
		Assert.Equal("Lucky spin", Text("fortunename"));
		Assert.Equal("Lazy warrior", Text("nameuro"));
		Assert.Equal("Shorty", Text("zvan2opis2"));
		Assert.Equal("3000", Text("price"));
		Assert.True(Active("rankPanel1"));
		Assert.True(Active("hat1"));
		Assert.False(Active("hat2"));
		// adhat is on, so hats past the first stay locked while dop holds 0.
		Assert.True(Obj("adhat").activeSelf);
		Assert.Equal("1000", Text("text1"));
		Assert.Equal("Dusty", Text("text2"));
		// With CHECK_URI cleared the rating shows ???, and the music starts exactly once.
		Assert.Equal("???", Text("top"));
		Assert.Equal(1, Lines(output, "sound: music (music)"));
	}

	[Fact]
	public void FirstStartOnARussianSystemSpeaksRussian()
	{
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		Menu();
		Assert.Equal("ru", Save("yaz.txt"));
		Assert.Equal("фортуна", Text("fortunename"));
		Assert.Equal("Ленивый воин", Text("nameuro"));
		Assert.Equal(1, Script<Dropdown>("Drop").value);
	}

	[Fact]
	public void LaterStartsReadTheSavesBack()
	{
		// With rank 3 saved, panel 3 and a price of 6000 show, and dop 1 hides adhat.
		foreach (var (file, text) in new[] { ("mon", "5000"), ("toggle", "on"), ("yaz", "en"), ("uro", "3"), ("led", "9000"), ("dop", "1"), ("ima", "Bob"), ("hat", "4") })
			Write(file + ".txt", text);
		Menu();
		Assert.Equal("5000", Text("text1"));
		Assert.True(Active("rankPanel3"));
		Assert.Equal("Grande fan", Text("nameuro"));
		Assert.Equal("Darth Vader", Text("zvan2opis2"));
		Assert.Equal("6000", Text("price"));
		Assert.True(Active("hat4"));
		Assert.False(Active("hat1"));
		Assert.False(Obj("adhat").activeSelf);
		Assert.Equal("Bob", Text("text2"));
		Assert.Equal("Bob", Script<InputField>("InputF").text);

		Write("uro.txt", "10");
		Menu();
		Assert.True(Active("rankPanel10"));
		Assert.False(Active("nextlevelpanel"));
		Assert.Equal("Highest rank", Text("highlevel"));
	}

	[Fact]
	public void RatingOfflineShowsQuestionMarks()
	{
		Menu();
		Menu();
		Assert.Equal("???", Text("top"));
		// wini shows the coins even when offline.
		Assert.Equal("1000", Text("wini"));
	}

	[Fact]
	public void RatingOnlineShowsTop100ASadFaceOrTheGap()
	{
		// Binding to port 0 gets a free port, which is released again for the HttpListener.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		var port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		using var server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// Answers online to every request until the listener is disposed at the end of the test.
		Task.Run(async () =>
		{
			while (server.IsListening)
			{
				var context = await server.GetContextAsync();
				context.Response.OutputStream.Write("online"u8);
				context.Response.Close();
			}
		});
		Environment.SetEnvironmentVariable("CHECK_URI", "http://127.0.0.1:" + port + "/");

		// With the server answering, the rating follows the coins: 1000 gives 9000, 10200 gives
		// TOP100, and 500 gives :(. 5000 lands between 137 below and 177 above.
		Menu();
		Assert.Equal("9000", Text("top"));
		Write("mon.txt", "10200");
		Menu();
		Assert.Equal("TOP100", Text("top"));
		Write("mon.txt", "500");
		Menu();
		Assert.Equal(":(", Text("top"));
		Write("mon.txt", "5000");
		Menu();
		Assert.InRange(int.Parse(Text("top")), 5000 - 137, 5000 + 177);
	}

	[Fact]
	public void BuyingARankTakesItsPriceAndMovesOneRankOn()
	{
		Write("mon.txt", "100000");
		Menu("tap tabrank", "tap buybtn");
		// 100000 less the 3000 price leaves 97000; the next rank costs 4500.
		Assert.Equal("97000", Text("text1"));
		Assert.Equal("97000", Save("mon.txt"));
		Assert.Equal("2", Save("uro.txt"));
		Assert.True(Active("rankPanel2"));
		Assert.False(Active("rankPanel1"));
		Assert.Equal(("2", "3", "4500"), (Text("currentRankNumber"), Text("nextRankNumber"), Text("price")));
		Assert.Equal("Shorty", Text("nameuro"));
		Assert.True(Active("youbuyit"));
		Assert.Equal("97000", Text("wini"));
	}

	[Fact]
	public void BuyingTheTenthRankShowsTheHighestRank()
	{
		Write("mon.txt", "40000");
		Write("uro.txt", "9");
		Menu("tap tabrank", "tap buybtn");
		// 40000 less the price of rank 10 leaves 8000, so that rank costs 32000.
		Assert.Equal("8000", Save("mon.txt"));
		Assert.Equal("10", Save("uro.txt"));
		Assert.True(Active("rankPanel10"));
		Assert.False(Active("nextlevelpanel"));
		Assert.Equal("Highest rank", Text("highlevel"));
	}

	[Fact]
	public void TooFewCoinsShowNocoinAndChangeNothing()
	{
		// 1000 coins fall short of the 3000 price.
		Menu("tap tabrank", "tap buybtn");
		Assert.True(Active("nocoin"));
		Assert.False(Active("youbuyit"));
		Assert.Equal("1000", Save("mon.txt"));
		Assert.Equal("1", Save("uro.txt"));
		Assert.Equal("3000", Text("price"));
	}

	[Fact]
	public void ChosenHatIsTheOnlyOneShownIsSavedAndWornInBattle()
	{
		var output = Menu("tap tabhats", "tap hatbtn5");
		Assert.Equal("5", Save("hat.txt"));
		Assert.Equal(new[] { 5 }, Enumerable.Range(1, 11).Where(i => Active("hat" + i)));
		Assert.Contains("sound: click (hatbtn5)", output);
		Do("load Level1", "wait 0.1");
		Assert.Equal(new[] { 5 }, Enumerable.Range(1, 11).Where(i => Active("hat" + i)));
	}

	[Fact]
	public void HatsUnlockAfterAFinishedAdForGoodAndNotAfterAFailedOne()
	{
		// ad failed sets the result of one ad only. The next tap's ad finishes and unlocks the
		// hats, which stay unlocked after a restart.
		Menu("tap tabhats", "ad failed", "tap adhatbtn");
		Assert.Equal("0", Save("dop.txt"));
		Assert.True(Active("adhat"));
		Do("tap adhatbtn");
		Assert.Equal("1", Save("dop.txt"));
		Assert.False(Active("adhat"));
		Menu("tap tabhats");
		Assert.False(Active("adhat"));
	}

	[Fact]
	public void HatsUnlockAfterASkippedAd()
	{
		Menu("tap tabhats", "ad skipped", "tap adhatbtn");
		Assert.Equal("1", Save("dop.txt"));
		Assert.False(Active("adhat"));
	}

	[Fact]
	public void LuckySpinTurnsStopsAndPaysTheSectorTheArrowMeets()
	{
		// The spin opens after a rewarded ad, which finishes by default.
		var output = Menu("tap fortbtn");
		Assert.Contains("ad: rewardedVideo finished", output);
		Assert.True(Active("fortunepanel"));
		Do("tap btnplay");
		Assert.True(Active("flag"));
		var turn = Obj("wheel").transform.localRotation.eulerAngles.z;
		Do("wait 0.1");
		Assert.NotEqual(turn, Obj("wheel").transform.localRotation.eulerAngles.z);
		// After stop the flag goes within 0.5 s and the wheel then holds still; success shows
		// between 1 and 1.7 s after stop.
		Do("tap btnstop");
		Assert.False(Active("btnstop"));
		Do("wait 0.5");
		Assert.False(Active("flag"));
		Assert.True(Active("arrow"));
		turn = Obj("wheel").transform.localRotation.eulerAngles.z;
		Do("wait 0.5");
		Assert.Equal(turn, Obj("wheel").transform.localRotation.eulerAngles.z);
		Assert.False(Active("success"));
		Do("wait 0.7");
		Assert.True(Active("success"));

		// The arrow meeting the sector named 80 pays 80: 1000 becomes 1080 on screen and in
		// mon.txt.
		Do("touch arrow 80");
		Assert.Equal("1080", Text("text1"));
		Assert.Equal("1080", Save("mon.txt"));
		Assert.Equal("80", Text("wintext"));
		Assert.Equal("1080", Text("wini"));

		// Taking the coins closes the panel and resets it for the next spin.
		Do("tap takebtn");
		Assert.False(Active("fortunepanel"));
		Assert.True(Obj("btnplay").activeSelf);
		Assert.False(Obj("arrow").activeSelf);
		Assert.Equal("Come on, take as many coins as you can", Text("firsttextfortune"));
	}

	[Fact]
	public void LuckySpinStaysClosedWhenTheAdFails()
	{
		Menu("ad failed", "tap fortbtn");
		Assert.False(Active("fortunepanel"));
	}

	[Fact]
	public void MusicToggleIsSavedAndStopsOrStartsTheMusic()
	{
		// Switching music off is saved, stops it and keeps it off on the next start; switching it
		// on again starts it.
		Menu("tap btnsettings", "toggle checkbox");
		Assert.Equal("off", Save("toggle.txt"));
		Assert.False(Script<AudioSource>("music").isPlaying);
		var output = Menu();
		Assert.DoesNotContain("sound: music", output);
		Assert.False(Script<Toggle>("checkbox").isOn);
		output = Do("tap btnsettings", "toggle checkbox");
		Assert.Equal("on", Save("toggle.txt"));
		Assert.Contains("sound: music (music)", output);
	}

	[Fact]
	public void OneMusicPlayerFromTheLoadScreenToTheMenuAndBackFromABattle()
	{
		// From the load screen through a battle and back, one object tagged GameController remains
		// and the music starts once.
		var output = Play("Load", "tap logo", "wait 0.1", "load Level1", "wait 0.1", "tap pause", "tap backmenu", "wait 0.1");
		Assert.Equal("Scene1", Engine.scene);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameController"));
		Assert.Equal(1, Lines(output, "sound: music (music)"));
	}

	[Fact]
	public void NicknameIsSavedShownAndKept()
	{
		// type ends editing with the given text, which is saved, shown and read back on the next
		// start.
		Menu("tap btnsettings", "type InputF Dusty Junior");
		Assert.Equal("Dusty Junior", Save("ima.txt"));
		Assert.Equal("Dusty Junior", Text("text2"));
		Menu();
		Assert.Equal("Dusty Junior", Text("text2"));
	}

	[Fact]
	public void ChosenLanguageIsSavedAndTurnsTheMenuAndTheBattle()
	{
		// Choosing index 1 saves ru and turns the menu, and after loading Level1 the battle's
		// labels, to Russian.
		Menu("tap btnsettings", "choose Drop 1", "wait 0.1");
		Assert.Equal("ru", Save("yaz.txt"));
		Assert.Equal("фортуна", Text("fortunename"));
		Assert.Equal("Ленивый воин", Text("nameuro"));
		Do("load Level1", "wait 0.1");
		Assert.Equal("Прервать бой и принять поражение?", Text("canceltext"));
		Assert.Equal("удвоить монеты", Text("morecointrue"));
	}

	[Fact]
	public void MenuButtonsSwitchTabsOpenAndClosePanelsClickAndQuit()
	{
		var output = Menu("tap tabhats");
		Assert.True(Active("hatspanel"));
		Assert.False(Active("mainpanel"));
		Assert.True(Active("dusty"));
		Assert.Contains("sound: click (tabhats)", output);
		Do("tap tabrank");
		Assert.True(Active("rankpanel"));
		Assert.False(Active("hatspanel"));
		Assert.False(Active("dusty"));
		Do("tap tabmain", "tap btnsettings");
		Assert.True(Active("settingspanel"));
		Do("tap btnclose");
		Assert.False(Active("settingspanel"));
		// btnsound only clicks; btnexit, then btnquit, ends the game through Engine.quit.
		Assert.Contains("sound: click (btnsound)", Do("tap btnsound"));
		Do("tap btnexit", "tap btnquit");
		Assert.True(Engine.quit);
	}
}
