using UnityEngine;
public class MainController : MonoBehaviour
{
	// The vehicle picked in the garage menu, read by VehicleChoose.Awake.
	public static string ChooseTruck;
}
