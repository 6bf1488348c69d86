/*
 * The game's scenes, built in code as the Unity editor would have saved them: the objects that the
 * scripts expect, with the tags and names they test, and their public fields wired as a scene
 * wires them. A script's unset object fields get plain objects named after the field (each with a
 * label); only what scripts share is wired by hand. Prefabs stay out of the running scene until
 * they are instantiated. The names to tap and touch are listed in README.md.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	const int groundLayer = 8;

	public static void Add()
	{
		Engine.AddScene("Load", Load);
		Engine.AddScene("Scene1", Menu);
		float[] heights = { 2.8f, 3.7f, 4.3f, 3.45f, 3.85f };
		for (int i = 1; i <= 5; i++)
		{
			var lvl = i;
			Engine.AddScene("Level" + lvl, () => Level(lvl, heights[lvl - 1]));
		}
	}

	static void Load()
	{
		Make<loadscreen>(Obj("maincamera", "MainCamera"));
		Make<logoscript>(Obj("logo"), l => l.ckeck = true, hidden: "sou");
	}

	static void Menu()
	{
		Make<soundforever>(Obj("music", "GameController")).GetComponent<AudioSource>().clip = new AudioClip("music");
		GameObject main = Obj("mainpanel"), hats = Obj("hatspanel", active: false), ranks = Obj("rankpanel", active: false);
		GameObject settings = Obj("settingspanel", active: false), quit = Obj("quitpanel", active: false);
		GameObject spin = Obj("fortunepanel", active: false), dusty = Obj("dusty");
		var mc = Make<menucamera>(Obj("maincamera", "MainCamera"), m =>
		{
			m.topscore = 10000;
			m.checkuri = Environment.GetEnvironmentVariable("CHECK_URI") ?? "http://127.0.0.1";
			m.checkbox = Obj("checkbox", parent: settings).AddComponent<Toggle>();
			m.InputF = Obj("InputF", parent: settings).AddComponent<InputField>();
			m.Drop = Obj("Drop", parent: settings).AddComponent<Dropdown>();
			m.adhat = Obj("adhat", parent: hats);
		}, hidden: @"^(rankPanel\d+|hat\d+|nocoin)$");
		for (int i = 1; i <= 11; i++) Field<GameObject>(mc, "hat" + i).transform.parent = dusty.transform;

		// Tabs, panels and buttons.
		foreach (var (name, show, hide, hide2, ishero) in new[] { ("tabmain", main, hats, ranks, true), ("tabhats", hats, main, ranks, true), ("tabrank", ranks, main, hats, false) })
			Make<browser>(Obj(name), b => { b.visible = show; b.notvisible = hide; b.notvisible2 = hide2; b.hero = dusty; b.ishero = ishero; Wire(b, mc, "wini oldwini=wini"); });
		Make<btnactive>(Obj("btnsettings", parent: main), b => b.visible = settings);
		Make<cancelbtn>(Obj("btnclose", parent: settings), b => b.visible = settings);
		Make<btnactive>(Obj("btnexit", parent: main), b => b.visible = quit);
		Make<cancelbtn>(Obj("btnstay", parent: quit), b => b.visible = quit);
		Make<btnquit>(Obj("btnquit", parent: quit));
		Make<justsound>(Obj("btnsound", parent: main));

		// Ranks and hats.
		Make<buylevel>(Obj("buybtn", parent: ranks), b => Wire(b, mc, "price mon=text1 nameuro zvannum=currentRankNumber zvannum2=nextRankNumber zvanopis2 zvan2opis2 nextlevelpanel highlevel nocoin"
			+ string.Concat(Enumerable.Range(1, 10).Select(i => " uro" + i + "=rankPanel" + i))), hidden: "youbuyit");
		var hatNames = "HatOne HatTwo HatThree HatFour HatFive HatSix HatSeven HatEight HatNine HatTen HatEleven".Split(' ');
		for (int i = 1; i <= 11; i++)
		{
			var n = i;
			Make<HatSelector>(Obj("hatbtn" + n, parent: hats), h => { h.SelectedHat = n; Wire(h, mc, string.Join(" ", hatNames.Select((hat, j) => hat + "=hat" + (j + 1)))); });
		}
		Make<adhat>(Obj("adhatbtn", parent: mc.adhat), a => a.adhat2 = mc.adhat);

		// Lucky spin: the wheel turns while the flag shows; the arrow meets the sectors.
		Make<fortAd>(Obj("fortbtn", parent: main), f => f.visible = spin);
		GameObject flag = Obj("flag", parent: spin, active: false), success = Obj("success", parent: spin, active: false);
		GameObject arrow = Solid(Obj("arrow", parent: spin, active: false), true), stop = Obj("btnstop", parent: spin, active: false);
		foreach (var sector in "20 50 80 110 140 170 200 250".Split(' ')) Solid(Obj(sector, parent: spin));
		Make<fortune>(Obj("wheel", parent: spin), f => f.flag = flag);
		var play = Make<FollowPanelButton>(Obj("btnplay", parent: spin), f => { f.visible = stop; f.restartflag = flag; f.Target = mc.transform; }).gameObject;
		Make<stopfort>(stop, s => { s.flag = flag; s.arrow = arrow; s.success = success; s.button = stop; });
		Make<finalfort>(arrow, f => { f.CoinLabel = mc.text1; f.text2 = Obj("wintext", parent: success); f.text2.AddComponent<Text>(); });
		Make<finishfortbtn>(Obj("takebtn", parent: success), f =>
		{
			f.visible = success; f.visible2 = spin; f.arrow = arrow; f.btnplay = play; f.btnstop = stop; f.flag = flag; f.text1 = mc.firsttextfortune;
		});
	}

	static void Level(int lvl, float height)
	{
		LayerMask ground = 1 << groundLayer;
		Solid(At(Obj("ground"), -50, height - 0.5f), width: 200).layer = groundLayer;

		// Prefabs.
		GameObject flash = Engine.Prefab("flash"), flash2 = Engine.Prefab("flash2");
		var debris = Make<afterFireBall>(Body(Engine.Prefab("debris"))).gameObject;
		GameObject splash = Drops("splash"), blood = Drops("blood"), coins = Drops("jumpcoin");
		GameObject bulletLeft = Shot<bullet1>("bulletleft", "bullet3"), bulletRight = Shot<bullet2>("bulletright", "bullet3");
		GameObject boomLeft = Shot<bullet1>("boomleft", "bullet5"), boomRight = Shot<bullet2>("boomright", "bullet5");

		// The hero, its buttons and guns, and the camera that follows it.
		// The hero's ground jump (impulse 38) rises about 4 and lands about a second later.
		var heroObj = Solid(Body(Obj("hero", "hero"), 2.5f, 3));
		heroObj.AddComponent<Animator>();
		heroObj.AddComponent<Renderer>();
		var cam = Solid(Obj("maincamera", "MainCamera"), true);
		var lens = cam.AddComponent<Camera>();
		var reload = Obj("reloadgun", active: false);
		GameObject[] buttons = "firebtn jumpbtn btnleft btnright".Split(' ').Select(b => Make<btnposition>(Obj(b)).gameObject).ToArray();
		var fire = buttons[0];
		var gun1 = Make<TwinBlastGun>(Obj("gun1", active: false), g =>
		{
			g.firebtn = fire; g.reloadgun = reload; g.fireBall = flash;
			g.bulletLeft = Shot<bullet1>("shotleft", "bulletforenemy"); g.bulletRight = Shot<bullet2>("shotright", "bulletforenemy");
		});
		var gun3 = Make<BulletGun>(Obj("gun3", active: false), g => { g.firebtn = fire; g.reloadgun = reload; g.bulletLeft = bulletLeft; g.bulletRight = bulletRight; });
		var gun4 = Make<FireballGun>(Obj("gun4", active: false), g =>
		{
			g.firebtn = fire; g.reloadgun = reload; g.fireBall = flash; g.fireBall2 = flash2;
			g.bulletLeft = Shot<ExplosiveShell>("shellleft", "bullet4", s => { s.speed = -27; s.afterFireBall = debris; });
			g.bulletRight = Shot<ExplosiveShell>("shellright", "bullet4", s => s.afterFireBall = debris);
		});
		var gun5 = Make<RandomBoomGun>(Obj("gun5", active: false), g =>
		{
			g.firebtn = fire; g.reloadgun = reload; g.fireBall = flash; g.fireBall2 = flash2; g.bulletLeft = boomLeft; g.bulletRight = boomRight;
		});
		var gun7 = Make<SpinningGun>(Solid(Obj("gun7", "bullet7", active: false), true), g => g.firebtn = fire);
		Make<hero>(heroObj, h =>
		{
			h.lvl = lvl; h.Cam = lens; h.groundCheck = heroObj.transform; h.WhatIsGR = ground; h.waterwool = splash;
			h.firebtn = fire; h.jumpbtn = buttons[1]; h.btnleft = buttons[2]; h.btnright = buttons[3];
			h.gun1 = gun1.gameObject; h.gun3 = gun3.gameObject; h.gun4 = gun4.gameObject; h.gun5 = gun5.gameObject; h.gun7 = gun7.gameObject;
		}, hidden: @"^hat\d+$");

		// The bots, with guns and hats of their own, and the portals they run to.
		GameObject portal = At(Obj("portal"), -54, height, -1), portal2 = At(Obj("portal2"), -44, height, -1);
		var guns = new[] { 1, 3, 4, 5, 7 }.Select(n => Solid(Engine.Prefab("gun" + n + "portal"), true)).ToArray();
		foreach (var p in new[] { portal, portal2 })
			Make<gunportal>(p, g => { g.gun1portal = guns[0]; g.gun3portal = guns[1]; g.gun4portal = guns[2]; g.gun5portal = guns[3]; g.gun7portal = guns[4]; });
		GameObject botShotLeft = Shot<bullet1>("botshotleft", "bullet"), botShotRight = Shot<bullet2>("botshotright", "bullet");
		GameObject bombLeft = Shot<BombProjectile>("bombleft", "bullet4", s => { s.speed = -27; s.afterFireBall = debris; });
		GameObject bombRight = Shot<BombProjectile>("bombright", "bullet4", s => s.afterFireBall = debris);
		GameObject Bot(string name)
		{
			// Heavier: a bot's jump (impulse 55) stays below the 3.3 at which it turns back to its portal.
			var bot = Solid(Body(Obj(name, "bot"), 4.5f, 3));
			bot.AddComponent<Animator>();
			bot.AddComponent<Renderer>();
			var spinner = Make<botgun7>(Solid(Obj(name + "gun7", "bullet7", active: false), true)).gameObject;
			Make<EnemyBot>(bot, e =>
			{
				e.lvl = lvl; e.hero = heroObj; e.portal = portal; e.portal2 = portal2; e.groundCheck = bot.transform; e.WhatIsGR = ground;
				e.waterwool = splash; e.gun7 = spinner; e.gun1fireBall = flash; e.gun5fireBall = flash; e.gun5fireBall2 = flash2;
				e.gun1bulletLeft = botShotLeft; e.gun1bulletRight = botShotRight; e.gun3bulletLeft = bulletLeft; e.gun3bulletRight = bulletRight;
				e.gun4bulletLeft = bombLeft; e.gun4bulletRight = bombRight; e.gun5bulletLeft = boomLeft; e.gun5bulletRight = boomRight;
			}, name, @"^(gun\d|hat\d+|plusone)$");
			return bot;
		}
		GameObject bot1 = Bot("bot1"), bot2 = Bot("bot2");

		// The camera's panels: result, double coins, finish, and leaving the fight.
		var judge = Make<camera>(cam, c => { c.bot = bot1; c.bot2 = bot2; c.who = heroObj.transform; }, hidden: "^(gameover|win)$");
		foreach (var (panel, coinText, end) in new[] { (judge.win, judge.textwin, "win"), (judge.gameover, judge.textfalse, "lose") })
		{
			coinText.transform.parent = panel.transform;
			var twice = Obj("double" + end, parent: panel);
			Make<dounlecoin>(twice, d => { d.cointext = coinText; d.ResultPanel = twice; });
			Make<finishgame>(Obj("finish" + end, parent: panel), f => f.cointext = coinText);
		}
		var leave = Obj("cancelpanel", active: false);
		judge.canceltext.transform.parent = leave.transform;
		Make<btnactive>(Obj("pause"), b => b.visible = leave);
		Make<backmenu>(Obj("backmenu", parent: leave));
		Make<cancelbtn>(Obj("cancelbtn", parent: leave), b => b.visible = leave);

		// Level things.
		Solid(Obj("water", "water"));
		Solid(Obj("star", "star"));
		Solid(Obj("enemy", "enemy"));
		Solid(Obj("nojump", "nojump"));
		Solid(Obj("ring", "active"), true);
		var barrel = Solid(Body(Obj("bochka")));
		barrel.AddComponent<Animator>();
		Make<bochka>(barrel, b => b.afterFireBall = debris);
		Make<bigball>(Solid(Body(Obj("bigball"))), b => b.waterwool = splash);
		Make<Jumper>(Solid(Obj("JumperBasic")), j => j.waterwool = splash);
		Make<sunduck>(Solid(Obj("sunduck")), s => s.jumpcoin = coins);
		Make<wheell>(Solid(Body(Obj("wheell"))));
		var bird = Solid(Obj("birdfly"), true);
		bird.AddComponent<Animator>();
		Make<birdfly>(bird, b => { b.flag = At(Obj("birdflag"), -30, 12).transform; b.blood = blood; });
		Make<bird2>(Solid(Obj("bird2"), true), b => b.blood = blood);

		// Scenery.
		Make<listok>(Obj("listok"));
		Make<tuman>(Obj("tuman"));
		Make<melnica>(Obj("melnica"), m => m.speed = 2);
		Make<SunFollower>(Solid(Obj("sun"), true), s => s.Cam = lens);
		Make<tablecanvasshow>(Obj("table"), t => t.target = heroObj.transform);
	}

	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z = 0)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Solid(GameObject go, bool trigger = false, float width = 1)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.isTrigger = trigger;
		box.size = new Vector2(width, 1);
		return go;
	}

	static GameObject Body(GameObject go, float mass = 1, float gravityScale = 1)
	{
		var body = go.AddComponent<Rigidbody2D>();
		body.mass = mass;
		body.gravityScale = gravityScale;
		return go;
	}

	// A projectile prefab: a body with a solid collider, a tag and its script.
	static GameObject Shot<T>(string name, string tag, Action<T> wire = null) where T : MonoBehaviour, new()
	{
		var shot = Solid(Body(Engine.Prefab(name)));
		shot.tag = tag;
		shot.AddComponent<Animator>();
		Make(shot, wire);
		return shot;
	}

	// Debris without sound: splashes, blood, coins.
	static GameObject Drops(string name) => Make<afterfireballnotsound>(Body(Engine.Prefab(name))).gameObject;

	// Adds the script (and an AudioSource), wires it, then fills its unset fields: objects named
	// prefix + field (inactive where the field's name matches hidden), transforms, clips.
	static T Make<T>(GameObject go, Action<T> wire = null, string prefix = "", string hidden = "^$") where T : MonoBehaviour, new()
	{
		if (go.GetComponent<AudioSource>() == null) go.AddComponent<AudioSource>();
		var script = go.AddComponent<T>();
		wire?.Invoke(script);
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
			if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Transform)) continue;
			var filled = Obj(prefix + f.Name, active: !Regex.IsMatch(f.Name, hidden));
			filled.AddComponent<Text>();
			f.SetValue(script, f.FieldType == typeof(Transform) ? filled.transform : filled);
		}
		return script;
	}

	static T Field<T>(object script, string name) => (T)script.GetType().GetField(name).GetValue(script);

	// Shares fields between scripts: "to=from" or a name that both use.
	static void Wire(object target, object source, string map)
	{
		foreach (var names in map.Split(' ').Select(pair => pair.Split('=')))
			target.GetType().GetField(names[0]).SetValue(target, Field<object>(source, names[^1]));
	}
}
