/*
 * Checks the car scripts in the garage and race scenes: sounds and police lights, paint colours
 * and materials, saved part unlocks, and the shop against the stub store, which never lets a
 * purchase succeed. Paint reads a body renderer's material colour; in the stub, a colour that was
 * never set reads as white.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	static Color Paint(string body, string property = "_Color") { return Get<Renderer>(body).material.GetColor(property); }

	[Fact]
	public void CarStuffsPlayLightAndRepair()
	{
		Load("garage", "wait 0.02", "send GarageCar Horn");
		AudioSource audio = Get<AudioSource>("GarageCar");
		Assert.Equal("horn", audio.clip.name);
		Run("send GarageCar PoliceHorn");
		Assert.Equal("police2", audio.clip.name);
		Run("send GarageCar PoliceHorn", "send GarageCar PoliceHorn");
		Assert.Equal("police1", audio.clip.name);
		Run("send GarageCar DoorClap");
		Assert.Equal("doorClap", audio.clip.name);
		// Sirena shows the blue light at once and the red one 0.5 s later; a second call leaves
		// both off.
		Run("send GarageCar Sirena", "wait 0.02");
		Assert.True(Shown("PoliceBlue") && !Shown("PoliceRed"));
		Run("wait 0.5");
		Assert.True(Shown("PoliceRed") && !Shown("PoliceBlue"));
		Run("send GarageCar Sirena", "wait 1");
		Assert.False(Shown("PoliceRed") || Shown("PoliceBlue"));
		Run("send GarageCar IsDamagedCar");
		Assert.True(Get<CarStuffs>("GarageCar").isDamagedCar);
		Run("send GarageCar RepairCar");
		Assert.False(Get<CarStuffs>("GarageCar").isDamagedCar);
	}

	[Fact]
	public void GameCarPicksAColourOnFirstRunThenUsesTheSavedOne()
	{
		Load("race", "wait 0.02");
		int picked = PlayerPrefs.GetInt(Constants.CAR_COLOR_PREF);
		// FirstRun is read with a default of 3, so an unset key would fail the check; a first run
		// stores 0 and saves the colour it picked.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstRun", 3));
		Assert.Equal(Get<ColorSetting>("Lada_priora_s_1").carColors[picked], Paint("Lada_priora_s_1Body"));
		// Saving a different one of the four colours checks that a reload paints the saved colour
		// rather than picking again.
		PlayerPrefs.SetInt(Constants.CAR_COLOR_PREF, (picked + 1) % 4);
		Load("race", "wait 0.02");
		ColorSetting paint = Get<ColorSetting>("Lada_priora_s_1");
		Assert.Equal(paint.carColors[(picked + 1) % 4], Paint("Lada_priora_s_1Body"));
		Run("send Lada_priora_s_1 SetColor 3");
		Assert.Equal(Color.black, Paint("Lada_priora_s_1Body"));
		Run("send Lada_priora_s_1 SetColor");
		Assert.Contains(Paint("Lada_priora_s_1Body"), paint.carColors);
		// With colorMaskShader on, SetColor writes _RedColor instead of _Color.
		paint.colorMaskShader = true;
		paint.SetColor(1);
		Assert.Equal(Color.blue, Paint("Lada_priora_s_1Body", "_RedColor"));
	}

	[Fact]
	public void GarageColoursTintButtonsPaintAndSave()
	{
		Load("garage", "wait 0.02");
		// Colour button 2 carries blue at 0.8 alpha, and ColorBtn5 stays hidden.
		Assert.Equal(new Color(0, 0, 1, 0.8f), Get<Image>("ColorBtn2").color);
		Assert.True(Shown("ColorBtn4"));
		Assert.False(Shown("ColorBtn5"));
		Run("send GarageCar SetColor 1");
		Assert.Equal(Color.blue, Paint("GarageCarBody"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.CAR_COLOR_PREF));
		Run("send GarageCar SetPoliceMaterial");
		Assert.Equal("PolicePaint", Get<Renderer>("GarageCarBody").material.name);
		Run("send GarageCar SetTaxiMaterial");
		Assert.Equal("TaxiPaint", Get<Renderer>("GarageCarBody").material.name);
		// Back on the simple material, the chosen blue is still applied.
		Run("send GarageCar SetSimpleMaterial");
		Assert.Equal("SimplePaint", Get<Renderer>("GarageCarBody").material.name);
		Assert.Equal(Color.blue, Paint("GarageCarBody"));
	}

	[Fact]
	public void PartsAreUnlockedFromTheirPrefAndSaved()
	{
		// Only the asserted parts are unlocked from this pref; unlocking rim 2 saves the Rims
		// string under suffix 00 and installs that rim.
		PlayerPrefs.SetString(Constants.LOCKED_PARTS_PREF + "01", "01");
		Load("garage");
		Assert.True(Get<CommonPart>("Rim1").unlocked);
		Assert.False(Get<CommonPart>("Rim2").unlocked);
		Assert.False(Get<CommonPart>("Bumper1").unlocked);
		Assert.True(Get<CommonPart>("Bumper2").unlocked);
		Run("send Rims UnlockedPart 2");
		Assert.Equal("101000000", PlayerPrefs.GetString(Constants.LOCKED_PARTS_PREF + "00"));
		Assert.Equal(2, Get<CarPartCategory>("Rims").installedPartIndex);
	}

	[Fact]
	public void StoreAnswersUnpaidAndACompletedPurchasePaysAndTurnsAdsOff()
	{
		Load("garage", "wait 0.02", "send Shop BuyConsumable 0", "send Shop BuyConsumable 1", "send Shop RestorePurchases");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: '15000_coins'", Log);
		Assert.Contains("OnPurchaseFailed: FAIL. Product: '33000_coins'", Log);
		Assert.Contains("Not supported on this platform", Log);
		Assert.Equal(0, Money);
		Purchaser shop = Get<Purchaser>("Shop");
		string[] ids = { "nonconsumable", "subscription", "other", "15000_coins", "33000_coins" };
		// Running totals: the first three ids add nothing, 15000_coins adds 15000 and 33000_coins
		// adds 33000 more, giving 48000; 'other' is logged as unrecognized.
		int[] money = { 0, 0, 0, 15000, 48000 };
		for (int i = 0; i < ids.Length; i++) {
			shop.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(ids[i], ids[i]))));
			Assert.Equal(money[i], Money);
		}
		Assert.Contains("Unrecognized product: 'other'", Log);
		// After the completed purchases, a race lost at 61 s shows no ad, unlike the ad at mission
		// end in RaceTests.
		Application.LoadLevel("race");
		Run("wait 61");
		Assert.Equal("YOU LOSE", Text("Message"));
		Assert.DoesNotContain("Ad shown", Log);
	}
}
