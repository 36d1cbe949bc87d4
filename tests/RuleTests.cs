// The rules that the jobs rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Table-driven xUnit tests check three game rules through the shown statics and PlayerPrefs, with
/// each case calling Nuova and then Host.Avvia before it acts. The first test checks the damage
/// dealt to vitatoro for each projectile tag and each S value from 0 to 6. The second forces a game
/// over and checks the score line height and how Sbloccati advances. The third checks that spawner
/// positions fall on three fixed lanes per prefab tag.
/// </summary>
public class RuleTests : Scena
{
	[Fact]
	public void Damage_depends_on_the_bull_and_the_projectile_tag()
	{
		// Each row gives the expected damage indexed by S, so plain "proiettile" hurts only when S
		// is 0, while "danno" with S=2 expects 30.
		foreach (var (nome, danni) in new[] {
			("proiettile", new[] { 20, 0, 0, 0, 0, 0, 0 }),
			("grande", new[] { 20, 20, 25, 18, 16, 15, 18 }),
			("danno", new[] { 25, 25, 30, 20, 18, 20, 18 }) })
			for (int s = 0; s <= 6; s++)
			{
				Nuova();
				PlayerPrefs.SetInt("S", s);
				Host.Avvia("a");
				var prima = Movimentotoro.vitatoro;
				Host.Hit(nome, "toro");
				Assert.Equal(danni[s], prima - Movimentotoro.vitatoro);
				// Only the "danno" tag is expected to set SP, and to 10.
				Assert.Equal(nome == "danno" ? 10 : 0, Movimentotoro.SP);
			}
	}

	[Fact]
	public void Game_over_unlocks_the_band_of_the_score_once_and_else_shows_the_lower_score_line()
	{
		var tori = new[] { "stor", "ator", "robotor", "zombtor", "spartor" };
		// Rows hold score, prior Sbloccati, line height, unlocked bull and Sbloccati after; 1500
		// from 0 jumps straight to 3 showing "ator", while 700 with 4 changes nothing.
		foreach (var (punti, prima, riga, sbloccato, dopo) in new[] {
			(499, 0, 0.56f, null, 0), (500, 0, 0.83f, "stor", 2), (999, 2, 0.56f, null, 2),
			(1000, 2, 0.83f, "ator", 3), (1999, 3, 0.56f, null, 3), (2000, 3, 0.83f, "robotor", 4),
			(3999, 4, 0.56f, null, 4), (4000, 4, 0.83f, "zombtor", 5), (5999, 5, 0.56f, null, 5),
			(6000, 5, 0.83f, "spartor", 6), (6000, 6, 0.56f, null, 6), (1500, 0, 0.83f, "ator", 3),
			(700, 4, 0.56f, null, 4) })
		{
			Nuova();
			PlayerPrefs.SetInt("SPoints", punti);
			PlayerPrefs.SetInt("Sbloccati", prima);
			Host.Avvia("a");
			// Setting crea before a single Step is how each case reaches the game over being
			// checked.
			ApparizioneMOrte.crea = true;
			Host.Step();
			Assert.Equal(riga, Assert.Single(Tutti("spconq")).transform.position.y);
			Assert.Equal(riga, Assert.Single(Tutti("sptot")).transform.position.y);
			Assert.Equal(dopo, PlayerPrefs.GetInt("Sbloccati"));
			// SingleOrDefault throws if two bulls exist, and gives null when none is expected.
			Assert.Equal(sbloccato, tori.SingleOrDefault(t => Tutti(t).Any()));
		}
	}

	[Fact]
	public void Spawn_lanes_follow_the_prefab_tag()
	{
		foreach (var (tag, x, corsie) in new[] {
			("SP20", 32f, new[] { -2.99f, -0.89f, 1.19f }),
			("silo", 34f, new[] { -1.77f, 0.29f, 2.53f }) })
		{
			Nuova();
			Host.Avvia("a");
			var prefab = EngineLoop.Prefab(tag);
			prefab.tag = tag;
			var crea = new GameObject("crea").AddComponent<CreatoreGrandi>();
			crea.prefabToSpawn = prefab.transform;
			crea.spawnTimer = 0.1f;
			crea.Aumentare = 20000;
			Host.Wait(3);
			var poste = Tutti(tag).Select(XY).ToList();
			Assert.True(poste.Count > 20);
			// Every spawn must sit at the tag's x on one of its lanes, and all three lanes must
			// appear among more than 20 spawns.
			Assert.All(poste, p => Assert.Contains(p, corsie.Select(y => (x, y))));
			Assert.Equal(3, poste.Distinct().Count());
		}
	}
}
