/*
 * Runs a countdown on the attached Text each time the object is enabled. Each second it shows the
 * next label, resets scale and colour, then uses DOTween to grow the text to scale 3 and fade it
 * over one second. After the last label it calls StartRace on the GameController2 of the
 * MAIN-tagged object, and a second later it clears the text.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
    private Transform m_Transform;
	private Text txt;

    private Color m_Color;
    private Vector3 m_Scale;
	
	void Awake(){
        m_Transform = GetComponent<Transform>();
		txt = GetComponent<Text>();
		m_Color = txt.color;
		m_Scale = m_Transform.localScale;
	}

    void OnEnable(){		
		StartCoroutine("CountdownCoroutine");
	}
	
	IEnumerator CountdownCoroutine(){
		for(int i = 0; i < Constants.countdownValue.Length; i++){
			yield return new WaitForSeconds(1.0f);
			txt.text = Constants.countdownValue[i];
			// The previous tween left the text scaled up and transparent, so the values saved in
			// Awake are restored first. With four labels, StartRace runs about four seconds after
			// enable.
			m_Transform.localScale = m_Scale;
			txt.color = m_Color;
			m_Transform.DOScale(new Vector3(3.0f, 3.0f, 1.0f), 1.0f);
			txt.DOFade(0.0f, 1.0f);
		}
		
		GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController2>().StartRace();
		
		yield return new WaitForSeconds(1.0f);
		
		txt.text = string.Empty;
	}
}
