/*
 * Pulses this transform's scale with an endless yoyo tween, which is paused while the object is
 * disabled and restarted when it is enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DoScale : MonoBehaviour
{
	private Transform m_Transform;
		
	private Image img;
		
	
    void Start()
    {
		img = GetComponent<Image>();
		m_Transform = GetComponent<Transform>();
		// Because the tween is relative, its end value is the start plus (0.2, 0.2, 1), so scale 1
		// swings to 1.2 on x and y.
		m_Transform.DOScale(new Vector3(0.2f, 0.2f, 1.0f), 1.0f).SetRelative().SetLoops(-1, LoopType.Yoyo);
	
		if(!gameObject.activeSelf){
			m_Transform.DOPause();
		}
    }



	void OnEnable(){
		m_Transform.DORestart();
	}
	
	void OnDisable(){
		m_Transform.DOPause();
	}
}
