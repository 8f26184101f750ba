using UnityEngine;

/// <summary>
/// In the loading scene: loads the scene that GameController saved in the scene-to-load pref.
/// </summary>
public class LevelLoader : MonoBehaviour
{
	void Start(){
		Application.LoadLevel(PlayerPrefs.GetString(Constants.SCENE_TO_LOAD_PREF));
	}
}
