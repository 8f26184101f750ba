/*
 * Loads the freeRide2 scene through GameTest and checks its scripted pieces: the start countdown,
 * the sliding reward panel, the service area, the car-damage setting, checkpoint gates, a zone
 * that hides traffic, a walking dog and a spinning coin. Each test alternates typed Run lines with
 * asserts on positions, texts, visibility and the money pref.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreeRideTests : GameTest
{
	[Fact]
	public void CountdownCountsToGoThenStartsTheRace()
	{
		// The countdown reads 3 about 1 s in and 1 at 3 s, with the timer still stopped; the timer
		// starts only at GO.
		Load("freeRide2", "wait 1.02");
		Assert.Equal("3", Text("Countdown"));
		Run("wait 2");
		Assert.Equal("1", Text("Countdown"));
		Assert.False(Get<GameController2>("MAIN").timerStarted);
		Run("wait 1");
		Assert.Equal("GO", Text("Countdown"));
		Assert.True(Get<GameController2>("MAIN").timerStarted);
	}

	[Fact]
	public void RewardSlidesInThenPaysAndLeaves()
	{
		Load("freeRide2", "wait 0.02", "active RewardPanel true", "send RewardPanel SetRewardValue 500");
		// Right after activation the panel sits at x -1000; it reaches 0 within 1 s, pays the 500
		// only about 2 s later, then hides.
		Assert.Equal(-1000, Find("RewardPanel").transform.position.x);
		Run("wait 1");
		Assert.Equal("500", Text("RewardText"));
		Assert.Equal(0, Find("RewardPanel").transform.position.x);
		Assert.Equal(0, Money);
		Run("wait 2.1");
		Assert.Equal(500, Money);
		Assert.Equal("500", Text("MoneyText"));
		Run("wait 1");
		Assert.False(Shown("RewardPanel"));
	}

	[Fact]
	public void ServiceOpensStopsAndRepairsOnlyWhenFueled()
	{
		Load("freeRide2", "wait 0.02", "enter Service", "wait 1");
		Assert.Equal(0.75f, Find("ServiceDoorLeaf").transform.localPosition.z, 3);
		Assert.False(Shown("StopPlace"));
		// The car is set Fueled and damaged first, then the service is left and re-entered: the
		// stop place shows and TriggerPlace2 repairs. The door leaf moves between z 0.75 open and
		// -1.49 closed.
		Get<GameController2>("MAIN").gamestate = GameController2.Gamestates.Fueled;
		Car.IsDamagedCar();
		Run("exit Service", "enter Service", "enter TriggerPlace1");
		Assert.True(Shown("StopPlace"));
		Assert.True(Car.isDamagedCar);
		Run("enter TriggerPlace2");
		Assert.False(Car.isDamagedCar);
		Run("exit Service", "wait 1");
		Assert.Equal(-1.49f, Find("ServiceDoorLeaf").transform.localPosition.z, 3);
		Assert.False(Get<TriggerPlace>("TriggerPlace1").triggered);
	}

	[Fact]
	public void CarDamageSettingIsLoadedSavedAndHandedOn()
	{
		PlayerPrefs.SetInt(Constants.CAR_DAMAGE_PREF, 1);
		Load("freeRide2", "wait 0.02");
		Assert.True(Get<Toggle>("ToggleCarDamage").isOn);
		Car.IsDamagedCar();
		Run("send CarDamagePanel set_CarDamage true", "send CarDamagePanel OnBtnOk");
		Assert.True(Car.isDamagedCar);
		Run("send CarDamagePanel set_CarDamage false", "send CarDamagePanel OnBtnOk");
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.CAR_DAMAGE_PREF));
		Assert.False(Car.isDamagedCar);
	}

	[Fact]
	public void GateIsCollectedByThePlayersMeshOnlyAndTurnsTheNext()
	{
		Load("freeRide2", "wait 4.1");
		Assert.True(Shown("Gate1SignL1"));
		Assert.False(Shown("Gate1SignR1"));
		// Neither the player's BoxCollider nor a bystander's MeshCollider collects the gate; the
		// enter line does, paying 200 and showing Gate2 turned to y 270.
		Engine.Trigger(Find("Gate1"), Find("Lada_priora_s_1").AddComponent<BoxCollider>(), true);
		Engine.Trigger(Find("Gate1"), new GameObject("Bystander", typeof(MeshCollider)).GetComponent<MeshCollider>(), true);
		Assert.True(Shown("Gate1"));
		Run("enter Gate1");
		Assert.False(Shown("Gate1"));
		Assert.True(Shown("Gate2"));
		Assert.Equal(270, Find("Gate2").transform.localEulerAngles.y, 2);
		Assert.True(Shown("Gate2SignR1"));
		Assert.False(Shown("Gate2SignL1"));
		Assert.Equal(200, Money);
		Assert.Equal("1", Text("CpCounter"));
	}

	[Fact]
	public void PlayerEnteringHidesTheListedObjects()
	{
		Load("freeRide2", "wait 0.02", "enter TrafficZone");
		Assert.False(Shown("Traffic1"));
		Assert.False(Shown("Traffic2"));
	}

	[Fact]
	public void DogWalksAndCoinSpinsWhileSeen()
	{
		Load("freeRide2", "wait 1");
		Assert.Equal(2, Find("Dog").transform.position.x, 1);
		Run("wait 3.5");
		Assert.Equal(3, Find("Dog").transform.position.x, 1);
		// While the coin is not seen its angle holds still; once it is seen again it turns.
		Run("seen Coin false");
		float angle = Find("Coin").transform.localEulerAngles.y;
		Assert.NotEqual(0, angle);
		Run("wait 0.5");
		Assert.Equal(angle, Find("Coin").transform.localEulerAngles.y);
		Run("seen Coin true", "wait 0.1");
		Assert.NotEqual(angle, Find("Coin").transform.localEulerAngles.y);
	}
}
