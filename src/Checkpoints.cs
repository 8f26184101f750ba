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
		ShowCheckpoint(checkpoints[0]);
		main.GetComponent<GameController>().SetLookAtPoint(checkpoints[0]);
	}
	
	void CheckpointTriggered(){
		NextCheckpoint();
	}
	
	/// <summary>
	/// Sent by a Checkpoint2 gate, which does not hide itself, so the shown gate is hidden here.
	/// </summary>
	void CheckpointCollected(){
		checkpoints[countFindedCheckpoints].gameObject.SetActive(false);
		NextCheckpoint();
	}
	
	/// <summary>
	/// A gate with a SignDirection is turned to it as it shows.
	/// </summary>
	void ShowCheckpoint(Transform cp){
		cp.gameObject.SetActive(true);
		Checkpoint2 gate = cp.GetComponent<Checkpoint2>();
		SignDirection sign = cp.GetComponent<SignDirection>();
		if(gate && sign)
			gate.SetSignDirection(sign.direction);
	}
	
	void NextCheckpoint(){
		// Index zero is found before any trigger, so the count after a trigger is also the next
		// index; past the last entry it reports the finish.
		if(++countFindedCheckpoints < checkpoints.Length){
			ShowCheckpoint(checkpoints[countFindedCheckpoints]);
			main.SendMessage("CheckpointTriggered", countFindedCheckpoints.ToString());
			main.GetComponent<GameController>().SetLookAtPoint(checkpoints[countFindedCheckpoints]);
		}else{
			main.SendMessage("FinishLineTriggered", countFindedCheckpoints.ToString() );
		}	
	}
}
