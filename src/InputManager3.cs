using UnityEngine;

/// <summary>
/// Drives the car that GameController hands over by the SetCar message, with the chosen controls.
/// </summary>
public class InputManager3 : MonoBehaviour
{
	public int ControlType { get; set; }
	
	[HideInInspector]
	public GameObject car;
	
	void SetCar(GameObject _car){
		car = _car;
	}
}
