// The engine's part: the scene that a Unity scene file would hold, with blank placeholder textures,
// materials and clips named so that the output tells them apart; Run plays one command a line:
// the player's input, the physics' part, frames, and the screen shown as text.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Each die's transform also goes into master.useDice, and MasterScript.startPostion reads that
	/// array to switch dice on or off and place them.
	/// </summary>
	public MasterScript master;
	/// <summary>
	/// Index i holds the die on the object named "Dice" + i; the dice run in that order through
	/// master.useDice, InPlay and Show.
	/// </summary>
	public DiceControl[] dice = new DiceControl[50];
	public groundSoundScript ground;
	public CameraControler autoCamera, touchCamera;
	/// <summary>
	/// Index k is the iconType of the carousel: 0 shape, 1 colour, 2 background. The tests expect
	/// those three to set kindNum, diceColor and BG.
	/// </summary>
	public MenuTextureScript[] carousels = new MenuTextureScript[3];
	/// <summary>
	/// numbers[0] belongs to the die count and numbers[1] to the drop height; Show prints them in
	/// that order.
	/// </summary>
	public NumDisplayScript[] numbers = new NumDisplayScript[2];
	public CenterBox centerBox;
	public ClearBox clearBox;
	public SensorScript sensor;
	public TextSizeScript text;
	public lightningASc lightning;
	public PinDisplayScript pin;

	// Menus stand in the top strip: menu k centred on x = 108 + 216k, y = 1862, its down arrow
	// 60 px left and its up arrow 60 px right at y = 1780.
	public Scene()
	{
		Engine.Reset();
		// Gui divides pixel positions by these sizes, so they have to be set before the first Gui
		// call.
		Screen.width = 1080;
		Screen.height = 1920;
		GameObject masterObject = new GameObject("MasterObject");
		master = masterObject.AddComponent<MasterScript>();
		masterObject.AddComponent<miniGameScript>();

		// The six materials and textures are shared by all 50 dice. Show prints a die's current
		// material name, and the tests match it against the chosen colour number.
		Material[] materials = Enumerable.Range(0, 6).Select(c => new Material { name = "dice-mat-" + c }).ToArray();
		Texture2D[] diceTextures = Textures("dice-tex-", 6);
		// Face i+1 is marked by tar[i]; opposite faces add to 7 and face 1 is on top when unturned.
		Vector3[] faces = { new Vector3(0, 0.5f, 0), new Vector3(0, 0, -0.5f), new Vector3(0.5f, 0, 0),
			new Vector3(-0.5f, 0, 0), new Vector3(0, 0, 0.5f), new Vector3(0, -0.5f, 0) };
		for (int i = 0; i < 50; i++)
		{
			GameObject die = new GameObject("Dice" + i);
			die.AddComponent<Rigidbody>();
			die.AddComponent<Collider>();
			AudioSource sound = die.AddComponent<AudioSource>();
			sound.volume = 0.5f;
			sound.clip = new AudioClip { name = "dice-hit" };
			die.AddComponent<Renderer>();
			dice[i] = die.AddComponent<DiceControl>();
			for (int f = 0; f < 6; f++)
				dice[i].tar[f] = Child(die.transform, "Face" + (f + 1), faces[f]);
			dice[i].DiceMaterials = materials;
			dice[i].DiceTexture = diceTextures;
			dice[i].DiceTexture_Nor = new Texture2D { name = "dice-normal" };
			// Every die starts active. It is startPostion, run from MasterScript.Start on the
			// first frame, that hides all dice after the first totalDice.
			master.useDice[i] = die.transform;
		}

		// The cup is only a named collider with no behaviours. "hit Cup" finds it by name, and the
		// messages sent to it reach nothing.
		new GameObject("Cup").AddComponent<Collider>();
		GameObject groundObject = new GameObject("Ground");
		groundObject.AddComponent<AudioSource>();
		ground = groundObject.AddComponent<groundSoundScript>();
		for (int i = 0; i < 3; i++)
			ground.sound[i] = new AudioClip { name = "ground-" + (i + 1) };

		autoCamera = Camera("AutoCamera");
		// The two cameras differ only in these flags; Show reports both.
		autoCamera.cameraAutoControl = true;
		touchCamera = Camera("TouchCamera");
		touchCamera.cameraControl = true;

		for (int k = 0; k < 3; k++)
		{
			// Menu k is centred at x = 108 + 216k. That puts menu 0 at 108, menu 1 at 324 and menu
			// 2 at 540, each 100 px square.
			MenuTextureScript menu = carousels[k] = Gui("Menu" + k, 108 + 216 * k, 1862, 100).AddComponent<MenuTextureScript>();
			menu.iconType = k;
			menu.masterSC = master;
			menu.shapeTex = Textures("shape-", 6);
			menu.colorTex = Textures("color-", 6);
			menu.BGTex = Textures("bg-", 6);
			// Slot 2 is the carousel itself, and slots 0, 1, 3 and 4 are its neighbours. Show
			// prints all five in slot order.
			menu.menuLRObj = new Transform[5];
			menu.menuLRObj[2] = menu.transform;
			foreach (int s in new[] { 0, 1, 3, 4 })
			{
				// Each neighbour sits 40 px per slot from the centre. For menu 0, slot 0 is at x =
				// 108 - 80 = 28 and slot 4 at 188, each 50 px square.
				MenuLRScript side = Gui("Menu" + k + "Side" + s, 108 + 216 * k + (s - 2) * 40, 1862, 50).AddComponent<MenuLRScript>();
				// Outer slots step two entries and inner slots one; slots 0 and 1 lie to the left.
				side.plus = s == 0 || s == 4 ? 2 : 1;
				side.left = s < 2;
				side.menuTextureObj = menu.gameObject;
				side.menuTextureSC = menu;
				menu.menuLRObj[s] = side.transform;
			}
			// The carousels get arrows tied to their own script and no total.
			Arrows(k, menu, null);
		}
		for (int type = 0; type < 2; type++)
		{
			MenuTotalScript total = new GameObject("Total" + type).AddComponent<MenuTotalScript>();
			total.type = type;
			total.masterSC = master;
			NumDisplayScript number = numbers[type] = total.numDisplaySC = new GameObject("Number" + type).AddComponent<NumDisplayScript>();
			// The number displays continue the strip after the menus: type 0 is centred at 756 and
			// type 1 at 972.
			number.centerPos = new Vector2(756 + 216 * type, 1862);
			number.numTex = Textures("digit-", 10);
			// Three digit places. Show lists them in reverse, which implies index 0 holds the last
			// digit.
			number.GUITex = Enumerable.Range(0, 3).Select(d => new GameObject("Digit" + d).AddComponent<GUITexture>()).ToArray();
			// Arrow index 3 + type puts the count arrows at x 696 and 816 and the height arrows at
			// 912 and 1032, which are the taps the tests use.
			Arrows(3 + type, null, total);
		}

		GameObject box = new GameObject("ClearBox");
		box.AddComponent<Collider>();
		clearBox = box.AddComponent<ClearBox>();
		// The clear box and the lightning both follow die 0, and the centre box follows dice 0 to
		// 2. So these dice must exist before their followers are built.
		clearBox.dice = dice[0].transform;
		centerBox = new GameObject("CenterBox").AddComponent<CenterBox>();
		centerBox.dice01 = dice[0].transform;
		centerBox.dice02 = dice[1].transform;
		centerBox.dice03 = dice[2].transform;
		sensor = new GameObject("Sensor").AddComponent<SensorScript>();
		sensor.obj = new GameObject("Bullet").transform;
		sensor.obj02 = new GameObject("Board").transform;
		text = new GameObject("Text").AddComponent<TextSizeScript>();

		GameObject bolt = new GameObject("Lightning");
		bolt.transform.position = new Vector3(0, 30, 0);
		// The material is kept here so that _MainTex can be set before any frame. Show reads that
		// texture's name with no null check.
		Material boltMaterial = bolt.AddComponent<Renderer>().material = new Material { name = "lightning-mat" };
		lightning = bolt.AddComponent<lightningASc>();
		Texture2D[] bolts = Textures("lightning-", 3);
		lightning.tex00 = bolts[0];
		lightning.tex01 = bolts[1];
		lightning.tex02 = bolts[2];
		boltMaterial.SetTexture("_MainTex", bolts[0]);
		lightning.aniOn = true;
		lightning.pos = dice[0].transform;

		// The pip face sits in the middle of the 1080 by 1920 screen.
		pin = Gui("Pin", 540, 960, 100).AddComponent<PinDisplayScript>();
		// These are named pin-1 to pin-6, so the names follow die values rather than array
		// indices.
		pin.DicePinTex = Textures("pin-", 6, 1);
		pin.displayValue = 1;
	}

	static Texture2D[] Textures(string prefix, int count, int first = 0)
	{
		// Names run from first to first + count - 1. For example, ("pin-", 6, 1) gives pin-1 up to
		// pin-6.
		return Enumerable.Range(first, count).Select(i => new Texture2D { name = prefix + i }).ToArray();
	}

	static Transform Child(Transform parent, string name, Vector3 localPosition)
	{
		Transform child = new GameObject(name).transform;
		// The parent is set first so that localPosition is taken in the parent's frame. The zoom
		// child, for example, ends up 20 units behind its camera.
		child.parent = parent;
		child.localPosition = localPosition;
		return child;
	}

	CameraControler Camera(string name)
	{
		CameraControler camera = new GameObject(name).AddComponent<CameraControler>();
		camera.masterSC = master;
		camera.ZoomCamera = Child(camera.transform, name + "Zoom", new Vector3(0, 0, -20));
		return camera;
	}

	// A GUITexture object at pixel (x, y), its transform in screen fractions as the engine keeps it.
	static GameObject Gui(string name, float x, float y, float size)
	{
		GameObject gui = new GameObject(name);
		// For example, menu 0 at (108, 1862) is stored as (0.1, about 0.97). The inset is then
		// centred on that point.
		gui.transform.position = new Vector3(x / Screen.width, y / Screen.height, 0);
		gui.AddComponent<GUITexture>().pixelInset = new Rect(-size / 2, -size / 2, size, size);
		return gui;
	}

	static void Arrows(int k, MenuTextureScript menu, MenuTotalScript total)
	{
		for (int up = 0; up < 2; up++)
		{
			// The down arrow sits at 48 + 216k and the up arrow 120 px further right, all at y
			// 1780 and 60 px square.
			MenuYajirushiScript arrow = Gui("Arrow" + k + up, 48 + 216 * k + 120 * up, 1780, 60).AddComponent<MenuYajirushiScript>();
			arrow.up = up == 1;
			arrow.menuTextureSC = menu;
			arrow.menuTotalSC = total;
			// Only the height display (k = 4) steps by 10; every other arrow steps by 1.
			arrow.upValue = k == 4 ? 10 : 1;
		}
	}

	public string Run(string line)
	{
		// Runs of spaces are dropped, so a blank line gives no words and falls into the empty
		// case.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Words are parsed with the invariant culture so that "0.5" reads the same in any locale.
		// A missing word throws, and Program prints that as an error.
		Func<int, float> n = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w.Length == 0 ? "" : w[0])
		{
			case "":
				return "";
			case "tilt":
				// Tilt stays set until the next tilt command, unlike touches and keys, which last
				// a single frame.
				Input.acceleration = new Vector3(n(1), n(2), n(3));
				return "";
			case "touch":
				TouchPhase phase = Enum.Parse<TouchPhase>(w[1], true);
				// After the phase, each finger takes four numbers: x, y, dx, dy. "touch Moved 400
				// 800 0 0 600 800 0 0" has ten words, giving (10 - 2) / 4 = 2 fingers. Leftover
				// words short of four are ignored.
				Input.touches = Enumerable.Range(0, (w.Length - 2) / 4).Select(f => new Touch { phase = phase,
					position = new Vector2(n(2 + 4 * f), n(3 + 4 * f)), deltaPosition = new Vector2(n(4 + 4 * f), n(5 + 4 * f)) }).ToArray();
				// The mouse position mirrors the first finger only.
				Input.mousePosition = new Vector3(n(2), n(3), 0);
				return "";
			case "key":
				Input.keysDown.Add(w[1]);
				return "";
			case "land":
				// Only dice already thrown are set down. Each is placed half a unit up, on the
				// floor, turned to the given Euler angles, and has both its velocities zeroed in
				// the assignment below.
				foreach (DiceControl die in InPlay().Where(d => d.downStart))
				{
					die.transform.position = new Vector3(die.transform.position.x, 0.5f, die.transform.position.z);
					die.transform.rotation = Quaternion.Euler(n(1), n(2), n(3));
					die.rigidbody.velocity = die.rigidbody.angularVelocity = new Vector3();
				}
				return "";
			case "hit":
				// Find sees only active objects, so a hidden die cannot be hit by name.
				GameObject other = GameObject.Find(w[1]) ?? throw new ArgumentException("no object " + w[1]);
				foreach (DiceControl die in InPlay())
				{
					// Both sides receive one message per die in play. With 20 dice the other
					// object is sent 20 collisions in a row.
					die.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = other.transform });
					other.SendMessage("OnCollisionEnter", new Collision { transform = die.transform });
				}
				return "";
			case "frames":
				// The count is read once and truncated, so "frames 2.7" plays two frames.
				for (int i = 0, count = (int)n(1); i < count; i++)
				{
					Engine.Frame();
					// Touches and keys are cleared after every frame, so each one acts on exactly
					// one frame.
					Input.touches = new Touch[0];
					Input.keysDown.Clear();
				}
				return "";
			case "show":
				return Show();
		}
		// An unknown word is answered as text rather than thrown, so the loop in Program keeps
		// going.
		return "unknown command: " + w[0] + "\n";
	}

	DiceControl[] InPlay()
	{
		// These are the dice that startPostion left active: the first totalDice.
		return dice.Where(d => d.gameObject.activeSelf).ToArray();
	}

	string Show()
	{
		StringBuilder s = new StringBuilder();
		foreach (DiceControl d in InPlay())
			s.AppendLine("die " + d.name + " " + V(d.transform.position) + " " + (!d.downStart ? "held" : d.stop ? "stopped" : "thrown")
				+ " value " + d.diceValue + " colour " + d.ColorNo + " " + d.renderer.material?.name);
		foreach (MenuTextureScript m in carousels)
			s.AppendLine("menu " + m.iconType + ": " + m.guiTexture.texture?.name + " slots"
				+ string.Concat(m.menuLRObj.Select(t => " " + t.gameObject.guiTexture.texture?.name + (m.iconType == 1 ? C(t.gameObject.guiTexture.color) : ""))));
		foreach (NumDisplayScript d in numbers)
			s.AppendLine("number: " + string.Concat(d.GUITex.Reverse().Where(g => g.enabled).Select(g => g.texture?.name.Substring(6))));
		foreach (CameraControler c in new[] { autoCamera, touchCamera })
			s.AppendLine("camera " + c.name + " " + V(c.transform.position) + " angles " + V(c.transform.eulerAngles) + " zoom " + F(c.ZoomCamera.localPosition.z));
		s.AppendLine("centre box " + V(centerBox.transform.position) + " spread " + V(centerBox.disDice));
		s.AppendLine("clear box trigger " + clearBox.collider.isTrigger);
		// GameObject.all keeps every object ever made, so copies are counted whether or not they
		// are active.
		s.AppendLine("sensor board angles " + V(sensor.obj02.eulerAngles) + " copies " + GameObject.all.Count(g => g.name == "Bullet(Clone)"));
		s.AppendLine("text x scale " + F(text.transform.localScale.x));
		s.AppendLine("lightning " + V(lightning.transform.position) + " " + lightning.renderer.material.GetTexture("_MainTex").name);
		s.AppendLine("pin " + (pin.guiTexture.enabled ? pin.guiTexture.texture?.name + C(pin.guiTexture.color) : "hidden"));
		// Labels come from the last frame's OnGUI, because Frame clears the list just before
		// calling OnGUI.
		s.AppendLine("labels:" + string.Concat(GUI.labels.Select(l => " [" + F(l.rect.x) + "," + F(l.rect.y) + "] " + l.text)));
		s.AppendLine("clips:" + string.Concat(AudioSource.played.Select(c => " " + c.name)));
		// Clearing the clips here means each show lists only the clips played since the previous
		// show.
		AudioSource.played.Clear();
		return s.ToString();
	}

	static string F(float f)
	{
		// Prints at most two decimals and no trailing zeros: 20 prints as "20" and 1.7778 as
		// "1.78".
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static string V(Vector3 v)
	{
		return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
	}

	static string C(Color c)
	{
		return "(" + F(c.r) + ", " + F(c.g) + ", " + F(c.b) + ", " + F(c.a) + ")";
	}
}
