/*
 * On Awake, shows the vehicle object whose name matches MainController.ChooseTruck. Each Show
 * method disables all four objects, then enables one. A value that matches none of the four names
 * changes nothing, so every object keeps its scene state.
 */
using UnityEngine;
public class VehicleChoose : MonoBehaviour
{
	public GameObject Monster;

	public GameObject SchoolBus;

	public GameObject Truck;

	public GameObject Van;

	private void Awake()
	{
		if (MainController.ChooseTruck == "MonsterTruck")
		{
			this.ShowMonster();
		}
		if (MainController.ChooseTruck == "SchoolBus")
		{
			this.ShowSchoolBus();
		}
		if (MainController.ChooseTruck == "Truck")
		{
			this.ShowTruck();
		}
		if (MainController.ChooseTruck == "Van")
		{
			this.ShowVan();
		}
	}

	/// <summary>
	/// All four fields must be assigned, or this throws before any object is shown.
	/// </summary>
	public void disableAll()
	{
		this.Monster.SetActive(false);
		this.SchoolBus.SetActive(false);
		this.Truck.SetActive(false);
		this.Van.SetActive(false);
	}

	private void ShowMonster()
	{
		this.disableAll();
		this.Monster.SetActive(true);
	}

	private void ShowSchoolBus()
	{
		this.disableAll();
		this.SchoolBus.SetActive(true);
	}

	private void ShowTruck()
	{
		this.disableAll();
		this.Truck.SetActive(true);
	}

	private void ShowVan()
	{
		this.disableAll();
		this.Van.SetActive(true);
	}
}
