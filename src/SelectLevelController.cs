/*
 * Moves a chosen level button to the local origin and hides the other buttons tagged LevelButton.
 * When the button arrives, it shows the loading label and loads that button's level.
 */
using UnityEngine;

public class SelectLevelController : MonoBehaviour {

	public float speed = 100;
	private Vector3 start;
	private Vector3 end = Vector3.zero;
	private bool isMoving;
	private float startTime;
	private float journeyLength;
	private GameObject pressedButton;
	private GameObject[] buttons;

	public GameObject loadingLbl;
	public GameObject selectLevelLbl;

	// Use this for initialization
	void Start () {
		 buttons = GameObject.FindGameObjectsWithTag("LevelButton");
	}
	
	// Update is called once per frame
	void Update () {
		if (isMoving) {
			// The button moves at speed units per second, so one that starts 200 units away
			// arrives after 2 s with speed 100. Lerp clamps the fraction to 1, so the exact
			// equality check below is eventually met.
			float distCovered = (Time.time - startTime) * speed;
			float fractionOfJourney = distCovered / journeyLength;
			pressedButton.transform.localPosition = Vector3.Lerp(start, end, fractionOfJourney);
			if (pressedButton.transform.localPosition == end) {
				isMoving = false;
				loadingLbl.SetActive(true);
				selectLevelLbl.SetActive(false);
				Application.LoadLevel(pressedButton.GetComponent<Level>().levelName);
			}
		}
	}

	private void OnBtnLevelPressed(GameObject _pressedButton) {

		pressedButton = _pressedButton;

		foreach(GameObject go in buttons){
			if (pressedButton != go) {
				go.SetActive(false);
			}
		}

		start = pressedButton.transform.localPosition;

		startTime = Time.time;
		journeyLength = Vector3.Distance(start, end);

		isMoving = true;
	}
}
