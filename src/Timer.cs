/*
 * Counts down each frame on a UI Text, shown as 05.50 for 5.5 seconds, and tells GameController2
 * once when it reaches zero.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour
{

    public float timeLeft;
    private UnityEngine.UI.Text timerTxt;

    void Awake(){
        timerTxt = GetComponent<UnityEngine.UI.Text>();
    }

    public void SetTime(float time){
        timeLeft = time;
        timerTxt.text = timeLeft.ToString("00.00");
    }

    public void AddTime(float time){
        timeLeft += time;
    }

    public void HideTimer(){
        StartCoroutine("HideTimerCoroutine");
    }

    IEnumerator HideTimerCoroutine(){
        // Update rewrites the text every frame while enabled, so the clear only lasts once the
        // timer has stopped.
        yield return new WaitForSeconds(2.1f);
        timerTxt.text = string.Empty;
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            timeLeft = 0;
            timerTxt.text = timeLeft.ToString("00.00");
            GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController2>().TimeIsOut();
            // Disabling the component stops Update, so TimeIsOut is called only once. SetTime does
            // not re-enable it.
            enabled = false;
        }

        timerTxt.text = timeLeft.ToString("00.00");
    }
}
