using UnityEngine;

/// <summary>
/// A level button: the press goes to SelectLevelController with this button's object.
/// </summary>
public class Level : MonoBehaviour
{
	public string levelName;
	
	public void OnBtnPressed(){
		FindObjectOfType<SelectLevelController>().SendMessage("OnBtnLevelPressed", gameObject);
	}
}
