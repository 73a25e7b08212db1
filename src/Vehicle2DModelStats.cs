/// <summary>
/// Only stores the Vehicle2D its constructor is given.
/// </summary>
public class Vehicle2DModelStats
{
	private Vehicle2D vehicle;

	public Vehicle2DModelStats(Vehicle2D vehicle)
	{
		this.vehicle = vehicle;
	}
}
