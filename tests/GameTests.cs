/*
 * Tests the game's scripts in the example host's scene. Started sets the garage choice, builds the
 * scene and sends Awake then Start, and each test then sends single messages or whole frames and
 * checks what comes out. MainController.ChooseTruck and the GUI state are static, so each test
 * sets what it needs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
// Each test builds the example's scene and sends Unity's messages in Unity's order.
public class GameTests
{
	private static List<GameObject> Started(string choice)
	{
		MainController.ChooseTruck = choice;
		List<GameObject> scene = Program.Build();
		Program.Send(scene, "Awake");
		Program.Send(scene, "Start");
		return scene;
	}

	[Fact]
	public void GarageCameraOrbitsAndFollowsTheTarget()
	{
		List<GameObject> scene = GameTests.Started(null);
		AngarCamera camera = Program.Get<AngarCamera>(scene);
		Program.Send(scene, "LateUpdate");
		Assert.Equal("(-2.195, 1.433, -3.021)", camera.transform.position.ToString());
		camera.target.position = new Vector3(5f, 1f, 0f);
		Program.Send(scene, "LateUpdate");
		// Moving the target by (5, 1, 0) moves the camera by the same amount: -2.195 + 5 = 2.805
		// and 1.433 + 1 = 2.433.
		Assert.Equal("(2.805, 2.433, -3.021)", camera.transform.position.ToString());
	}

	[Fact]
	public void VehicleChoiceShowsOnlyAnExactMatch()
	{
		// The choice Van shows only the Van; van differs in case and leaves all four shown.
		foreach ((string choice, bool[] active) in new[] { ("Van", new[] { false, false, false, true }), ("van", new[] { true, true, true, true }) })
		{
			VehicleChoose garage = Program.Get<VehicleChoose>(GameTests.Started(choice));
			Assert.Equal(active, new[] { garage.Monster.activeSelf, garage.SchoolBus.activeSelf, garage.Truck.activeSelf, garage.Van.activeSelf });
		}
	}

	[Fact]
	public void DrivingTurnsTheWheelsAndCapsTheSpeed()
	{
		List<GameObject> scene = GameTests.Started(null);
		Vehicle2D vehicle = Program.Get<Vehicle2D>(scene);
		vehicle.SetTorque(1f);
		// SetTorque(1) gives 5, the torque that Build sets.
		Assert.Equal(5f, vehicle.currentTorgue);
		vehicle.physics.velocity = new Vector3(12f, 9f, 0f);
		vehicle.parts.wheels[0].physics.velocity = new Vector3(12f, 9f, 0f);
		Program.Send(scene, "FixedUpdate");
		// A speed of 15 is cut to 13: (12, 9) times 13/15 is (10.4, 7.8), and the front wheel also
		// ends at magnitude 13.
		Assert.Equal("(10.4, 7.8, 0)", vehicle.physics.velocity.ToString());
		Assert.Equal(13f, vehicle.parts.wheels[0].physics.velocity.magnitude, 3);
		Assert.Equal(10.4f, vehicle.speed, 3);
		// A torque of 50 for one fixed step of 0.02 s turns a wheel at 1 rad/s.
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(-1f, wheel.angularSpeed, 3));
		vehicle.physics.velocity = new Vector3(-3f, 0f, 0f);
		Program.Send(scene, "FixedUpdate");
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(-2f, wheel.angularSpeed, 3));
		// The spin keeps adding, -1 then -2, and speed follows x with its sign, giving -3 when
		// moving back.
		Assert.Equal(-3f, vehicle.speed);
	}

	[Fact]
	public void TiltTurnsTheBodyEitherWay()
	{
		Vehicle2D vehicle = Program.Get<Vehicle2D>(GameTests.Started(null));
		vehicle.SetTilt(1f);
		// One tilt at tiltPower 10 over a 0.02 step gives -0.2; two tilts the other way bring it
		// to -0.2 + 0.2 + 0.2 = 0.2.
		Assert.Equal(-0.2f, vehicle.physics.angularVelocity.z, 3);
		vehicle.SetTilt(-1f);
		vehicle.SetTilt(-1f);
		Assert.Equal(0.2f, vehicle.physics.angularVelocity.z, 3);
	}

	[Fact]
	public void BrakesLockTheWheelsUntilReleased()
	{
		List<GameObject> scene = GameTests.Started(null);
		Vehicle2D vehicle = Program.Get<Vehicle2D>(scene);
		vehicle.SetTorque(1f);
		Program.Send(scene, "FixedUpdate");
		vehicle.StepOnBrake();
		Program.Send(scene, "FixedUpdate");
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(0f, wheel.angularSpeed));
		vehicle.ReleaseWheels();
		Program.Send(scene, "FixedUpdate");
		// Braking zeroed the spin, so one step after release starts from rest and reaches -1
		// again.
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(-1f, wheel.angularSpeed, 3));
	}

	[Fact]
	public void StartAppliesTheLimitsAndLeavesKinematicBodiesOut()
	{
		// Built without Started so that the rear wheel is made kinematic before Awake and Start.
		List<GameObject> scene = Program.Build();
		Vehicle2D vehicle = Program.Get<Vehicle2D>(scene);
		Rigidbody rear = vehicle.parts.wheels[1].physics;
		rear.isKinematic = true;
		Program.Send(scene, "Awake");
		Program.Send(scene, "Start");
		Assert.Equal(vehicle.COM.localPosition, vehicle.physics.centerOfMass);
		Assert.Equal(2f, vehicle.physics.maxAngularVelocity);
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(100f, wheel.physics.maxAngularVelocity));
		rear.velocity = new Vector3(20f, 0f, 0f);
		Program.Send(scene, "FixedUpdate");
		// The kinematic rear wheel keeps 20 through FixedUpdate, though Start still set its limit
		// to 100.
		Assert.Equal(20f, rear.velocity.x);
	}

	[Fact]
	public void ServiceObjectsAreFoundAndHidden()
	{
		Vehicle2D vehicle = Program.Get<Vehicle2D>(GameTests.Started(null));
		Assert.Same(vehicle.COM.parent, vehicle.serviceTransfrom);
		vehicle.serviceOjectRenderer = false;
		Assert.False(vehicle.serviceOjectRenderer);
	}

	[Fact]
	public void SettingsPanelTakesClicks()
	{
		List<GameObject> scene = GameTests.Started(null);
		Vehicle2D vehicle = Program.Get<Vehicle2D>(scene);
		Program.Frame(scene, new Vector2(50f, 30f));
		Program.Frame(scene, null);
		Assert.Equal(("Close Settings", 325f), (GUI.drawn[0].text, GUI.drawn[0].rect.x));
		Assert.Equal(("Toolbar", "General"), (GUI.drawn[1].control, GUI.drawn[1].text));
		// General tab: the Weight slider spans x 15 to 315 for a mass of 1 to 100.
		Program.Frame(scene, new Vector2(165f, 100f));
		// x 165 is half way along: 1 + (165 - 15) / 300 × 99 = 50.5.
		Assert.Equal(50.5f, vehicle.mass, 3);
		// The Max Wheels Rotation Speed slider spans x 5 to 305 for 0 to 100 and reaches the wheel bodies.
		Program.Frame(scene, new Vector2(155f, 410f));
		// (155 - 5) / 300 × 100 = 50.
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(50f, wheel.physics.maxAngularVelocity, 3));
		// Wheels tab: the Size slider spans x 5 to 305 for a size of 0.1 to 2.
		Program.Frame(scene, new Vector2(150f, 30f));
		Program.Frame(scene, new Vector2(155f, 100f));
		Assert.All(vehicle.parts.wheels, (Wheel2D wheel) => Assert.Equal(1.05f, wheel.size, 3));
	}

	[Fact]
	public void InfoTabGradesTheSuspensionCompression()
	{
		List<GameObject> scene = GameTests.Started(null);
		Vehicle2D vehicle = Program.Get<Vehicle2D>(scene);
		Wheel2D[] wheels = vehicle.parts.wheels;
		Program.Frame(scene, new Vector2(50f, 30f));
		vehicle.SetTorque(1f);
		wheels[0].transform.localPosition += new Vector3(0f, 0.05f, 0f);
		wheels[1].transform.localPosition += new Vector3(0f, 0.12f, 0f);
		// Compression over the 0.2 stroke gives 25% for 0.05 and 60% for 0.12; the wheels show 1,
		// though their angularSpeed is -1 after this step.
		Program.Frame(scene, new Vector2(250f, 30f));
		string[] texts = { "Speed:", "0", "Torgue:", "5", "Wheels:", "FrontWheel", "Angular Speed:", "1", "Suspension Comp:", "25%", "RearWheel", "Angular Speed:", "1", "Suspension Comp:", "60%" };
		Assert.Equal(texts, GUI.drawn.Skip(3).Select(((string control, Rect rect, string text, Color color) drawn) => drawn.text));
		// drawn[12], [13] and [17] are 25%, RearWheel and 60%, since Skip(3) puts texts[i] at
		// drawn[i + 3].
		Assert.Equal(new[] { Color.green, Color.white, Color.yellow }, new[] { GUI.drawn[12].color, GUI.drawn[13].color, GUI.drawn[17].color });
		wheels[1].transform.localPosition += new Vector3(0f, 0.07f, 0f);
		Program.Frame(scene, null);
		// 0.12 + 0.07 = 0.19, which is 95%.
		Assert.Equal(("95%", Color.red), (GUI.drawn[17].text, GUI.drawn[17].color));
	}

	[Fact]
	public void ClampAngleWrapsOneTurnBeforeClamping()
	{
		// -370 + 360 = -10 and 400 - 360 = 40 fall in range; 100 stays as it is and is clamped to
		// 80.
		Assert.Equal(-10f, AngarCamera.ClampAngle(-370f, -20f, 80f));
		Assert.Equal(40f, AngarCamera.ClampAngle(400f, -20f, 80f));
		Assert.Equal(80f, AngarCamera.ClampAngle(100f, -20f, 80f));
	}
}
