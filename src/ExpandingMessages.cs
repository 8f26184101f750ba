/*
 * Centres a Text in its parent, grows its scale on every axis by speed per second and fades it
 * using the color field. It destroys itself after lifeTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ExpandingMessages : MonoBehaviour {
	private RectTransform myRectTransform;
	private Text myText;
	public Color color;
	
	public float speed = 100.0f;
	public float lifeTime = 2.0f;
	
	private float alpha = 1.0f;
	
	IEnumerator Start(){
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();
		
		myRectTransform.localPosition = Vector3.zero;
		
		yield return new WaitForSeconds(lifeTime);
		
		Destroy(gameObject);
	}
	
	void Update(){
		// With the default speed of 100, a scale of 1 reaches about 201 after two seconds.
		myRectTransform.localScale = new Vector3(myRectTransform.localScale.x+Time.deltaTime*speed, myRectTransform.localScale.y+Time.deltaTime*speed, myRectTransform.localScale.z+Time.deltaTime*speed);
		// Alpha falls by 0.5 per second, so the text is fully faded at 2 s, which matches the
		// default lifeTime.
		alpha -= Time.deltaTime *0.5f;
		myText.color = new Color(color.r, color.g, color.b, alpha);
	}
}
