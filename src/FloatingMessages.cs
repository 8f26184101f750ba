/*
 * Floats a Text upward from its parent's origin at speed units per second while fading its own
 * starting colour. It destroys itself after lifeTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FloatingMessages : MonoBehaviour {
	private RectTransform myRectTransform;
	private Text myText;
	
	private Color myColor;
	
	public float speed = 100.0f;
	public float lifeTime = 2.0f;
	
	private float alpha = 1.0f;
	
	IEnumerator Start(){
		myRectTransform = GetComponent<RectTransform>();
		myRectTransform.localPosition = Vector3.zero;
		myText = GetComponent<Text>();
		myColor = myText.color;
		
		yield return new WaitForSeconds(lifeTime);
		
		Destroy(gameObject);
	}
	
	void Update(){
		Vector3 temp = myRectTransform.localPosition;
		temp.y += Time.deltaTime * speed;
		myRectTransform.localPosition = temp;
		// Alpha falls by 1 per second, so the text is invisible after 1 s, while the default
		// lifetime is 2 s.
		alpha -= Time.deltaTime;
		myColor.a = alpha;
		myText.color = myColor;
	}
}
