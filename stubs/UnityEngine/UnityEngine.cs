// A plain stand-in for Unity's UnityEngine, which can't be had here: only the members that the game's
// scripts call, each doing its plain work. There is no physics engine (no collisions, no gravity) and no
// renderer; the console host in example/ builds the scene, sends the messages and hands clicks to the GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}

		public override string name
		{
			get
			{
				return this.gameObject.name;
			}
			set
			{
				this.gameObject.name = value;
			}
		}

		public Rigidbody rigidbody
		{
			get
			{
				return this.GetComponent<Rigidbody>();
			}
		}

		public Renderer renderer
		{
			get
			{
				return this.GetComponent<Renderer>();
			}
		}

		public Collider collider
		{
			get
			{
				return this.GetComponent<Collider>();
			}
		}

		public T GetComponent<T>() where T : class
		{
			return this.gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Also collects from inactive objects, unlike Unity, whose default leaves them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			this.transform.Collect(list);
			return list.ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The attribute does nothing here, while Unity adds the required component on
		/// AddComponent.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.activeSelf = true;
			this.AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; }

		public Transform transform
		{
			get
			{
				return (Transform)this.components[0];
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Only attaches the component; Unity would also run its Awake at once.
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in this.components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Only stores the flag; Unity also runs OnEnable or OnDisable and stops the object's
		/// updates.
		/// </summary>
		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}

		// Calls the method of that name, public or private and without parameters, on each component.
		public void SendMessage(string methodName)
		{
			// Reaches inactive objects too and stays silent when no component has the method,
			// unlike Unity, which skips inactive objects and by default logs an error in that
			// case.
			foreach (Component component in this.components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, null);
				}
			}
		}
	}

	public class Transform : Component
	{
		private Transform _parent;

		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion rotation { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get
			{
				return this._parent;
			}
			set
			{
				if (this._parent != null)
				{
					this._parent.children.Remove(this);
				}
				this._parent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get
			{
				// Adds the parent's position alone and ignores its rotation and scale, which
				// Unity's world position applies.
				return this._parent == null ? this.localPosition : this._parent.position + this.localPosition;
			}
			set
			{
				this.localPosition = this._parent == null ? value : value - this._parent.position;
			}
		}

		public Transform FindChild(string name)
		{
			// Matches a direct child's exact name only, unlike Unity, which also takes a path.
			return this.children.Find((Transform child) => child.name == name);
		}

		internal void Collect<T>(List<T> list) where T : class
		{
			foreach (Component component in base.gameObject.components)
			{
				if (component is T found)
				{
					list.Add(found);
				}
			}
			foreach (Transform child in this.children)
			{
				child.Collect(list);
			}
		}
	}

	public class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;

		public float drag { get; set; }

		public float angularDrag { get; set; }

		public Vector3 velocity { get; set; }

		public Vector3 angularVelocity { get; set; }

		public bool isKinematic { get; set; }

		public Vector3 centerOfMass { get; set; }

		public float maxAngularVelocity { get; set; } = 7f;

		public bool freezeRotation { get; set; }

		public void AddForce(Vector3 force)
		{
			this.velocity += force * (Time.fixedDeltaTime / this.mass);
		}

		public void AddTorque(Vector3 torque)
		{
			if (!this.freezeRotation)
			{
				// Changes the spin at once by torque times the fixed step, with no inertia, unlike
				// Unity, which applies torque through the inertia tensor at the next physics step.
				this.angularVelocity = Vector3.ClampMagnitude(this.angularVelocity + torque * Time.fixedDeltaTime, this.maxAngularVelocity);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class PhysicMaterial
	{
		public float dynamicFriction { get; set; } = 0.6f;
	}

	public class Collider : Component
	{
		public PhysicMaterial material { get; set; } = new PhysicMaterial();
	}

	public struct SoftJointLimit
	{
		public float limit { get; set; }
	}

	public struct JointDrive
	{
		public float positionSpring { get; set; }

		public float positionDamper { get; set; }

		public float maximumForce { get; set; }
	}

	public class ConfigurableJoint : Component
	{
		public SoftJointLimit linearLimit { get; set; }

		public JointDrive yDrive { get; set; }
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get
			{
				return new Vector3(0f, 0f, 0f);
			}
		}

		public static Vector3 one
		{
			get
			{
				return new Vector3(1f, 1f, 1f);
			}
		}

		public static Vector3 back
		{
			get
			{
				return new Vector3(0f, 0f, -1f);
			}
		}

		public float magnitude
		{
			get
			{
				return (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
			}
		}

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
		{
			float magnitude = vector.magnitude;
			return magnitude > maxLength ? vector * (maxLength / magnitude) : vector;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			// Prints up to three decimals with trailing zeros dropped, unlike Unity, which prints
			// a fixed count.
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", this.x, this.y, this.z);
		}
	}

	// Keeps the Euler angles in degrees; a vector is turned about z, then x, then y, as Unity does.
	public struct Quaternion
	{
		private Vector3 euler;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion
			{
				euler = new Vector3(x, y, z)
			};
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			double z = rotation.euler.z * Math.PI / 180.0;
			double x = rotation.euler.x * Math.PI / 180.0;
			double y = rotation.euler.y * Math.PI / 180.0;
			double px = point.x * Math.Cos(z) - point.y * Math.Sin(z);
			double py = point.x * Math.Sin(z) + point.y * Math.Cos(z);
			double qy = py * Math.Cos(x) - point.z * Math.Sin(x);
			double qz = py * Math.Sin(x) + point.z * Math.Cos(x);
			return new Vector3((float)(px * Math.Cos(y) + qz * Math.Sin(y)), (float)qy, (float)(qz * Math.Cos(y) - px * Math.Sin(y)));
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get
			{
				return new Color(1f, 1f, 1f, 1f);
			}
		}

		public static Color red
		{
			get
			{
				return new Color(1f, 0f, 0f, 1f);
			}
		}

		public static Color yellow
		{
			get
			{
				return new Color(1f, 1f, 0f, 1f);
			}
		}

		public static Color green
		{
			get
			{
				return new Color(0f, 1f, 0f, 1f);
			}
		}

		public override string ToString()
		{
			// Prints plain numbers, such as RGBA(1, 0, 0, 1), unlike Unity, which prints three
			// decimals.
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", this.r, this.g, this.b, this.a);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
	}

	// Immediate-mode GUI as Unity's IMGUI takes input: the host sets click before OnGUI, and the one
	// control whose rect holds it takes it. Every control drawn goes into drawn, which the host clears.
	public static class GUI
	{
		public static Color color = Color.white;

		public static Vector2? click;

		public static readonly List<(string control, Rect rect, string text, Color color)> drawn = new List<(string, Rect, string, Color)>();

		public static bool Button(Rect position, string text)
		{
			bool clicked = GUI.Take(position, out _);
			GUI.Draw("Button", position, text);
			return clicked;
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			if (GUI.Take(position, out float x))
			{
				selected = (int)((x - position.x) / position.width * texts.Length);
			}
			GUI.Draw("Toolbar", position, texts[selected]);
			return selected;
		}

		public static void Box(Rect position, string text)
		{
			GUI.Draw("Box", position, text);
		}

		public static void Label(Rect position, string text)
		{
			GUI.Draw("Label", position, text);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (GUI.Take(position, out float x))
			{
				value = leftValue + (x - position.x) / position.width * (rightValue - leftValue);
			}
			GUI.Draw("Slider", position, value.ToString("0.###", CultureInfo.InvariantCulture));
			return value;
		}

		private static bool Take(Rect position, out float x)
		{
			x = GUI.click.GetValueOrDefault().x;
			if (GUI.click == null || !position.Contains(GUI.click.Value))
			{
				return false;
			}
			GUI.click = null;
			return true;
		}

		private static void Draw(string control, Rect position, string text)
		{
			GUI.drawn.Add((control, position, text, GUI.color));
		}
	}
}
