/*
 * Switches the in-game UI panels for pause, briefing and game over. It also shows timed messages,
 * counters and money, and tracks which control layout is active. Awake caches the Text and Toggle
 * components that the other methods use. SetControlType, SetTC, SetABS, SetESP and DisableWheel
 * are private and never called here, so they can only be reached by name, as SendMessage does;
 * GameController has a private SetControlType(int) with the same signature.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GUIController : MonoBehaviour
{
	public GameObject controlGUICommon;
	public GameObject controlGUI1;
	public GameObject controlGUI2;
	public GameObject controlGUI3;
	
	public GameObject selectControl;
	
	public GameObject pauseGUI;
	public GameObject gameOverGUI;
	public GameObject messagesGUI;
	public GameObject hudGUI;
	
	public GameObject cpCounter;
	public GameObject timer;
	public GameObject money;
	
	public GameObject hudFreeRide;
	public GameObject hudRace;
	
	public GameObject briefing;
	
	public GameObject messages;
	
	public GameObject restartBtn;

	public GameObject floatingMessages;
	
	public GameObject expandingMessages;
	
	public GameObject toggleConfigGO;
	
	private Text messagesTxt;
	
	private Text cpCounterTxt;
	
	private Text moneyTxt;
	
	private Text timerTxt;

	private Toggle toggleConfig;

    public GameObject toggleAbsGO;
	public GameObject toggleTcGO;
	public GameObject toggleEspGO;	
		
	private Toggle toggleAbs;
	private Toggle toggleTc;
	private Toggle toggleEsp;
	
	/// <summary>
	/// This stays null until SetControlType picks a layout, and Pause shows selectControl in its
	/// place while it is null.
	/// </summary>
	private GameObject controlGUICurrent;
		
	void Awake()
	{
		messagesTxt = messages.GetComponent<Text>();
		cpCounterTxt = cpCounter.GetComponent<Text>();
		moneyTxt = money.GetComponent<Text>();
		timerTxt = timer.GetComponent<Text>();

		toggleConfig = toggleConfigGO.GetComponent<Toggle>();
		toggleAbs = toggleAbsGO.GetComponent<Toggle>();
		toggleTc = toggleTcGO.GetComponent<Toggle>();
		toggleEsp = toggleEspGO.GetComponent<Toggle>();
	}
	
	void Start(){
		// Matches the aid toggles to the config toggle's starting state; this relies on Awake
		// having cached toggleConfig.
		OnToggleConfig();
    }
	
//------------------------------------------------------------------------------------	
	
	public void Pause(bool pause){
		// Pausing hides the controls, HUD and messages and shows pauseGUI; unpausing does the
		// reverse.
		controlGUICommon.SetActive(!pause);		
		if(controlGUICurrent)
		{
			controlGUICurrent.SetActive(!pause);
		}else
		{
			selectControl.SetActive(!pause);
		}

		pauseGUI.SetActive(pause);
		hudGUI.SetActive(!pause);

		messagesGUI.SetActive(!pause);
	}
	
	public void WinMessage(){
		StartCoroutine("WinMessageCoroutine");
	}
	
	IEnumerator WinMessageCoroutine(){
		messagesTxt.text = Strings.playerWin;
		messages.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		gameOverGUI.SetActive(true);
		
		// After a win the restart button is hidden, while LoseMessageCoroutine shows it.
		restartBtn.SetActive(false);
	}
	
	public void LoseMessage(){
		StartCoroutine("LoseMessageCoroutine");
	}
	
	public void GameOver(){
		LoseMessage();
		// The panel appears at once here, and the lose coroutine shows it again, with the restart
		// button, two seconds later.
		gameOverGUI.SetActive(true);
	}
	
	IEnumerator LoseMessageCoroutine(){
		messagesTxt.text = Strings.playerLose;
		messages.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		gameOverGUI.SetActive(true);
		restartBtn.SetActive(true);
	}
	
	public void PlayerReward(string message){
		messagesTxt.text = message;
		// Each call starts its own coroutine, so the hide from an earlier call can also hide a
		// later message.
		StartCoroutine("ShowAndHide");
	}
	
	IEnumerator ShowAndHide(){
		messages.SetActive(true);
		yield return new WaitForSeconds(2.5f);
		messages.SetActive(false);
	}
	
	public void ShowFloatingMessage(string msg){
		GameObject tmpGO = (GameObject)Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
		// worldPositionStays is false, so the prefab's local values are kept under the messages
		// panel. The message script then moves it to the centre.
		tmpGO.transform.SetParent(messagesGUI.transform, false);
		tmpGO.GetComponent<Text>().text = msg;
	}
	
	public void ShowExpandingMessage(string msg){
		GameObject tmpGO = (GameObject)Instantiate(expandingMessages, Vector3.zero, Quaternion.identity);
		tmpGO.transform.SetParent(messagesGUI.transform, false);
		tmpGO.GetComponent<Text>().text = msg;
	}
	
	public void ShowCPCounter(string message){
		cpCounterTxt.text = message;
	}
	
	public void ShowTimer(string message){
		timerTxt.text = message;
	}
	
	public void ShowMoney(string message){
		moneyTxt.text = message;
	}
	
	public void ShowMoney(string message, Color clr)
	{
		moneyTxt.text = message;
		// The string overload of StartCoroutine hands clr to ChangeColor as its single argument.
		StartCoroutine("ChangeColor", clr);
	}
	
	IEnumerator ChangeColor(Color clr)
	{
		// The colour saved is whatever the text has at the moment of the call, and it is put back
		// after one second.
		Color tmpColor = moneyTxt.color;
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1.0f);
		moneyTxt.color = tmpColor;
	}
	
	public void OnToggleConfig()
	{
		// All three driving-aid toggles are shown or hidden together, following toggleConfig.
		if(toggleConfig.isOn){
			toggleAbsGO.SetActive(true);
			toggleTcGO.SetActive(true);
			toggleEspGO.SetActive(true);
		}
		else
		{
			toggleAbsGO.SetActive(false);
			toggleTcGO.SetActive(false);
			toggleEspGO.SetActive(false);
		}
	}
	
	private void SetTC(bool set)
	{
		toggleTc.isOn = set;
	}
	
	private void SetABS(bool set)
	{
		toggleAbs.isOn = set;
	}
	
	private void SetESP(bool set)
	{
		toggleEsp.isOn = set;
	}
	
	private void SetControlType(int type)
	{
		// Values 0, 1 and 2 activate layouts 1 to 3 and hide the selector. -1 shows the selector
		// and leaves the current layout as it is, and any other value does nothing.
		switch(type)
		{
		case 0:
			controlGUICurrent = controlGUI1;
			controlGUICurrent.SetActive(true);
			selectControl.SetActive(false);
			break;
		case 1:
			controlGUICurrent = controlGUI2;
			controlGUICurrent.SetActive(true);
			selectControl.SetActive(false);
			break;
		case 2:
			controlGUICurrent = controlGUI3;
			controlGUICurrent.SetActive(true);
			selectControl.SetActive(false);
			break;
		case -1:
			selectControl.SetActive(true);
			break;
		}
	}
	
	private void DisableWheel()
	{
		controlGUI3.SetActive(false);
	}
	
	public void ShowBrief(bool show)
	{
		briefing.SetActive(show);

		controlGUICommon.SetActive(!show);		
		// This expects a layout to have been chosen already, since controlGUICurrent is used
		// without a null check.
		controlGUICurrent.SetActive(!show);
		
		hudGUI.SetActive(!show);
		
		messagesGUI.SetActive(!show);
	}
	
	public void SetBriefPic(Sprite pic)
	{
		// The sprite goes to the Image on the child of briefing named "Image".
		briefing.transform.Find("Image").GetComponent<Image>().sprite = pic;
	}
}
