// The console host: it plays the engine's part and no more. It builds each level from the game's
// scripts on the stand-in engine (stubs/), with blank placeholders for prefabs, clips, sprites and
// textures, runs frames of 1/30 s and delivers taps, swipes and contacts that it reads as lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The console and the tests drive the game only through these static methods. Each method that
/// changes the scene ends with at least one Step, so the caller always sees the state after a frame
/// has run.
/// </summary>
public static class Host
{
	/// <summary>
	/// Length of one frame in seconds. Wait turns seconds into a count of these frames, and the
	/// engine sets Time.deltaTime to it times Time.timeScale.
	/// </summary>
	public const float Passo = 1 / 30f;
	/// <summary>
	/// Name of the level whose scene was last built. Step compares it with
	/// Application.loadedLevelName to tell when a LoadLevel call needs a new scene. Avvia clears it
	/// so that loading the level already shown still rebuilds it.
	/// </summary>
	static string costruito;
	/// <summary>
	/// The run's countdown text, kept only for Show. Destroyed objects compare equal to null, so
	/// once the countdown object is gone Show prints "-".
	/// </summary>
	static GUIText conto;

	/// <summary>
	/// Starts on the main menu, then reads one command per line until input ends. A line Esegui
	/// rejects prints "? cannot read". An exception from a command, such as an unknown object name
	/// or a number that won't parse, prints its message and the loop goes on.
	/// </summary>
	public static void Main()
	{
		Avvia("Main menu lab");
		string riga;
		while ((riga = Console.ReadLine()) != null)
		{
			try
			{
				// RemoveEmptyEntries treats runs of spaces as one separator and turns a blank line
				// into an empty array, which Esegui accepts as a no-op.
				if (!Esegui(riga.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Console.WriteLine($"? cannot read: {riga}");
			}
			catch (Exception e) { Console.WriteLine($"? {riga}: {e.Message}"); }
		}
	}

	/// <summary>
	/// Returns false only for an unknown first word or a wrong word count. Each when guard checks
	/// the count, so "tap" with no name falls to default. Parse failures throw instead and reach
	/// the catch in Main.
	/// </summary>
	static bool Esegui(string[] p)
	{
		switch (p.FirstOrDefault())
		{
			case null: return true;
			// Invariant culture makes "0.5" parse with a dot whatever the machine's locale.
			case "wait" when p.Length == 2: Wait(float.Parse(p[1], CultureInfo.InvariantCulture)); return true;
			case "tap" when p.Length == 2: Tap(p[1]); return true;
			case "swipe" when p.Length == 2 && (p[1] == "up" || p[1] == "down"): Swipe(p[1] == "up" ? 1 : -1); return true;
			case "hit" when p.Length == 3: Hit(p[1], p[2]); return true;
			// Writes a preference directly. For example, "set S 3" before a level loads picks the
			// bull that Movimentotoro reads in Start.
			case "set" when p.Length == 3: PlayerPrefs.SetInt(p[1], int.Parse(p[2])); return true;
			case "show" when p.Length == 1: Show(); return true;
			default: return false;
		}
	}

	public static void Avvia(string livello)
	{
		costruito = null;
		Application.LoadLevel(livello);
		Step();
	}

	// One frame; then, if a level was loaded, its scene is built and runs its first frame.
	public static void Step()
	{
		EngineLoop.Frame(Passo);
		// A level loaded during that frame has just had its unkept root objects removed at the end
		// of Frame. The new scene is built and given a second frame so its scripts run Start and a
		// first Update before control returns.
		if (Application.loadedLevelName == costruito) return;
		Costruisci(costruito = Application.loadedLevelName);
		EngineLoop.Frame(Passo);
	}

	public static void Wait(float secondi)
	{
		// 0.5 s gives 15 frames and 0.2 s gives 6; anything under 1/60 s gives none. A Step that
		// builds a new level runs two frames. While paused, frames still run but with deltaTime 0.
		for (int k = (int)Math.Round(secondi / Passo); k > 0; k--) Step();
	}

	/// <summary>
	/// The last live object with that name wins, so a fresh copy is found over an older duplicate.
	/// Prefabs are never matched. Gives null when nothing matches.
	/// </summary>
	static GameObject Vivo(string nome) => EngineLoop.Objects.LastOrDefault(g => g.name == nome);
	public static GameObject Trova(string nome) => Vivo(nome) ?? throw new ArgumentException($"no live object {nome}");

	public static void Tap(string nome)
	{
		// Every script on the object gets OnMouseDown, as a click would deliver. The following
		// frame lets effects such as a level load take place.
		Trova(nome).SendMessage("OnMouseDown");
		Step();
	}

	/// <summary>
	/// The press lands at the screen centre in one frame and the release 100 px above or below in
	/// the next. SWmouse needs more than 40 px, so each call counts as exactly one swipe.
	/// </summary>
	public static void Swipe(int verso)
	{
		EngineLoop.Touch(true, new Vector3(400, 240, 0));
		Step();
		EngineLoop.Touch(false, new Vector3(400, 240 + 100 * verso, 0));
		Step();
	}

	// A contact between two objects, each told of the other; a name with no live object is made
	// from its prefab at the other's position. Only colliders that are on touch.
	public static void Hit(string nome, string altro)
	{
		var b = Trova(altro);
		var a = Vivo(nome);
		if (a == null)
		{
			// The new copy appears at the other object's position. The Step lets its scripts run
			// Start before the contact is delivered.
			a = (GameObject)Object.Instantiate(Resources.Load(nome) ?? throw new ArgumentException($"no prefab {nome}"), b.transform.position, Quaternion.identity);
			Step();
		}
		// A missing collider makes ?.enabled null, which is not true, so it counts as off.
		if (a.GetComponent<Collider2D>()?.enabled != true || b.GetComponent<Collider2D>()?.enabled != true)
		{
			Console.WriteLine($"no contact: {nome} and {altro} do not both have a collider on");
			return;
		}
		var punto = new Vector2(a.transform.position.x, a.transform.position.y);
		// Both sides get the same point, the first object's position, and the first object is told
		// first.
		a.SendMessage("OnCollisionEnter2D", new Collision2D(b, punto));
		b.SendMessage("OnCollisionEnter2D", new Collision2D(a, punto));
		Step();
	}

	/// <summary>
	/// Preferences that were never set print as 0. Boxes are those drawn in the last frame only.
	/// </summary>
	static void Show()
	{
		Console.WriteLine($"level {Application.loadedLevelName}; countdown {(conto == null ? "-" : conto.text)}; punti {resppunti.punti:0}; vita {Movimentotoro.vitatoro}; SP {Movimentotoro.SP}; PUP {Movimentotoro.PUP}; velterreno {Terreno.velterreno:0.##}");
		Console.WriteLine("prefs: " + string.Join(", ", new[] { "S", "SPoints", "Sbloccati", "firsttime" }.Select(k => $"{k} {PlayerPrefs.GetInt(k)}")));
		foreach (var b in EngineLoop.Boxes)
			Console.WriteLine($"box at ({b.rect.x:0}, {b.rect.y:0}) size {b.rect.width:0.#} x {b.rect.height:0.#}: \"{b.text}\" on {b.background?.name}");
		foreach (var g in EngineLoop.Objects)
			Console.WriteLine($"  {g.name} [{g.tag}] layer {g.layer} at {g.transform.position}");
	}

	static GameObject Ogg(string nome, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var g = new GameObject(nome) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// AddComponent on a scene object calls Awake before valori runs, so fields set here are seen
	/// by Start but not by Awake. Prefab components get no Awake until they are copied.
	/// </summary>
	static GameObject Con<T>(this GameObject g, Action<T> valori = null) where T : Component
	{
		var c = g.AddComponent<T>();
		valori?.Invoke(c);
		return g;
	}

	/// <summary>
	/// Registers an object for Resources.Load, kept out of the scene. Its tag and position are
	/// copied into each instance, unless Instantiate is given a position.
	/// </summary>
	static GameObject Prefab(string nome, string tag = "Untagged", float x = 0, float y = 0)
	{
		var g = EngineLoop.Prefab(nome);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Only works once the named prefab exists. Otherwise Load gives null and reading .transform
	/// throws.
	/// </summary>
	static Transform P(string nome) => ((GameObject)Resources.Load(nome)).transform;
	static GUIText T(string nome) => ((GameObject)Resources.Load(nome)).GetComponent<GUIText>();
	static AudioClip Clip(string nome) => new AudioClip { name = nome };
	static Sprite Immagine(string nome) => new Sprite { name = nome };
	static Texture2D Tex(string nome) => new Texture2D(1, 1) { name = nome };

	static void Costruisci(string livello)
	{
		// Cleared so that a level without a countdown shows "-".
		conto = null;
		switch (livello)
		{
			case "Main menu lab":
				Ogg("start").Con<quick>();
				Ogg("selectBull").Con<selectBull>();
				Ogg("htp").Con<htpscript>();
				Ogg("otherGames").Con<otherGames>();
				Ogg("musTheme").Con<musTheme>();
				Ogg("musica").Con<AudioSource>(a => a.clip = Clip("tema")).Con<FadeoutMain>();
				break;
			case "SELECTB":
				Ogg("bollino").Con<Bollino>();
				Ogg("indietro", 7.84f, -4.05f, -9.3f, "big").Con<indietroLAB>();
				break;
			case "a":
				Corsa();
				break;
			// Levels such as "guide" get an empty scene, so only their name can be checked.
			default:
				Console.WriteLine($"level {livello} has no scene in this host");
				break;
		}
	}

	/// <summary>
	/// Registers every prefab the run's scripts instantiate. Prefabs stay in the resource table
	/// across level loads, so Corsa calls this only the first time.
	/// </summary>
	static void Prefabs()
	{
		foreach (var f in new[] { "fumetto1", "fumetto2", "fumetto3", "esplosione", "zap", "black", "stor", "ator", "robotor", "spartor", "zombtor" })
			Prefab(f);
		foreach (var (nome, testo) in new[] { ("spconq", "SP conquistati"), ("sptot", "SP totali"), ("sbloccato", "Sbloccato!") })
			Prefab(nome).Con<GUIText>(t => t.text = testo);
		Prefab("dietro").Con<indietroLAB>();
		Prefab("resume").Con<resumeLAB>();
		Prefab("indietro", "Respawn").Con<indietroLAB>();
		Prefab("frecce", "frecce", 3, -3.5f).Con<Collider2D>().Con<transiz>();
		Prefab("laser").Con<Collider2D>().Con<BulleT>();
		// P loads the bubble prefabs registered just above, so they must come first. All three
		// obstacles share one set of bubbles and differ only by tag.
		foreach (var (nome, tag) in new[] { ("proiettile", "nemico"), ("grande", "big"), ("danno", "danno") })
			Prefab(nome, tag).Con<Collider2D>().Con<fumetti>(f =>
			{
				f.fumetto1 = P("fumetto1"); f.fumetto2 = P("fumetto2"); f.fumetto3 = P("fumetto3");
				f.fumettoexp = P("esplosione"); f.fumettozap = P("zap");
			});
		foreach (var nome in new[] { "corno", "jetpack", "occhiale" })
			Prefab(nome, nome).Con<Collider2D>().Con<GestorePU>();
		Prefab("pepe", "pepe").Con<Collider2D>().Con<SpriteRenderer>().Con<AudioSource>().Con<GestorePU>().Con<pepescript>(s => s.pipirun = Clip("pipirun"));
		var fieno = Prefab("fieno", "fieno").Con<Collider2D>().Con<AudioSource>().Con<GestorePU>().Con<fienoscript>(s => s.f = Clip("fieno"));
		// Making the straw a child means Instantiate copies it together with the hay and
		// destroying the hay removes it too.
		new GameObject("paglia").transform.parent = fieno.transform;
	}

	// The run, level "a".
	static void Corsa()
	{
		// "corno" doubles as the marker that the prefab set already exists.
		if (Resources.Load("corno") == null) Prefabs();
		Ogg("camera", 0, 0, -10).Con<Camera>();
		Ogg("swipe").Con<SWmouse>();
		var c = Ogg("conto", 0, 0.5f, -9.3f).Con<GUIText>().Con<AudioSource>();
		// Taken before tredueunosmash is added, so the lambda can hand the same text to the
		// script.
		conto = c.GetComponent<GUIText>();
		c.Con<tredueunosmash>(t => { t.tredueuno = conto; t.beep = Clip("beep"); });
		Ogg("toro", -5.5f, -1.3f, 1, "Player").Con<Collider2D>().Con<Movimentotoro>();
		Ogg("terreno", 0, -4.5f, 1, "terreno").Con<Collider2D>().Con<Terreno>(t => { t.velocita = 5; t.frecce = P("frecce"); });
		Ogg("sfondo", 0, 2.18f, 5).Con<SpriteRenderer>(r => r.sprite = Immagine("campo")).Con<sfondo>(s =>
		{
			s.sfondoalberi = Immagine("alberi"); s.sfondocampo = Immagine("campo");
			s.sfondocapannone = Immagine("capannone"); s.sfondomucche = Immagine("mucche");
		});
		Ogg("nuvola1", 2, 4, 4.9f).Con<nuvole>();
		Ogg("nuvola2", 8, 4.5f, 4.9f).Con<nuvole>();
		Ogg("punti").Con<resppunti>();
		// Each tuple feeds the CreatoreGrandi fields of the same names: prefab, spawnTimer,
		// Cominciare, Aumentare, riducispawn.
		foreach (var (nome, timer, da, veloce, riduci) in new[] {
			("proiettile", 2.5f, 0f, 500f, 1f), ("grande", 4f, 100f, 800f, 1.5f), ("danno", 5f, 200f, 1000f, 2f),
			("pepe", 9f, 50f, 2000f, 3f), ("fieno", 7f, 30f, 2000f, 2f), ("jetpack", 12f, 150f, 3000f, 4f), ("occhiale", 11f, 250f, 3000f, 4f) })
			Ogg("crea-" + nome).Con<CreatoreGrandi>(s =>
			{
				s.prefabToSpawn = P(nome); s.spawnTimer = timer; s.Cominciare = da; s.Aumentare = veloce; s.riducispawn = riduci;
			});
		Ogg("corna").Con<cornoscript>(s => { s.prefabToSpawn = P("corno"); s.spawnTimer = 1; });
		Ogg("primo", -11.5f, .37f, 2.2f, "primo").Con<Animator>().Con<Collider2D>().Con<ToroCorno>();
		Ogg("secondo", -12, -.9f, 2.1f, "secondo").Con<Animator>().Con<Collider2D>().Con<ToroCorno>();
		Ogg("terzo", -12, -3, 1.9f, "terzo").Con<Animator>().Con<Collider2D>().Con<ToroCorno>();
		Ogg("quarto", -12.8f, -3.98f, 1.8f, "quarto").Con<Animator>().Con<Collider2D>().Con<ToroCorno>();
		// Con returns the GameObject, so the layer is set on the object and not on the script.
		Ogg("jet", -5.5f, -1.3f, 1).Con<AudioSource>().Con<jetscript>(s => s.jet = Clip("jet")).layer = 4;
		Ogg("occhiali", -5.5f, -1.3f, 1).Con<AudioSource>().Con<occhialiscript>(s => { s.bullet = P("laser"); s.las = Clip("laser"); }).layer = 4;
		Ogg("barra", -7.5f, 4.6f).Con<Barrasalute>(b => { b.myGUIStyle = new GUIStyle(); b.aTexture1 = Tex("barra"); b.aTexture2 = Tex("barra spenta"); });
		Ogg("pausa", 8.5f, 4.5f).Con<PAUSALAB>(s => { s.resume = P("resume"); s.indietro = P("indietro"); });
		Ogg("gameover").Con<ApparizioneMOrte>(s =>
		{
			s.black = P("black"); s.stor = P("stor"); s.ator = P("ator"); s.robotor = P("robotor");
			s.spartor = P("spartor"); s.zombtor = P("zombtor"); s.dietro = P("dietro");
			s.spconq = T("spconq"); s.sptot = T("sptot"); s.sbloccato = T("sbloccato");
		});
	}
}
