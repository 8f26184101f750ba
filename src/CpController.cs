/*
 * SetLevel turns on only the chosen entry of levels and turns off every direct child of this
 * object. It then keeps that level's child named "Checkpoints", and later CheckpointTriggered
 * messages are passed on to it.
 */
using UnityEngine;

public class CpController : MonoBehaviour{
	public GameObject[] levels;
	
	public int indexCurrentLevel;
	
	GameObject checkpoints;
	
	public void SetLevel(int _indexCurrentLevel){
		indexCurrentLevel = _indexCurrentLevel;
		foreach(GameObject go in levels){
			go.SetActive(false);
		}
		levels[indexCurrentLevel].SetActive(true);
		
		foreach(Transform cp in transform){
			cp.gameObject.SetActive(false);
		}
		checkpoints = levels[indexCurrentLevel].transform.FindChild("Checkpoints").gameObject;
	}
	
	void CheckpointTriggered(){
		// checkpoints stays null until SetLevel has run.
		checkpoints.SendMessage("CheckpointTriggered");
	}
}
