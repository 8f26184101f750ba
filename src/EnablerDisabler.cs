/*
 * When a Player-tagged collider enters, it deactivates each listed object that is still active.
 * Nothing here turns them back on.
 */
using UnityEngine;

public class EnablerDisabler : MonoBehaviour {
	public GameObject[] disableGO;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == Constants.PLAYER_TAG && disableGO.Length > 0)
		{
			foreach(GameObject go in disableGO){
				if(go.activeSelf){
					go.SetActive(false);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
