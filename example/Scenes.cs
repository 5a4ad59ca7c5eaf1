/*
 * Builds the two scenes that Player loads by name. Build clears the made list and creates the
 * objects for main_menu or Play through Add, which records each component. Fill then gives every
 * recorded component a blank Texture, AudioClip or GUIStyle, named after the field, for each such
 * public field left null. Any other name builds nothing. Prefabs are built like balls but are
 * taken out of Player.scene.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The game's two scenes, as Unity would load them. Art and sounds that a script leaves empty get a
// blank placeholder named after its field.
static public class Scenes
{
	const float table = -1.535591f;
	static List<Component> made = new List<Component>();

	static public void Build(string name)
	{
		made.Clear();
		if (name == "main_menu")
			MainMenu();
		else if (name == "Play")
			Play();
		// Fill runs only once the whole scene exists and replaces only null values, so anything
		// set while building is kept.
		foreach (Component c in made)
			Fill(c);
	}

	static void MainMenu()
	{
		GameObject menu = new GameObject("Menu");
		Add<main_menu>(menu);
		Exit_Controller exit = Add<Exit_Controller>(menu);
		exit.main_bgR = new Rect(0, 0, 1280, 800);
		exit.bgR = new Rect(340, 200, 600, 400);
		exit.ysR = new Rect(400, 450, 200, 80);
		exit.noR = new Rect(680, 450, 200, 80);
		Add<AudioSource>(menu);
		Ads();
	}

	static void Play()
	{
		GameObject cam = Place(new GameObject("Main Camera"), -34.3f, 4, 5.15f);
		cam.tag = "MainCamera";
		cam.transform.eulerAngles = new Vector3(20, 90, 0);
		Add<Camera>(cam);
		Controller controller = Add<Controller>(cam);
		Add<AudioSource>(cam);

		GameObject top = Place(new GameObject("Top Camera"), -6.5f, 45, 6.15f);
		top.transform.eulerAngles = new Vector3(90, 90, 0);
		Add<Camera>(top);
		controller.top_cam = top;

		GameObject stick = Place(new GameObject("Cue Stick"), -34.3f, -0.8254167f, 5.15f);
		stick.transform.eulerAngles = new Vector3(357, 270, 0);
		Add<Rigidbody>(stick);
		Add<Collider>(stick);
		controller.danda = stick;

		controller.laal = Place(new GameObject("laal"), 6.45f, table, 6.15f);
		// Makes ten reds in four rows of 1 to 4, named red1 to red10 and parented to laal. Each
		// row steps 0.624 in x and is centred in z, so row 2 gets z offsets of -0.72, 0 and 0.72.
		for (int row = 0, n = 1; row < 4; row++)
			for (int i = 0; i <= row; i++, n++)
				Ball(new GameObject("red" + n), 6.45f + row * 0.624f, 6.15f + (i - row / 2f) * 0.72f).transform.parent = controller.laal.transform;

		controller.ball_pre = Prefab("manna", -22.3f, 5.15f);
		Add<ball>(controller.ball_pre);
		Add<AudioSource>(controller.ball_pre);
		controller.yellow_pre = Prefab("yellow", -20.3f, 2.15f);
		controller.green_pre = Prefab("green", -20.3f, 10.15f);
		controller.brown_pre = Prefab("brown", -20.3f, 6.15f);
		controller.blue_pre = Prefab("blue", -6.5f, 6.15f);
		controller.pink_pre = Prefab("pink", 5.7f, 6.15f);
		controller.black_pre = Prefab("black", 13.5f, 6.15f);

		float[] x = { -30.9f, -6.5f, 17.9f };
		for (int i = 0; i < 6; i++)
		{
			// Six pockets: x cycles through the three values, the first three lie at z -6.05 and
			// the other three at 18.35.
			GameObject hole = Place(new GameObject("pocket" + (i + 1)), x[i % 3], table, i < 3 ? -6.05f : 18.35f);
			Add<pocket>(hole);
			Add<Collider>(hole);
		}
		Add<Collider>(Place(new GameObject("border"), -6.5f, table, 6.15f));

		GameObject background = new GameObject("Music");
		Add<music>(background);
		Add<AudioSource>(background);
		controller.lr = Add<LineRenderer>(new GameObject("lr"));
		controller.blr = Add<LineRenderer>(new GameObject("blr"));
		controller.metal = new PhysicMaterial();
		controller.metal.name = "metal";
		Ads();
	}

	static void Ads()
	{
		GameObject ads = new GameObject("ads");
		ads.tag = "ads";
		Add<AdmobController>(ads);
	}

	static GameObject Prefab(string name, float x, float z)
	{
		GameObject prefab = Ball(new GameObject(name), x, z);
		// Once it is out of Player.scene, GameObject.Find cannot return the prefab itself.
		Player.scene.Remove(prefab);
		return prefab;
	}

	static GameObject Ball(GameObject g, float x, float z)
	{
		Place(g, x, table, z);
		Add<Rigidbody>(g).drag = 3;
		Add<SphereCollider>(g).radius = 0.36f;
		return g;
	}

	static GameObject Place(GameObject g, float x, float y, float z)
	{
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Components made elsewhere with AddComponent are not recorded, so Fill never sees them.
	/// </summary>
	static T Add<T>(GameObject g) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		made.Add(c);
		return c;
	}

	static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) == null && (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip)))
			{
				Object blank = f.FieldType == typeof(Texture) ? new Texture() : (Object)new AudioClip();
				blank.name = f.Name;
				f.SetValue(c, blank);
			}
			else if (f.GetValue(c) == null && f.FieldType == typeof(GUIStyle))
			{
				GUIStyle style = new GUIStyle();
				style.name = f.Name;
				f.SetValue(c, style);
			}
			else if (f.FieldType == typeof(Texture[]))
			{
				// Null entries in a Texture array get a blank named after the field plus its
				// index, so a field flags yields flags0, flags1 and so on.
				Texture[] all = (Texture[])f.GetValue(c);
				for (int i = 0; i < all.Length; i++)
					if (all[i] == null)
					{
						all[i] = new Texture();
						all[i].name = f.Name + i;
					}
			}
		}
	}
}
