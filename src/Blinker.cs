using UnityEngine;

/// <summary>
/// While on, the lights take turns every interval; off leaves them all dark.
/// </summary>
public class Blinker : MonoBehaviour
{
	public GameObject[] lights;
	
	public float interval = 0.5f;
	
	private bool isOn = false;
	
	private int curLight = 0;
	
	private float timeToSwitch;
	
	public void OnOff(){
		isOn = !isOn;
		timeToSwitch = 0;
		foreach(GameObject light in lights)
			light.SetActive(false);
	}
	
	void Update(){
		if(!isOn)
			return;
		timeToSwitch -= Time.deltaTime;
		if(timeToSwitch <= 0){
			timeToSwitch = interval;
			curLight = (curLight + 1) % lights.Length;
			for(int i = 0; i < lights.Length; i++)
				lights[i].SetActive(i == curLight);
		}
	}
}
