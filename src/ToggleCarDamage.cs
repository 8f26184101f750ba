/*
 * Keeps the car damage option in PlayerPrefs as 0 or 1. Awake loads it into CarDamage and the UI
 * toggle, and OnBtnOk saves CarDamage and hands it to the main controller.
 */
using UnityEngine;

public class ToggleCarDamage : MonoBehaviour
{
    public GameObject toggleCarDamage;
    public bool CarDamage { get; set; }
    private int carDamageInt;

    void Awake()
    {
        LoadSetting();
    }

    public void OnBtnOk()
    {
        SaveSetting();
        GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController2>().SetCarDamage(CarDamage);
    }

    void LoadSetting()
    {
        carDamageInt = PlayerPrefs.GetInt(Constants.CAR_DAMAGE_PREF, 0);
        // Any stored value other than 1 reads as off.
        CarDamage = carDamageInt == 1;
        toggleCarDamage.GetComponent<UnityEngine.UI.Toggle>().isOn = CarDamage;
    }

    void SaveSetting()
    {
        carDamageInt = CarDamage ? 1 : 0;
        PlayerPrefs.SetInt(Constants.CAR_DAMAGE_PREF, carDamageInt);
    }
}
