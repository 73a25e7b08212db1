// Plays Unity's part for the game's scripts, with the stand-in in stubs/UnityEngine: builds the scene
// from the real classes, sends their messages in Unity's order, hands clicks to the GUI and prints what it drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument names the garage vehicle to show, such as Van, or gives null when
		// there is none; it must be set before Awake and Start are sent.
		MainController.ChooseTruck = args.Length > 0 ? args[0] : null;
		List<GameObject> scene = Program.Build();
		Program.Send(scene, "Awake");
		Program.Send(scene, "Start");
		// The first frame runs before any input, so that the garage camera has taken its place.
		Program.Frame(scene, null);
		VehicleChoose garage = Program.Get<VehicleChoose>(scene);
		foreach (GameObject truck in new GameObject[] { garage.Monster, garage.SchoolBus, garage.Truck, garage.Van })
		{
			Console.WriteLine(truck.name + (truck.activeSelf ? ": active" : ": inactive"));
		}
		Console.WriteLine("Camera: " + Program.Get<AngarCamera>(scene).transform.position);
		Vehicle2D vehicle = Program.Get<Vehicle2D>(scene);
		// A click waits here for the next frames command, which hands it to the first frame only.
		Vector2? click = null;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// An empty line gives no words, so words[0] throws IndexOutOfRangeException and is
			// reported as unknown, just like a missing argument.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words[0])
				{
				case "torque":
					// Numbers are read in the invariant culture, so decimals take a dot; other
					// text throws FormatException.
					vehicle.SetTorque(Program.Number(words[1]));
					break;
				case "tilt":
					vehicle.SetTilt(Program.Number(words[1]));
					break;
				case "brake":
					vehicle.StepOnBrake();
					break;
				case "release":
					vehicle.ReleaseWheels();
					break;
				case "click":
					click = new Vector2(Program.Number(words[1]), Program.Number(words[2]));
					break;
				case "frames":
					// A count of zero or less runs no frame but still prints the last frame's
					// drawing.
					for (int i = int.Parse(words[1]); i > 0; i--)
					{
						Program.Frame(scene, click);
						click = null;
					}
					// Frame clears GUI.drawn before OnGUI, so only the last frame's controls
					// print; a white color is not printed.
					foreach ((string control, Rect rect, string text, Color color) in GUI.drawn)
					{
						Console.WriteLine(control + ": " + text + (color.Equals(Color.white) ? string.Empty : " " + color));
					}
					Console.WriteLine("Speed: " + vehicle.speed.ToString(CultureInfo.InvariantCulture));
					break;
				default:
					throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("Unknown command: " + line);
			}
		}
	}

	// The garage with its four vehicles and camera, and the level's vehicle with its service objects and two wheels.
	public static List<GameObject> Build()
	{
		List<GameObject> scene = new List<GameObject>();
		GameObject garage = Program.Add(scene, "Garage", null);
		VehicleChoose choose = garage.AddComponent<VehicleChoose>();
		choose.Monster = Program.Add(scene, "Monster", garage);
		choose.SchoolBus = Program.Add(scene, "SchoolBus", garage);
		choose.Truck = Program.Add(scene, "Truck", garage);
		choose.Van = Program.Add(scene, "Van", garage);
		Program.Add(scene, "Camera", null).AddComponent<AngarCamera>().target = garage.transform;
		GameObject body = Program.Add(scene, "Vehicle", null);
		body.AddComponent<Rigidbody>();
		Vehicle2D vehicle = body.AddComponent<Vehicle2D>();
		vehicle.torque = 5f;
		vehicle.tiltPower = 10f;
		body.AddComponent<Vehicle2DParts>();
		body.AddComponent<V2DGameSettingPanel>();
		// COM hangs under a Service child of the body, 0.2 below the body's origin.
		GameObject com = Program.Add(scene, "COM", Program.Add(scene, "Service", body));
		com.AddComponent<Renderer>();
		com.transform.localPosition = new Vector3(0f, -0.2f, 0f);
		vehicle.COM = com.transform;
		// The front wheel is added first, so the depth-first search from the body gives wheels[0]
		// as FrontWheel.
		foreach (string name in new string[] { "FrontWheel", "RearWheel" })
		{
			GameObject wheel = Program.Add(scene, name, body);
			// The front wheel sits at x 1 and the rear at x -1, both 0.5 below the body;
			// Wheel2D.Awake keeps this y as zero compression.
			wheel.transform.localPosition = new Vector3(name == "FrontWheel" ? 1f : -1f, -0.5f, 0f);
			wheel.AddComponent<Rigidbody>();
			wheel.AddComponent<Collider>();
			wheel.AddComponent<ConfigurableJoint>();
			wheel.AddComponent<Wheel2D>();
		}
		return scene;
	}

	/// <summary>
	/// Objects get the message in the order Add listed them, so parents come before their children.
	/// </summary>
	public static void Send(List<GameObject> scene, string message)
	{
		foreach (GameObject gameObject in scene)
		{
			gameObject.SendMessage(message);
		}
	}

	/// <summary>
	/// The click is set just before OnGUI, after the three update messages.
	/// </summary>
	public static void Frame(List<GameObject> scene, Vector2? click)
	{
		Program.Send(scene, "FixedUpdate");
		Program.Send(scene, "Update");
		Program.Send(scene, "LateUpdate");
		GUI.drawn.Clear();
		GUI.click = click;
		Program.Send(scene, "OnGUI");
	}

	public static T Get<T>(List<GameObject> scene) where T : class
	{
		// Takes the first object in scene order that has a T; with none, Find gives null and the
		// call throws NullReferenceException.
		return scene.Find((GameObject gameObject) => gameObject.GetComponent<T>() != null).GetComponent<T>();
	}

	private static GameObject Add(List<GameObject> scene, string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		scene.Add(gameObject);
		return gameObject;
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
