/*
 * Main calls Build once, then Step for each input line; tests call both directly. Build resets the
 * shared static state (Engine.scene, Input, Screen, SystemInfo and the frame counter) and places
 * the objects, so Step needs a Build first. Step turns words into Input values, runs one
 * Engine.Frame and prints one line per object.
 */
using System;
using System.Linq;
using RAIN.Core;
using UnityEngine;

// The start: builds one scene of every script in src/, then runs one frame per line of standard input.
public static class Program {
	static int frame;

	public static void Main(string[] args)
	{
		Build(args);
		string line;
		while ((line = Console.ReadLine()) != null)
			Step(line);
	}

	public static void Build(params string[] args)
	{
		Engine.scene.Clear();
		frame = 0;
		SystemInfo.supportsGyroscope = !args.Contains("nogyro");
		// Any set of arguments without "portrait", such as "landscape", gives LandscapeLeft.
		Screen.orientation = args.Contains("portrait") ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
		Input.gyro.attitude = Quaternion.identity;
		Input.acceleration = Vector3.zero;
		// Step never clears axes, so without this the axis values from a previous Build would
		// carry into the new scene.
		Input.axes.Clear();

		var player = Place("Player", null, 0, 0, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<move>();
		player.AddComponent<camturn>();
		player.AddComponent<health>();
		Place("Main Camera", player, 0, 1.6f, 0).AddComponent<gyro>();
		Place("Rig Camera", player, 0, 1.6f, 0).AddComponent<GyroCameraRig>();
		// Each target is set after AddComponent has already called Awake, so only Start and later
		// methods see it.
		Place("Follower", null, 0, 0, -3).AddComponent<TargetCameraFollow>().target = player.transform;
		Place("Pivot", null, 0, 0, -3).AddComponent<CameraPivotSync>().target = player.transform;
		Place("Follow", null, 0, 0, -3).AddComponent<follow>().target = player.transform;
		Place("Roto", null, 0, 0, -3).AddComponent<rotomatch>().target = player.transform;
		var weapon = Place("Weapon", player, 0, 1, 1);
		weapon.AddComponent<Collider>().radius = 0.3f;
		weapon.AddComponent<damattack>();
		Place("Hand", player, 0, 1, 0.4f).AddComponent<Collider>().radius = 0.2f;
		var zombie = Place("Zombie", null, 0, 1, 1.6f);
		zombie.tag = "Monster";
		zombie.transform.eulerAngles = new Vector3(0, 180, 0);
		zombie.AddComponent<Collider>();
		zombie.AddComponent<Animation>();
		var zom = zombie.AddComponent<Zom>();
		// Place sets the world position after the parent, so this child sits at the zombie's own
		// spot with a local offset of zero.
		zom.EnemyObject = Place("Zombie AI", zombie, 0, 1, 1.6f);
		zom.EnemyObject.AddComponent<AIRig>().AI.action = new Damage();
	}

	static GameObject Place(string name, GameObject parent, float x, float y, float z)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// Words: gyro x y z w, accel x y z, axis h v (these stay until changed), jump, tap x y.
	public static void Step(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i]);
		// Buttons and tap last for one line only; axes, gyro and acceleration keep their last
		// values.
		Input.buttons.Clear();
		Input.tap = null;
		for (int i = 0; i < words.Length; i++)
			switch (words[i])
			{
				// Each ++i takes the next word. A missing word throws IndexOutOfRangeException and
				// a non-number throws FormatException, while unknown words are skipped.
				case "gyro": Input.gyro.attitude = new Quaternion(Number(++i), Number(++i), Number(++i), Number(++i)); break;
				case "accel": Input.acceleration = new Vector3(Number(++i), Number(++i), Number(++i)); break;
				case "axis": Input.axes["Horizontal"] = Number(++i); Input.axes["Vertical"] = Number(++i); break;
				case "jump": Input.buttons.Add("Jump"); break;
				case "tap": Input.tap = new Vector3(Number(++i), Number(++i), 0); break;
			}
		Engine.Frame();
		Console.WriteLine($"frame {++frame}");
		foreach (var g in Engine.scene)
			Console.WriteLine($"{g.name} {g.transform.position} {g.transform.eulerAngles} {g.tag} {g.GetComponent<Animation>()?.clip} {g.GetComponent<AIRig>()?.AI.result}".Replace("  ", " ").TrimEnd());
	}
}
