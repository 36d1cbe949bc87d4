// One short test a job of shared/JOBS.md, through the scripts as the console host joins them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so every test starts from an empty engine.
/// </summary>
public abstract class Scena
{
	protected Scena() => Nuova();

	/// <summary>
	/// Clears the engine and also the static fields of scripts that Reset does not touch and that
	/// would otherwise carry over from the previous test. The looping tests call it again before
	/// each pass.
	/// </summary>
	protected static void Nuova()
	{
		EngineLoop.Reset();
		resppunti.punti = 0;
		GestorePU.act = false;
		SWmouse.spost = 0;
		AdBuddizBinding.shown = 0;
	}

	protected static GameObject Obj(string nome) => Host.Trova(nome);
	protected static List<GameObject> Tutti(string nome) => EngineLoop.Objects.Where(g => g.name == nome).ToList();
	/// <summary>
	/// Counts log lines that match exactly, so a changed wording fails the count.
	/// </summary>
	protected static int Sentito(string riga) => EngineLoop.Log.Count(l => l == riga);
	/// <summary>
	/// Assertions compare these tuples exactly with float literals, so positions must match to the
	/// bit.
	/// </summary>
	protected static (float, float) XY(GameObject g) => (g.transform.position.x, g.transform.position.y);
}

public class JobTests : Scena
{
	[Fact]
	public void Start_stores_firsttime_fades_out_the_menu_music_and_loads_the_run()
	{
		Host.Avvia("Main menu lab");
		var musica = Obj("musica").GetComponent<AudioSource>();
		Host.Tap("start");
		Assert.Equal(1, PlayerPrefs.GetInt("firsttime"));
		Assert.True(FadeoutMain.stop);
		Assert.Equal("a", Application.loadedLevelName);
		// Throws if the run's scene was not built.
		Obj("toro");
		Host.Wait(0.5f);
		// One frame already fades in the Tap's Step and one in the build frame, and Wait adds 15,
		// leaving 1 - 17/30 ≈ 0.43. The next 18 frames pass 30/30, where the music stops and its
		// object goes.
		Assert.InRange(musica.volume, 0.3f, 0.6f);
		Host.Wait(0.6f);
		Assert.Equal(1, Sentito("music stopped: tema"));
		Assert.Empty(Tutti("musica"));
	}

	[Fact]
	public void Menu_links_load_their_levels_and_open_their_pages()
	{
		Host.Avvia("Main menu lab");
		Host.Tap("otherGames");
		Assert.Equal(1, Sentito("url: https://play.google.com/store/apps/developer?id=Torterel%20Studios&hl=it"));
		Host.Tap("musTheme");
		Assert.Equal(2, EngineLoop.Log.Count(l => l.StartsWith("url: http://incompetech.com/music/")));
		Assert.Equal(1, AdBuddizBinding.shown);
		Host.Tap("selectBull");
		Assert.Equal("SELECTB", Application.loadedLevelName);
		Host.Tap("indietro");
		Assert.Equal("Main menu lab", Application.loadedLevelName);
		// Still one ad, so going to the select screen and back shows none.
		Assert.Equal(1, AdBuddizBinding.shown);
		Host.Tap("htp");
		Assert.Equal("guide", Application.loadedLevelName);
	}

	[Fact]
	public void Marker_stands_on_the_selected_slot_and_follows_it()
	{
		PlayerPrefs.SetInt("S", 3);
		Host.Avvia("SELECTB");
		var bollino = Obj("bollino");
		Assert.Equal((2.59f, 3.92f), XY(bollino));
		PlayerPrefs.SetInt("S", 1);
		// One Step is enough for the marker to follow a new "S", so Bollino reads the preference
		// every frame.
		Host.Step();
		Assert.Equal((-7.3f, 3.92f), XY(bollino));
		PlayerPrefs.SetInt("S", 5);
		Host.Step();
		Assert.Equal((-2.36f, -0.67f), XY(bollino));
	}

	[Fact]
	public void Countdown_beeps_three_two_one_then_smash_drops_swipes_and_then_lets_the_bull_change_lane()
	{
		Host.Avvia("a");
		var testo = Obj("conto").GetComponent<GUIText>();
		var toro = Obj("toro").transform;
		var visti = new List<string>();
		Host.Swipe(1);
		// Runs until the countdown object is destroyed, when its text compares equal to null. It
		// records each distinct text once.
		while (testo != null)
		{
			if (visti.LastOrDefault() != testo.text) visti.Add(testo.text);
			Host.Step();
		}
		Assert.Equal(new[] { "3", "2", "1", "SMASH!" }, visti);
		Assert.Equal(3, Sentito("sound: beep"));
		Assert.True(tredueunosmash.urlo);
		// The swipe made during the countdown was dropped, so the bull is still in the middle
		// lane.
		Assert.Equal(-1.3f, toro.position.y);
		Host.Swipe(1);
		Assert.Equal((0.82f, 1.1f), (toro.position.y, toro.position.z));
		// The second upward swipe stays in the top lane. Of the three downward swipes, the third
		// is clamped at the bottom lane.
		Host.Swipe(1);
		Assert.Equal(0.82f, toro.position.y);
		for (int k = 0; k < 3; k++) Host.Swipe(-1);
		Assert.Equal((-3.36f, 0.9f), (toro.position.y, toro.position.z));
	}

	[Fact]
	public void World_scrolls_by_the_ground_speed_and_wraps()
	{
		Host.Avvia("a");
		var sfondo = Obj("sfondo").transform;
		var nuvola = Obj("nuvola1").transform;
		var (s0, n0) = (sfondo.position.x, nuvola.position.x);
		Host.Wait(1);
		// Thirty frames of 1/30 s at ground speed 5 move the background 5 units. The cloud moves
		// 4.
		Assert.Equal(s0 - 5, sfondo.position.x, 2);
		Assert.Equal(n0 - 4, nuvola.position.x, 2);

		var immagini = new HashSet<string>();
		// The image chosen at each wrap varies, so twelve wraps are expected to show more than
		// one.
		for (int k = 0; k < 12; k++)
		{
			sfondo.position = new Vector3(-17.95f, 2.18f, 5);
			Host.Step();
			Assert.Equal(19, sfondo.position.x);
			immagini.Add(Obj("sfondo").GetComponent<SpriteRenderer>().sprite.name);
		}
		Assert.True(immagini.Count > 1);
		nuvola.position = new Vector3(-9.95f, 4, 4.9f);
		Host.Step();
		Assert.Equal(10, nuvola.position.x);
		Assert.Contains(nuvola.position.y, new[] { 4, 3.85f, 4.5f });

		var frecce = Assert.Single(Tutti("frecce"));
		// Only one arrow exists, with scale -1.5 while Terreno.cambio is still false. It does not
		// move until it lands on the ground.
		Assert.Equal(-1.5f, frecce.transform.localScale.x);
		var x = frecce.transform.position.x;
		Host.Step();
		Assert.Equal(x, frecce.transform.position.x);
		Host.Hit("frecce", "terreno");
		Assert.True(Terreno.cambio);
		Host.Wait(0.2f);
		Assert.True(frecce.transform.position.x < x - 0.9f);
		Assert.Single(Tutti("frecce"));
		// Pushed past the left edge, the arrow is gone within 3 frames. The single new arrow has
		// scale 1.5, following the landing.
		frecce.transform.position = new Vector3(-12.95f, -3.5f, 0);
		Host.Wait(0.1f);
		Assert.True(frecce == null);
		Assert.Equal(1.5f, Assert.Single(Tutti("frecce")).transform.localScale.x);
	}

	[Fact]
	public void Score_waits_4_3_seconds_then_grows_at_four_times_the_ground_speed()
	{
		Host.Avvia("a");
		Host.Wait(4.2f);
		Assert.Equal(0, resppunti.punti);
		Host.Wait(1);
		// Score counts 4 × 5 = 20 a second, and it starts only after about 4.3 s. The remaining
		// window gives roughly 17 to 21.
		Assert.InRange(resppunti.punti, 17, 21);
	}

	[Fact]
	public void Spawners_start_at_their_score_in_three_lanes_speed_up_and_stop_after_death()
	{
		Host.Avvia("a");
		// With the score script off, the test sets the score by hand.
		Obj("punti").GetComponent<resppunti>().enabled = false;
		var corsie = new[] { (28f, -3.36f), (28f, -1.3f), (28f, 0.82f) };
		resppunti.punti = 99;
		Host.Wait(5);
		Assert.Empty(Tutti("grande"));
		Assert.Empty(Tutti("corno"));
		resppunti.punti = 320;
		Host.Wait(1.1f);
		Assert.Contains(XY(Assert.Single(Tutti("corno"))), new[] { (15f, -3.95f), (15f, -1.85f), (15f, 0.25f) });
		// With timer 4, the first obstacle is still missing after 3.9 s and present after 4.1 s.
		Host.Wait(2.8f);
		Assert.Empty(Tutti("grande"));
		Host.Wait(0.2f);
		Assert.Contains(XY(Assert.Single(Tutti("grande"))), corsie);
		resppunti.punti = 800;
		Host.Wait(2.4f);
		Assert.Single(Tutti("grande"));
		Host.Wait(0.2f);
		Assert.All(Tutti("grande"), g => Assert.Contains(XY(g), corsie));
		Assert.Equal(2, Tutti("grande").Count);
		Assert.Single(Tutti("corno"));
		// Instantiating with a position leaves the prefab itself at the origin.
		Assert.Equal((0f, 0f), XY((GameObject)Resources.Load("grande")));

		// Death removes both spawner components within one frame.
		Movimentotoro.vitatoro = 0;
		Host.Step();
		Assert.Null(Obj("crea-grande").GetComponent<CreatoreGrandi>());
		Assert.Null(Obj("corna").GetComponent<cornoscript>());
	}

	[Fact]
	public void Projectiles_show_a_bubble_and_take_health_or_give_SP()
	{
		// With "S" unset, bull 0 starts at 100 health. The hits bring health to 80, then 55, and
		// SP to 5, 10, 20.
		Host.Avvia("a");
		Host.Hit("proiettile", "toro");
		Assert.Equal(80, Movimentotoro.vitatoro);
		Assert.Single(EngineLoop.Objects, g => g.name.StartsWith("fumetto"));
		Assert.Empty(Tutti("proiettile"));
		Host.Hit("grande", "terreno");
		Assert.Single(Tutti("zap"));
		Assert.Equal(5, Movimentotoro.SP);
		Host.Hit("danno", "frecce");
		Assert.Single(Tutti("esplosione"));
		Assert.Equal(10, Movimentotoro.SP);
		Host.Hit("danno", "toro");
		Assert.Equal(2, Tutti("esplosione").Count);
		Assert.Equal((55, 20), (Movimentotoro.vitatoro, Movimentotoro.SP));
	}

	[Fact]
	public void Pickups_set_their_power_up_or_health_and_are_removed_by_allies_and_ground()
	{
		foreach (var (nome, pup) in new[] { ("corno", 1), ("pepe", 2), ("jetpack", 3), ("occhiale", 4) })
		{
			Nuova();
			Host.Avvia("a");
			Host.Hit(nome, "toro");
			Assert.Equal(pup, Movimentotoro.PUP);
			// Only the pepper stays in the scene after being picked up.
			Assert.Equal(nome == "pepe", Tutti(nome).Any());
		}
		// While the goggles are active, other pickups touching the bull vanish and PUP stays 4.
		foreach (var nome in new[] { "pepe", "corno", "jetpack" })
		{
			Host.Hit(nome, "toro");
			Assert.Equal(4, Movimentotoro.PUP);
			Assert.Empty(Tutti(nome));
		}
		// Hay still raises health to 110, but during a power-up it plays no sound.
		Host.Hit("fieno", "toro");
		Assert.Equal(110, Movimentotoro.vitatoro);
		Assert.Equal(0, Sentito("sound: fieno"));

		Nuova();
		Host.Avvia("a");
		Host.Hit("fieno", "toro");
		Assert.Equal(110, Movimentotoro.vitatoro);
		Assert.Equal(1, Sentito("sound: fieno"));
		Assert.Equal(4, Obj("fieno").layer);
		Assert.Empty(Tutti("paglia"));
		Host.Hit("jetpack", "terreno");
		Assert.Empty(Tutti("jetpack"));
		Host.Hit("corno", "toro");
		Host.Hit("occhiale", "primo");
		Assert.Empty(Tutti("occhiale"));
		Assert.Equal(1, Movimentotoro.PUP);
	}

	[Fact]
	public void Horn_brings_the_allies_of_the_selected_bull_for_seven_seconds()
	{
		PlayerPrefs.SetInt("S", 3);
		Host.Avvia("a");
		// At start, each of the four allies gets "rinf" set to the selected bull, 3.
		Assert.Equal(4, EngineLoop.Log.Count(l => l.StartsWith("animation:") && l.EndsWith("rinf = 3")));
		Host.Hit("corno", "toro");
		Host.Wait(2);
		Assert.Equal((-8.58f, 0.37f), XY(Obj("primo")));
		Assert.InRange(Obj("quarto").transform.position.x, -11.45f, -11.3f);
		Assert.True(Obj("primo").GetComponent<Collider2D>().enabled);
		Assert.True(GestorePU.act);
		// The horn ends between 6.9 s and 7.1 s after pickup. The allies then walk back and their
		// colliders switch off.
		Host.Wait(4.9f);
		Assert.Equal(1, Movimentotoro.PUP);
		Host.Wait(0.2f);
		Assert.Equal(0, Movimentotoro.PUP);
		Assert.False(GestorePU.act);
		Host.Wait(2);
		Assert.Equal((-11.5f, 0.37f), XY(Obj("primo")));
		Assert.False(Obj("primo").GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void Pepper_sprints_two_seconds_with_its_sound()
	{
		Host.Avvia("a");
		Host.Hit("pepe", "toro");
		Assert.Equal(1, Sentito("sound: pipirun"));
		Host.Wait(1.8f);
		Assert.Equal(2, Movimentotoro.PUP);
		Host.Wait(0.3f);
		Assert.Equal(0, Movimentotoro.PUP);
		Assert.False(GestorePU.act);
		Assert.Empty(Tutti("pepe"));
	}

	[Fact]
	public void Jetpack_runs_at_speed_six_then_the_ground_slows_to_a_stop_after_death()
	{
		Host.Avvia("a");
		var jet = Obj("jet");
		Host.Hit("jetpack", "toro");
		Assert.Equal((6f, 1), (Terreno.velterreno, jet.layer));
		Assert.Equal(1, Sentito("sound: jet"));
		Host.Wait(2.1f);
		Assert.Equal(3, Movimentotoro.PUP);
		Host.Wait(0.3f);
		// After the jetpack, ground speed falls back to the starting 5.
		Assert.Equal((0, 4, 5f), (Movimentotoro.PUP, jet.layer, Terreno.velterreno));

		Movimentotoro.vitatoro = 0;
		Host.Step();
		Host.Wait(2);
		// After death the ground slows by about 1 per second: near 3 after 2 s and 0 by 5.5 s.
		Assert.InRange(Terreno.velterreno, 2.9f, 3.05f);
		Host.Wait(3.5f);
		Assert.Equal(0, Terreno.velterreno);
		Assert.Null(Obj("nuvola1").GetComponent<nuvole>());
	}

	[Fact]
	public void Goggles_fire_a_laser_every_0_6_seconds_that_flies_right_and_goes()
	{
		Host.Avvia("a");
		Host.Hit("occhiale", "toro");
		Assert.Equal(1, Obj("occhiali").layer);
		Host.Wait(2.6f);
		Assert.Equal((0, 4), (Movimentotoro.PUP, Obj("occhiali").layer));
		Assert.Equal(4, Sentito("sound: laser"));
		var laser = Tutti("laser");
		// Four shots in 2.6 s at one every 0.6 s. Each laser moves 3 units in 0.5 s.
		Assert.Equal(4, laser.Count);
		var x = laser[0].transform.position.x;
		Host.Wait(0.5f);
		Assert.Equal(x + 3, laser[0].transform.position.x, 2);
		Host.Wait(3);
		Assert.Empty(Tutti("laser"));
	}

	[Fact]
	public void Health_bar_is_as_long_as_health_times_the_bull_factor_with_its_pause_background()
	{
		for (int s = 0; s <= 6; s++)
		{
			Nuova();
			PlayerPrefs.SetInt("S", s);
			Host.Avvia("a");
			var barra = Assert.Single(EngineLoop.Boxes);
			Assert.Equal(Movimentotoro.vitatoro.ToString(), barra.text);
			Assert.InRange(barra.rect.width, 195, 205);
		}
		// Bull 6 has 200 health. The bar is 0.001 × screen width 800 × 200 × 1.25 = 200 px wide.
		Assert.Equal(0.001f * 800 * 200 * 1.25f, EngineLoop.Boxes[0].rect.width, 3);
		Assert.Equal("barra spenta", EngineLoop.Boxes[0].background.name);
		Host.Wait(4.5f);
		Assert.Equal("barra", EngineLoop.Boxes[0].background.name);
		Host.Tap("pausa");
		Assert.Equal("barra spenta", EngineLoop.Boxes[0].background.name);
	}

	[Fact]
	public void Pause_stops_the_run_until_resume_and_back_leaves_with_an_ad()
	{
		Host.Avvia("a");
		Host.Tap("pausa");
		Assert.False(PAUSALAB.pvis);
		Assert.Equal(0, Time.timeScale);
		Assert.Single(Tutti("resume"));
		Assert.Single(Tutti("indietro"));
		var conto = tredueunosmash.spawnTimer;
		Host.Wait(1);
		// With timeScale 0 each frame's deltaTime is 0, so the countdown's timer does not advance.
		Assert.Equal(conto, tredueunosmash.spawnTimer);
		Host.Tap("resume");
		Assert.True(PAUSALAB.pvis);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Tutti("resume"));
		Assert.Empty(Tutti("indietro"));
		Host.Tap("pausa");
		Host.Tap("indietro");
		Assert.Equal("Main menu lab", Application.loadedLevelName);
		Assert.Equal(1, AdBuddizBinding.shown);
		// Leaving through "back" shows one ad and restores timeScale to 1 for the menu.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Death_adds_the_run_SP_and_builds_the_game_over_screen_once()
	{
		PlayerPrefs.SetInt("SPoints", 480);
		Host.Avvia("a");
		Movimentotoro.SP = 30;
		Movimentotoro.vitatoro = 0;
		Host.Step();
		Assert.True(Movimentotoro.distruggere);
		// 480 + 30 is stored once. One more second adds nothing and builds no second screen.
		Assert.Equal(510, PlayerPrefs.GetInt("SPoints"));
		Assert.Equal((0f, 0f), XY(Assert.Single(Tutti("black"))));
		Assert.Equal((0f, -3.4f), XY(Assert.Single(Tutti("stor"))));
		Assert.Equal(0.83f, Assert.Single(Tutti("spconq")).transform.position.y);
		Assert.Equal(2, PlayerPrefs.GetInt("Sbloccati"));
		Host.Wait(1);
		Assert.Single(Tutti("stor"));
		Assert.Equal(510, PlayerPrefs.GetInt("SPoints"));
	}
}
