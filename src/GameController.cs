/*
 * Runs one play session. Awake keeps the car chosen in PlayerPrefs at startPoint, destroys the
 * other cars and, outside free ride, activates the saved level through CpController. Checkpoint
 * and finish messages count only after StartTimer and before game over: checkpoints pay a growing
 * reward and add time, and the finish saves the next level and starts the win sequence. TimeIsOut
 * starts the loss sequence. The class also handles pause, restart, menu and moving the car back to
 * its last reset point.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class GameController : MonoBehaviour
{
	public bool isFreeRide;
	
	public Transform startPoint;

	public float timeToWin;
	
	public int rewardForCheckpoint;

	public int rewardForWin;
	
	public GameObject[] cars;
	
	private GUIController guiCtrl;
	
	private bool isGameOver = false;
	private bool isPause = false;
	
	[HideInInspector]
	public bool timerStarted = false;	
	
	private Timer timer;
	
	public PlayerMoney money;

	private GameObject curCar;
	
	private Transform resetPoint;
	
	private Transform lookAtPoint;
	
	public int levelsCount;
	
	private int curLevel = 0;
	
	public CpController cpController;

	private string loadingScene = Constants.LOAD_SCENE;
	private string menuScene = Constants.MENU_SCENE;
	
	void Awake(){
		LoadCar();
		guiCtrl = GetComponent<GUIController>();
		
		timer = GetComponent<Timer>();
		money = GetComponent<PlayerMoney>();
		
		if(!isFreeRide)
			SetLevel();
	}
	
	void Start(){
		timer.SetTime(timeToWin);
		DisplayCpCounter("0");
	}
	
	void Update(){		
		if(Input.GetKeyDown(KeyCode.Escape) && !isGameOver){
			SetPause();
		}
	}
	

	void LoadCar(){
		// GetInt returns 0 when the key is missing, so the first car is the default.
		int carIndex = PlayerPrefs.GetInt(Constants.SELECTED_CAR_PREF);
		curCar = cars[carIndex];
		foreach(GameObject car in cars){
			if(car != curCar)
				Destroy(car);
			else {
				curCar.SetActive(true);
				
				curCar.transform.position = startPoint.position;
				curCar.transform.rotation = startPoint.rotation;
			}
		}
		
		SetResetPoint(startPoint);
		// SetCar goes to every component on this object that defines it.
		SendMessage("SetCar", curCar);
	}
	
	void SetLevel()
	{
		if(PlayerPrefs.HasKey("CurrentLevel"))
			curLevel = PlayerPrefs.GetInt("CurrentLevel");
		
		cpController.SetLevel(curLevel);		
	}
	
	void SaveLevel()
	{
		// Moves to the next level and wraps to the first: with levelsCount 3, level 2 becomes 0.
		curLevel++;
		if(curLevel >= levelsCount)
			curLevel = 0;

		PlayerPrefs.SetInt("CurrentLevel", curLevel);
	}
	
	public void StartTimer(){
		timerStarted = true;
		guiCtrl.ShowExpandingMessage(Strings.go);
	}
	
	public void CheckpointTriggered(string msg){
		if(timerStarted && !isGameOver)
		{
			// The reward doubles below 500, grows by 125 below 1250, then by 250 below 2500.
			// Starting at 100 it runs 200, 400, 800, 925, 1050, 1175, 1300, 1550, and later 2300,
			// 2550, then 2500 from there on. A starting value of 0 stays 0.
			if(rewardForCheckpoint < 500)
			{
				rewardForCheckpoint = rewardForCheckpoint*2;
			}
			else if(500 <= rewardForCheckpoint && rewardForCheckpoint < 1250)
			{
				rewardForCheckpoint += 125;
			}
			else if(1250 <= rewardForCheckpoint && rewardForCheckpoint < 2500)
			{
				rewardForCheckpoint += 250;
			}
			else if(rewardForCheckpoint >= 2500)
			{
				rewardForCheckpoint = 2500;
			}
			
			money.AddMoney(rewardForCheckpoint, false);

			guiCtrl.ShowFloatingMessage("+" + rewardForCheckpoint);
			
			DisplayCpCounter(msg);
			
			// Each checkpoint adds a quarter of timeToWin, for example 15 s when timeToWin is 60.
			timer.AddTime(timeToWin * 0.25f);
		}		
	}
	
	/// <summary>
	/// Ignored once the game is over, after a time out or an earlier finish.
	/// </summary>
	public void FinishLineTriggered(string msg){
		if(timerStarted && !isGameOver)
		{
			DisplayCpCounter(msg);
			isGameOver = true;

			if(!isFreeRide){
				SaveLevel();
			}

			StartCoroutine("PlayerWin");
		}
	}
	
	public void DisplayCpCounter(string msg){
		guiCtrl.ShowCPCounter(msg);
	}
	
	public void AddMoney(int _money){
		money.AddMoney(_money, false);
	}

	public void TimeIsOut(){
		if(isGameOver) return;
		isGameOver = true;
		StartCoroutine("PlayerLose");
	}
	
	IEnumerator PlayerWin(){
		guiCtrl.WinMessage();

		money.AddMoney(rewardForWin, false);
		guiCtrl.ShowFloatingMessage("+" + rewardForWin);

		// The completion flag is stored under the scene name followed by "Complete".
		PlayerPrefs.SetInt(Application.loadedLevelName+"Complete", 1);
		
		yield return new WaitForSeconds(1.0f);
		
		if(AdsManager.Instance) AdsManager.Instance.ShowAds(Location.MissionEnd);
	}
	
	IEnumerator PlayerLose(){
		guiCtrl.LoseMessage();
		
		yield return new WaitForSeconds(1.0f);
		
		if(AdsManager.Instance) AdsManager.Instance.ShowAds(Location.MissionEnd);
	}
	
	public void OnBtnRestart()
	{
		Time.timeScale = 1.0f;
		AudioListener.pause = false;

		PlayerPrefs.SetString(Constants.SCENE_TO_LOAD_PREF, Application.loadedLevelName);
		Application.LoadLevel(loadingScene);
	}
	
	public void OnBtnMenu()
	{
        Time.timeScale = 1.0f;
		AudioListener.pause = false;
		Application.LoadLevel(menuScene);
	}
	
	public void SetPause()
	{
		isPause = !isPause;
		
		AudioListener.pause = isPause;
		guiCtrl.Pause(isPause);
		// Pausing uses Constants.FREEZE_TIME as the time scale, and unpausing sets it back to 1.
		if(isPause)
			Time.timeScale = Constants.FREEZE_TIME;
		else
			Time.timeScale = 1.0f;
	}
	
	public void SetResetPoint(Transform point)
	{
		resetPoint = point;
	}
	
	public void SetLookAtPoint(Transform point)
	{
		lookAtPoint = point;
	}
	
	public void ResetCar()
	{
		curCar.transform.position = resetPoint.position;
		// The rotation is reset to identity, not to the reset point's rotation.
		curCar.transform.rotation = Quaternion.identity;
	}
	
	private void SetControlType(int type)
	{
		// Outside free ride, choosing any layout from 0 up starts the timer. Until StartTimer
		// runs, checkpoint and finish messages are ignored.
		if(type > -1 && !isFreeRide)
		{
			StartTimer();
		}
	}
	
	public void ChangeCamera(){
		SendMessage("ChangeCam");
	}
}
