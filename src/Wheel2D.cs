/*
 * Exposes one wheel's Rigidbody, joint suspension, scale and collider friction as properties,
 * fetching the Rigidbody and wrapping the ConfigurableJoint on first use. Awake records the
 * starting local height, and compression is read from it as a distance and as a share of the
 * stroke.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class Wheel2D : MonoBehaviour
{
	private Rigidbody _physics;

	private Suspension2D _suspension;

	private float startY;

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

	public Suspension2D suspension
	{
		get
		{
			if (this._suspension == null)
			{
				this._suspension = new Suspension2D(base.GetComponent<ConfigurableJoint>());
			}
			return this._suspension;
		}
	}

	public float angularSpeed
	{
		get
		{
			return this.physics.angularVelocity.z;
		}
	}

	public float size
	{
		get
		{
			return base.transform.localScale.x;
		}
		set
		{
			// Sets all three axes, but the getter reads x only.
			base.transform.localScale = Vector3.one * value;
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

	public float tenacity
	{
		get
		{
			return base.collider.material.dynamicFriction;
		}
		set
		{
			base.collider.material.dynamicFriction = value;
		}
	}

	public float suspensionCompressionDistance
	{
		get
		{
			// How far the wheel has been pushed up towards the body since Awake.
			return Mathf.Max(0f, base.transform.localPosition.y - this.startY);
		}
	}

	public int suspensionCompressionPercentage
	{
		get
		{
			// With the 0.2 stroke, a rise of 0.05 gives 25 and a rise of 0.19 gives 95.
			return Mathf.RoundToInt(this.suspensionCompressionDistance / this.suspension.Stroke * 100f);
		}
	}

	private void Awake()
	{
		this.startY = base.transform.localPosition.y;
	}

	public void SetTorgue(float torgue)
	{
		// A positive torque turns the wheel about -z, so angularSpeed comes out negative.
		this.physics.AddTorque(Vector3.back * torgue);
	}

	public void Lock()
	{
		// Release only unfreezes, so a locked wheel restarts with no spin.
		this.physics.angularVelocity = Vector3.zero;
		this.physics.freezeRotation = true;
	}

	public void Release()
	{
		this.physics.freezeRotation = false;
	}
}
