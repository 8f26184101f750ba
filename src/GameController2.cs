using UnityEngine;

/// <summary>
/// The race controller under its later name, with the free ride's start, fuel state and damage
/// setting.
/// </summary>
public class GameController2 : GameController
{
	public enum Gamestates { NotFueled, Fueled }
	
	public Gamestates gamestate;
	
	public void StartRace(){
		StartTimer();
	}
	
	/// <summary>
	/// Switching damage off repairs the current car; switching it on leaves the car as it is.
	/// </summary>
	public void SetCarDamage(bool damage){
		if(!damage)
			GameObject.FindGameObjectWithTag(Constants.PLAYER_TAG).GetComponent<CarStuffs>().RepairCar();
	}
}
