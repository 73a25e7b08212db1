/*
 * Presents a wheel's ConfigurableJoint as four floats: the linear limit and the y drive's spring,
 * damper and maximum force. The joint hands out the limit and the drive as struct copies, so each
 * setter changes a copy and assigns it back. With the default Stroke of 0.2, Wheel2D reads a rise
 * of 0.05 as 25%.
 */
using UnityEngine;
public class Suspension2D
{
	// The travel that the wheel's compression is graded against.
	public float Stroke = 0.2f;

	private ConfigurableJoint joint;

	public Suspension2D(ConfigurableJoint joint)
	{
		this.joint = joint;
	}

	public float Limit
	{
		get
		{
			return this.joint.linearLimit.limit;
		}
		set
		{
			SoftJointLimit linearLimit = this.joint.linearLimit;
			linearLimit.limit = value;
			this.joint.linearLimit = linearLimit;
		}
	}

	public float Spring
	{
		get
		{
			return this.joint.yDrive.positionSpring;
		}
		set
		{
			JointDrive yDrive = this.joint.yDrive;
			yDrive.positionSpring = value;
			this.joint.yDrive = yDrive;
		}
	}

	public float Damper
	{
		get
		{
			return this.joint.yDrive.positionDamper;
		}
		set
		{
			JointDrive yDrive = this.joint.yDrive;
			yDrive.positionDamper = value;
			this.joint.yDrive = yDrive;
		}
	}

	public float maximumForce
	{
		get
		{
			return this.joint.yDrive.maximumForce;
		}
		set
		{
			JointDrive yDrive = this.joint.yDrive;
			yDrive.maximumForce = value;
			this.joint.yDrive = yDrive;
		}
	}
}
