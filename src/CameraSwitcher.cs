using UnityEngine;

/// <summary>
/// Receives ChangeCam from GameController: the next camera goes on, the others off, wrapping.
/// </summary>
public class CameraSwitcher : MonoBehaviour
{
	public GameObject[] cameras;
	
	private int curCamera = 0;
	
	void ChangeCam(){
		curCamera = (curCamera + 1) % cameras.Length;
		for(int i = 0; i < cameras.Length; i++)
			cameras[i].SetActive(i == curCamera);
	}
}
