/*
 * When the Player-tagged object enters, it marks itself triggered, hides itself, tells its parent
 * "CheckpointTriggered" and makes itself the GameController's reset point.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{	
	public bool isTriggered;
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == Constants.PLAYER_TAG){
			isTriggered = true;
			gameObject.SetActive(false);
			transform.parent.SendMessage("CheckpointTriggered");
			GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController>().SetResetPoint(transform);
		}		
	}
}
