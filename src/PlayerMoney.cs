using UnityEngine;

/// <summary>
/// Keeps the player's money in the money pref and shows the sum through the GUIController on this
/// object, where there is one.
/// </summary>
public class PlayerMoney : MonoBehaviour
{
	void Start(){
		ShowMoney(false);
	}
	
	public void AddMoney(int money, bool flash){
		PlayerPrefs.SetInt(Constants.MONEY_PREF, PlayerPrefs.GetInt(Constants.MONEY_PREF) + money);
		ShowMoney(flash);
	}
	
	void ShowMoney(bool flash){
		GUIController guiCtrl = GetComponent<GUIController>();
		if(!guiCtrl)
			return;
		string sum = PlayerPrefs.GetInt(Constants.MONEY_PREF).ToString();
		if(flash)
			guiCtrl.ShowMoney(sum, Color.green);
		else
			guiCtrl.ShowMoney(sum);
	}
}
