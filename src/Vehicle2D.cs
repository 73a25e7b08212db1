/*
 * Controls a Rigidbody vehicle and its wheels. SetTorque stores a drive value, and FixedUpdate
 * passes it to every wheel, pushes each wheel along Vector3.back, caps the speeds and records the
 * x velocity. SetTilt applies its torque at once, while StepOnBrake and ReleaseWheels lock or free
 * all wheels. Start collects the non-kinematic rigidbodies in the hierarchy for CalmSpeed, then
 * applies the centre-of-mass and angular-velocity limits. Component references are fetched lazily
 * and cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Vehicle2D : MonoBehaviour
{
	public Transform COM;

	private Rigidbody _physics;

	public float tiltPower;

	public float torque;

	protected float _currentTorgue;

	private float _speed;

	protected Vehicle2DParts _parts;

	/// <summary>
	/// Filled in Start with only the non-kinematic bodies under this object, including this one.
	/// CalmSpeed reads this array.
	/// </summary>
	protected Rigidbody[] rigidbodys;

	private Transform _serviceTransfrom;

	private Vehicle2DModelStats _modelStats;

	public float maxSpeed = 13f;

	public float maxWheelsRotationSpeed = 100f;

	public float maxAngularVelocity = 2f;

	public float Booster = 1f;

	public Rigidbody physics
	{
		get
		{
			if (this._physics == null)
			{
				this._physics = base.gameObject.GetComponent<Rigidbody>();
			}
			return this._physics;
		}
	}

	public Vehicle2DModelStats modelStats
	{
		get
		{
			if (this._modelStats == null)
			{
				this._modelStats = new Vehicle2DModelStats(this);
			}
			return this._modelStats;
		}
	}

	public float mass
	{
		get
		{
			return this.physics.mass;
		}
		set
		{
			this.physics.mass = value;
		}
	}

	public float drag
	{
		get
		{
			return this.physics.drag;
		}
		set
		{
			this.physics.drag = value;
		}
	}

	public float angularDrag
	{
		get
		{
			return this.physics.angularDrag;
		}
		set
		{
			this.physics.angularDrag = value;
		}
	}

	public Vector2 centerOfMass
	{
		get
		{
			return new Vector2(this.COM.transform.localPosition.x, this.COM.transform.localPosition.y);
		}
		set
		{
			Vector3 localPosition = this.COM.transform.localPosition;
			localPosition.x = value.x;
			localPosition.y = value.y;
			this.COM.transform.localPosition = localPosition;
		}
	}

	public Vehicle2DParts parts
	{
		get
		{
			if (this._parts == null)
			{
				this._parts = base.GetComponent<Vehicle2DParts>();
			}
			return this._parts;
		}
	}

	public Transform serviceTransfrom
	{
		get
		{
			if (this._serviceTransfrom == null)
			{
				// Reuses a direct child named Service if there is one. Otherwise it creates one,
				// parented at the local origin with unit scale.
				this._serviceTransfrom = base.transform.FindChild("Service");
				if (this._serviceTransfrom == null)
				{
					this._serviceTransfrom = new GameObject("Service").GetComponent<Transform>();
					this._serviceTransfrom.parent = base.gameObject.transform;
					this._serviceTransfrom.localScale = Vector3.one;
					this._serviceTransfrom.localPosition = Vector3.zero;
				}
			}
			return this._serviceTransfrom;
		}
	}

	public bool serviceOjectRenderer
	{
		get
		{
			return this.COM.renderer.enabled;
		}
		set
		{
			// Toggles every renderer under the Service child, which may include this object's
			// child renderers.
			Renderer[] renderers = this.serviceTransfrom.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < renderers.Length; i++)
			{
				Renderer renderer = renderers[i];
				renderer.enabled = value;
			}
		}
	}

	public float currentTorgue
	{
		get
		{
			return this._currentTorgue;
		}
	}

	public float speed
	{
		get
		{
			return this._speed;
		}
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		List<Rigidbody> list = new List<Rigidbody>();
		this.rigidbodys = base.transform.GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < this.rigidbodys.Length; i++)
		{
			Rigidbody rigidbody = this.rigidbodys[i];
			if (!rigidbody.isKinematic)
			{
				list.Add(rigidbody);
			}
		}
		this.rigidbodys = list.ToArray();
		// The limits are applied here. Later changes to maxAngularVelocity do not reach the
		// rigidbody until this runs again; the settings panel copies maxWheelsRotationSpeed itself.
		this.ApplayLimitations();
	}

	public virtual void FixedUpdate()
	{
		Wheel2D[] wheels = this.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			// The stored torque is multiplied by 10 for each wheel. For example, a torque of 20, a
			// Booster of 1 and a power of 0.5 give a current torque of 10, so each wheel receives
			// 100.
			wheel2D.SetTorgue(this._currentTorgue * 10f);
			wheel2D.physics.AddForce(Vector3.back * 100f);
		}
		this.CalmSpeed();
		// The speed is the signed x velocity, so it is negative when the vehicle moves toward -x.
		// It is read after CalmSpeed, so its size is at most maxSpeed.
		this._speed = base.rigidbody.velocity.x;
	}

	public void Update()
	{
	}

	/// <summary>
	/// The stored value persists and is reapplied every FixedUpdate until the next call. A power of
	/// 0 stops the drive.
	/// </summary>
	public void SetTorque(float power)
	{
		this._currentTorgue = power * (this.torque * this.Booster);
	}

	public void SetTilt(float power)
	{
		// The torque is applied immediately, about the z axis. Positive power turns the vehicle
		// toward -z rotation.
		base.rigidbody.AddTorque(Vector3.back * this.tiltPower * power);
	}

	public void CalmSpeed()
	{
		for (int i = 0; i < this.rigidbodys.Length; i++)
		{
			Rigidbody rigidbody = this.rigidbodys[i];
			// ClampMagnitude keeps the direction and only shortens the vector. For example,
			// (10,10,0) has a magnitude of about 14.14, so with a cap of 13 it becomes about
			// (9.19,9.19,0).
			rigidbody.velocity = Vector3.ClampMagnitude(rigidbody.velocity, this.maxSpeed);
		}
	}

	public void StepOnBrake()
	{
		Wheel2D[] wheels = this.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.Lock();
		}
	}

	public void ReleaseWheels()
	{
		Wheel2D[] wheels = this.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.Release();
		}
	}

	protected virtual void ApplayLimitations()
	{
		// The centre of mass comes from the COM transform's localPosition, so COM must be assigned
		// before Start.
		this.physics.centerOfMass = this.COM.localPosition;
		this.physics.maxAngularVelocity = this.maxAngularVelocity;
		Wheel2D[] wheels = this.parts.wheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel2D wheel2D = wheels[i];
			wheel2D.physics.maxAngularVelocity = this.maxWheelsRotationSpeed;
		}
	}
}
