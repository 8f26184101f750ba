using System.Collections;
using DG.Tweening;
using UnityEngine;

public class DoMoveX : MonoBehaviour
{
	public Direction dir;
	public float startDelay;
	public float speed;
	
	private Transform m_Transform;
	
	private float posX;
	
	void Awake(){
		m_Transform = transform;
	}
	
	void OnEnable(){
		StartCoroutine("Moving");
	}
	
	/// <summary>
	/// Started on enable; posX stays zero unless set elsewhere.
	/// </summary>
	IEnumerator Moving(){
		yield return new WaitForSeconds(startDelay);
		m_Transform.DOMoveX(posX, speed, true);
	}
}
