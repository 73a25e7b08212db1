/*
 * Draws an immediate-mode tuning panel for the Vehicle2D on the same GameObject. A toggle button
 * opens a three-tab toolbar. One tab shows live readings; the other two show sliders that write
 * straight into the vehicle, its Rigidbody and its wheels on every OnGUI pass. The wheel sliders
 * take their current value from the first wheel and copy the result to every wheel, so all wheels
 * end up sharing one setting while that tab is shown. Rows are laid out through the shared startY
 * field, which each tab resets to 70 and advances row by row.
 */
using System;
using UnityEngine;
public class V2DGameSettingPanel : MonoBehaviour
{
	/// <summary>
	/// Holds the colour saved by SetGUIColor so that RestoreGUIColor can put it back. Only one
	/// level is kept, so two Set calls in a row lose the first saved colour.
	/// </summary>
	private static Color GUI_COLOR = Color.white;

	private bool settingsMode;

	private int toolbarIndex;

	private float startY;

	private void LateUpdate()
	{
	}

	private void OnGUI()
	{
		string text;
		if (this.settingsMode)
		{
			text = "Close Settings";
		}
		else
		{
			text = "Open Settings";
		}
		Rect position = new Rect(10f, 10f, 110f, 40f);
		if (this.settingsMode)
		{
			// When the panel is open, the button moves to x=325. That is past the 300-wide toolbar
			// drawn at x=10, so the two do not overlap.
			position = new Rect(325f, 10f, 110f, 40f);
		}
		// GUI.Button returns true only on the pass that handles the click, so one click toggles
		// the mode once.
		if (GUI.Button(position, text))
		{
			this.settingsMode = !this.settingsMode;
		}
		if (this.settingsMode)
		{
			string[] texts = new string[]
			{
				"General",
				"Wheels",
				"Info"
			};
			// toolbarIndex is kept while the panel is closed, so reopening it shows the last
			// chosen tab.
			this.toolbarIndex = GUI.Toolbar(new Rect(10f, 10f, 300f, 40f), this.toolbarIndex, texts);
			switch (this.toolbarIndex)
			{
			case 0:
				this.GeneralSettings();
				break;
			case 1:
				this.WheelsSettings();
				break;
			case 2:
				this.Info();
				break;
			}
		}
	}

	private void Info()
	{
		this.startY = 70f;
		float lineHeight = 25f;
		// The position property always has width 300 and RIGHT_MARGIN is 0. So this backing box is
		// 330 wide and 400 tall, whatever the number of wheels.
		Rect position = new Rect(0f, this.startY, this.position.width - this.RIGHT_MARGIN + 30f, 400f);
		GUI.Box(position, string.Empty);
		// Half of 300 gives 150, so the value column starts near x=155 to 165.
		float width = (this.position.width - this.RIGHT_MARGIN) / 2f;
		string speedText = Math.Round(this.vehicle.speed, 2).ToString();
		this.startY += lineHeight;
		GUI.Label(new Rect(15f, this.startY, width, 30f), "Speed:");
		GUI.Label(new Rect(width + 15f, this.startY, width, 30f), speedText);
		this.startY += lineHeight;
		string torqueText = Math.Round(this.vehicle.currentTorgue, 2).ToString();
		GUI.Label(new Rect(15f, this.startY, width, 30f), "Torgue:");
		GUI.Label(new Rect(width + 5f, this.startY, width, 30f), torqueText);
		this.startY += lineHeight + 5f;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Wheels:");
		Wheel2D[] wheels = this.vehicle.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			// A null entry in the wheel array makes the parts component refresh. The rest of the
			// wheel list is then skipped until the next OnGUI pass.
			if (wheel2D == null)
			{
				this.vehicle.parts.Refresh();
				return;
			}
			this.startY += lineHeight;
			GUI.Label(new Rect(15f, this.startY, width, 30f), wheel2D.name);
			this.startY += lineHeight;
			string angularSpeedText = Math.Abs(Math.Round(wheel2D.angularSpeed, 2)).ToString();
			GUI.Label(new Rect(15f, this.startY, width, 30f), "Angular Speed:");
			GUI.Label(new Rect(width + 5f, this.startY, width, 30f), angularSpeedText);
			this.startY += lineHeight;
			GUI.Label(new Rect(15f, this.startY, width, 30f), "Suspension Comp:");
			// The label colour comes from compression compared with the stroke. For example, with
			// a stroke of 0.2, a compression of 0.19 is red (0.18 or more), 0.12 is yellow (0.1 or
			// more) and 0.05 is green.
			if (wheel2D.suspensionCompressionDistance >= wheel2D.suspension.Stroke * 0.9)
			{
				V2DGameSettingPanel.SetGUIColor(Color.red);
			}
			else if (wheel2D.suspensionCompressionDistance >= wheel2D.suspension.Stroke * 0.5)
			{
				V2DGameSettingPanel.SetGUIColor(Color.yellow);
			}
			else
			{
				V2DGameSettingPanel.SetGUIColor(Color.green);
			}
			GUI.Label(new Rect(width + 5f, this.startY, width, 30f), wheel2D.suspensionCompressionPercentage.ToString() + "%");
			// Restoring right after the one label keeps the warning colour from tinting the labels
			// that follow.
			V2DGameSettingPanel.RestoreGUIColor();
			// Adds an extra 10-pixel gap between wheel blocks.
			this.startY += 10f;
		}
	}

	private void WheelsSettings()
	{
		this.startY = 70f;
		float lineHeight = 25f;
		Rect position = new Rect(0f, this.startY, this.position.width - this.RIGHT_MARGIN + 30f, 400f);
		GUI.Box(position, string.Empty);
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Size:");
		this.startY += lineHeight;
		// The slider starts from the first wheel's size and writes back to it. The loop then
		// copies that value to every wheel, so any per-wheel size set elsewhere is overwritten
		// each pass while this tab is open.
		this.wheel.size = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.wheel.size, 0.1f, 2f);
		Wheel2D[] wheels = this.vehicle.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.size = this.wheel.size;
		}
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Weight:");
		this.startY += lineHeight;
		// The wheel mass slider runs from 1 to 100, the same range as the vehicle's Weight slider.
		this.wheel.mass = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.wheel.mass, 1f, 100f);
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.mass = this.wheel.mass;
		}
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Wheel Tenacity:");
		this.startY += lineHeight;
		this.wheel.tenacity = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.wheel.tenacity, 0f, 100f);
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.tenacity = this.wheel.tenacity;
		}
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Joint Max Force:");
		this.startY += lineHeight;
		// This slider and the damper slider allow negative values, down to -100.
		this.wheel.suspension.maximumForce = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.wheel.suspension.maximumForce, -100f, 100f);
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.suspension.maximumForce = this.wheel.suspension.maximumForce;
		}
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Suspension Limit:");
		this.startY += lineHeight;
		// The limit goes through a local variable, but the result is the same: the first wheel's
		// value is the starting point and is then written to every wheel, including the first.
		float limit = this.wheel.suspension.Limit;
		limit = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), limit, 0f, 2f);
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.suspension.Limit = limit;
		}
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Suspension Spring:");
		this.startY += lineHeight;
		this.wheel.suspension.Spring = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.wheel.suspension.Spring, 0f, 100f);
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.suspension.Spring = this.wheel.suspension.Spring;
		}
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Suspension Damper:");
		this.startY += lineHeight;
		this.wheel.suspension.Damper = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.wheel.suspension.Damper, -100f, 100f);
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.suspension.Damper = this.wheel.suspension.Damper;
		}
	}

	/// <summary>
	/// Most sliders here write vehicle properties that forward straight to its Rigidbody (mass,
	/// drag, angularDrag). The others set fields that Vehicle2D reads during play.
	/// </summary>
	private void GeneralSettings()
	{
		this.startY = 70f;
		float lineHeight = 25f;
		Rect position = new Rect(0f, this.startY, this.position.width - this.RIGHT_MARGIN + 30f, 400f);
		GUI.Box(position, string.Empty);
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Weight:");
		this.startY += lineHeight;
		this.vehicle.mass = GUI.HorizontalSlider(new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.mass, 1f, 100f);
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Drag:");
		this.startY += lineHeight;
		this.vehicle.drag = GUI.HorizontalSlider(new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.drag, 0f, 2f);
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Angular Drag:");
		this.startY += lineHeight;
		this.vehicle.angularDrag = GUI.HorizontalSlider(new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.angularDrag, 0f, 2f);
		this.startY += lineHeight;
		position = new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Tilt Power:");
		this.startY += lineHeight;
		this.vehicle.tiltPower = GUI.HorizontalSlider(new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.tiltPower, 0f, 100f);
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Torque:");
		// The Torque and Max Speed rows get 5 extra pixels before their sliders.
		this.startY += lineHeight + 5f;
		this.vehicle.torque = GUI.HorizontalSlider(new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.torque, 0f, 100f);
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Max Speed:");
		this.startY += lineHeight + 5f;
		// The slider cannot set maxSpeed below 0.5, so CalmSpeed never clamps velocities all the
		// way to zero.
		this.vehicle.maxSpeed = GUI.HorizontalSlider(new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.maxSpeed, 0.5f, 100f);
		this.startY += lineHeight;
		position = new Rect(15f, this.startY, this.position.width - this.RIGHT_MARGIN, 30f);
		GUI.Label(position, "Max Wheels Rotation Speed:");
		this.startY += lineHeight;
		// Copied to the wheel rigidbodies too, as ApplayLimitations does in Start.
		this.vehicle.maxWheelsRotationSpeed = GUI.HorizontalSlider(new Rect(5f, this.startY, this.position.width - this.RIGHT_MARGIN, 16f), this.vehicle.maxWheelsRotationSpeed, 0f, 100f);
		Wheel2D[] wheels = this.vehicle.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.physics.maxAngularVelocity = this.vehicle.maxWheelsRotationSpeed;
		}
	}

	/// <summary>
	/// Saves the current GUI.color before replacing it. Pair each call with RestoreGUIColor.
	/// </summary>
	public static void SetGUIColor(Color c)
	{
		V2DGameSettingPanel.GUI_COLOR = GUI.color;
		GUI.color = c;
	}

	public static void RestoreGUIColor()
	{
		GUI.color = V2DGameSettingPanel.GUI_COLOR;
	}

	/// <summary>
	/// A fixed rectangle. Only its width (300) is used, as the base width for rows and boxes.
	/// </summary>
	private Rect position
	{
		get
		{
			return new Rect(10f, 0f, 300f, 20f);
		}
	}

	private float RIGHT_MARGIN
	{
		get
		{
			return 0f;
		}
	}

	/// <summary>
	/// Looks the component up again on every access. Without a Vehicle2D on this GameObject, every
	/// tab fails on its first vehicle access.
	/// </summary>
	private Vehicle2D vehicle
	{
		get
		{
			return base.GetComponent<Vehicle2D>();
		}
	}

	/// <summary>
	/// The first wheel serves as the template for all wheel sliders. If the wheel array is empty,
	/// indexing it throws as soon as the Wheels tab is shown.
	/// </summary>
	private Wheel2D wheel
	{
		get
		{
			return this.vehicle.parts.wheels[0];
		}
	}
}
