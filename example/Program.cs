// The start: a console example that does Unity's part for the game in src/. It builds the scenes,
// runs the frames, reads one typed command a line and prints what the GUI draws.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Console.Write(Begin());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}
	}

	/// <summary>Opens scene 0, the main menu, and returns its screen.</summary>
	public static string Begin()
	{
		Application.scenes = new Action[] { Show<MenuScript>, Game, Show<WinScript>, Show<LostScript>, Show<SignScript>, Show<ListScript>, Show<ResultScript>, Show<LoadScript> };
		Application.LoadLevel(0);
		return Frames(0);
	}

	/// <summary>Runs one typed command and returns the screen after it.</summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ');
		string rest = command.Substring(words[0].Length).TrimStart();
		switch (words[0])
		{
			case "click":
				GUI.clicked = rest;
				break;
			case "type":
				GUI.typed = rest;
				break;
			case "key":
				words.Skip(1).ToList().ForEach(key => Input.keys.Add(Enum.Parse<KeyCode>(key)));
				break;
			case "press":
			case "release":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				(words[0] == "press" ? Input.buttonDown : Input.buttonUp)[0] = true;
				break;
			case "rpress":
				Input.buttonDown[1] = true;
				break;
			case "wait":
				return Frames((int) (float.Parse(rest) / Time.deltaTime));
			// Unity's physics would send these.
			case "hit":
				GameObject.FindGameObjectWithTag("ball").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindGameObjectWithTag(rest) });
				break;
			case "trigger":
				GameObject.FindGameObjectWithTag("powerup").SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("basketball").GetComponent(typeof(Collider)));
				break;
		}
		return Frames(1);
	}

	/// <summary>
	/// Runs the frames, then frames without input until one loads no scene, and returns the
	/// scene's index and what OnGUI drew, one item a line; then where the live ball is on the
	/// screen, which Unity would draw, and the force it was given.
	/// </summary>
	static string Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Application.Frame();
		}
		while (Application.Frame())
		{
		}
		StringBuilder screen = new StringBuilder("scene " + Application.loadedLevel + "\n");
		GUI.drawn.ForEach(item => screen.AppendLine(item));
		GameObject ball = GameObject.FindGameObjectWithTag("ball");
		if (ball != null)
		{
			Vector3 at = Camera.mainCamera.WorldToScreenPoint(ball.transform.position), force = ball.rigidbody.force;
			screen.AppendLine($"ball at {at.x:0} {at.y:0}" + (force == default ? "" : $", force {force.x:0.#} {force.y:0.#} {force.z:0.#}"));
		}
		return screen.ToString();
	}

	/// <summary>A screen: one object with the screen's script.</summary>
	static void Show<T>() where T : MonoBehaviour, new()
	{
		Assets(new GameObject(typeof(T).Name).AddComponent<T>());
	}

	/// <summary>The game: a camera, GameScript with its prefabs, the power-up and what the ball meets.</summary>
	static void Game()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameScript game = Assets(new GameObject("Game").AddComponent<GameScript>());
		game.life = Prefab("life").AddComponent<Rigidbody>();
		GameObject ball = Prefab("ball");
		game.ball = ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		Assets(ball.AddComponent<BallController>());
		GameObject basketball = Tagged("basketball");
		basketball.AddComponent<Renderer>();
		basketball.AddComponent<Collider>();
		basketball.transform.parent = ball.transform;
		Tagged("background").AddComponent<GUITexture>();
		GameObject powerup = Tagged("powerup");
		powerup.AddComponent<Renderer>();
		powerup.AddComponent<PowerScript>();
		Tagged("hoopNet").AddComponent<Renderer>();
		foreach (string tag in new[] { "goal", "floor", "wall", "hoop", "baskitPlate" })
		{
			Tagged(tag);
		}
	}

	static GameObject Tagged(string tag)
	{
		return new GameObject(tag) { tag = tag };
	}

	/// <summary>Prefabs are not in the scene until instantiated.</summary>
	static GameObject Prefab(string tag)
	{
		GameObject prefab = Tagged(tag);
		Application.scene.Remove(prefab);
		return prefab;
	}

	/// <summary>Unity hands a script the assets set in its scene; here each is a blank placeholder.</summary>
	static T Assets<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsSubclassOf(typeof(Object)) && !f.FieldType.IsSubclassOf(typeof(Component))))
		{
			field.SetValue(script, Activator.CreateInstance(field.FieldType));
		}
		return script;
	}
}
