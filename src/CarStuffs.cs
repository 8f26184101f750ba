/*
 * Plays car sounds through the object's AudioSource, which is added if missing, and switches the
 * siren by calling OnOff on the Blinker of the police object. It also keeps a damaged flag:
 * IsDamagedCar sets it, and RepairCar clears it and broadcasts "Repair" to the object's other
 * components, but only when the flag was set.
 */
using UnityEngine;

public class CarStuffs : MonoBehaviour
{
	public GameObject taxiSign;

	public GameObject police;
	
	public GameObject hardBumpers;
	
	public AudioClip horn;
	
	public AudioClip[] policeHorn;
	
	public AudioClip doorClap;

	private AudioSource audio;

	private bool sirenaOn = false;

	private int curPoliceHorn = 0;
	
	public bool isDamagedCar = false;
	
	/// <summary>
	/// Uses the source already on the object; a source is added only when none is there.
	/// </summary>
	public void Horn(){
		audio = GetComponent<AudioSource>();
		if(!audio){
			audio = gameObject.AddComponent<AudioSource>();	
		}
		audio.clip = horn;
		audio.Play();
	}
	
	public void PoliceHorn(){
		audio = GetComponent<AudioSource>();
		if(!audio){
			audio = gameObject.AddComponent<AudioSource>();	
		}
		// The index moves on before the clip is chosen, so the first call plays element 1. With
		// three clips the order is 1, 2, 0, 1 and so on; with one clip the index wraps straight
		// back to 0.
		curPoliceHorn++;
		if(curPoliceHorn == policeHorn.Length){
			curPoliceHorn = 0;
		}
		audio.clip = policeHorn[curPoliceHorn];
		audio.Play();
	}
	
	public void Sirena(){
		police.GetComponent<Blinker>().OnOff();
	}
	
	public void DoorClap(){
		audio = GetComponent<AudioSource>();
		if(!audio){
			audio = gameObject.AddComponent<AudioSource>();	
		}
		audio.clip = doorClap;
		audio.Play();
	}

	public void IsDamagedCar(){
		isDamagedCar = true;
	}

	public void RepairCar(){
		if(isDamagedCar){
			isDamagedCar = false;
			// DontRequireReceiver lets the call pass without error when no component on this
			// object has a Repair method.
			SendMessage("Repair", SendMessageOptions.DontRequireReceiver);
		}
	}


}
