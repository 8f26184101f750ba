using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeColor : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
        Image image = GetComponent<Image>();
        // Swings between the image colour and black every 2.5 seconds, with no end.
        image.DOColor(Color.black, 2.5f).SetLoops(-1, LoopType.Yoyo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
