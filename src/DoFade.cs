/*
 * On each enable it fades the Image's alpha to 1 over one second, back to 0 over the next second,
 * then deactivates the object so the next activation plays it again.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DoFade : MonoBehaviour
{
	private Image img;
	
	private Transform m_Transform;

	void Awake(){
		img = GetComponent<Image>();
		m_Transform = transform;
	}
	void OnEnable(){
		StartCoroutine("Fader");
	}
	
	IEnumerator Fader(){
		img.DOFade(1.0f, 1.0f);
		yield return new WaitForSeconds(1.0f);
		img.DOFade(0.0f, 1.0f);
		yield return new WaitForSeconds(1.0f);
		gameObject.SetActive(false);
	}
}
