/*
 * Keeps the camera on a fixed orbit around the target. Start sets the yaw (x) and pitch (y)
 * angles. Each LateUpdate turns those angles into a rotation and places the camera behind the
 * target along it.
 */
using UnityEngine;
public class AngarCamera : MonoBehaviour
{
	public Transform target;

	public float x;

	public float y;

	private float distance = 5f;

	public float xSpeed = 120f;

	public float ySpeed = 120f;

	public float yMinLimit = -20f;

	public float yMaxLimit = 80f;

	public float distanceMin = 0.5f;

	public float distanceMax = 15f;

	private void Start()
	{
		this.x = 36f;
		this.y = 21f;
		this.distance = 2f;
	}

	public virtual void Update()
	{
	}

	private void LateUpdate()
	{
		Quaternion rotation = Quaternion.Euler(this.y, this.x, 0f);
		// The distance is reset to 4 on every frame. This overrides the 2 set in Start, and
		// distanceMin and distanceMax are not applied.
		this.distance = 4f;
		Vector3 offset = new Vector3(0f, 0f, -this.distance);
		Vector3 position = rotation * offset + this.target.position;
		base.transform.rotation = rotation;
		base.transform.position = position;
	}

	/// <summary>
	/// Shifts the angle by one full turn if it lies outside ±360, then clamps it. For example, -400
	/// becomes -40, which the default limits (-20 to 80) clamp to -20.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
