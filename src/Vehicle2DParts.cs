/*
 * Gathers the Wheel2D components of its object and its children on first read, and keeps them
 * until Refresh runs again.
 */
using UnityEngine;
public class Vehicle2DParts : MonoBehaviour
{
	private Wheel2D[] _wheels;

	public Wheel2D[] wheels
	{
		get
		{
			if (this._wheels == null)
			{
				this.Refresh();
			}
			return this._wheels;
		}
	}

	public void Refresh()
	{
		this._wheels = base.GetComponentsInChildren<Wheel2D>();
	}
}
