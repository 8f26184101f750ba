using UnityEngine;

/// <summary>
/// Shows one checkpoint at a time in array order; at least one entry is needed, since Start reads
/// index zero.
/// </summary>
public class Checkpoints : MonoBehaviour
{
	public Transform[] checkpoints;
	
	private GameObject main;
	
	private int countFindedCheckpoints = 0;
	
	void Start(){
		main = GameObject.FindGameObjectWithTag(Constants.MAIN_TAG);
		checkpoints[0].gameObject.SetActive(true);
		main.GetComponent<GameController>().SetLookAtPoint(checkpoints[0]);
	}
	
	void CheckpointTriggered(){
		NextCheckpoint();
	}
	
	void NextCheckpoint(){
		// Index zero is found before any trigger, so the count after a trigger is also the next
		// index; past the last entry it reports the finish.
		if(++countFindedCheckpoints < checkpoints.Length){
			checkpoints[countFindedCheckpoints].gameObject.SetActive(true);
			main.SendMessage("CheckpointTriggered", countFindedCheckpoints.ToString());
			main.GetComponent<GameController>().SetLookAtPoint(checkpoints[countFindedCheckpoints]);
		}else{
			main.SendMessage("FinishLineTriggered", countFindedCheckpoints.ToString() );
		}	
	}
}
