/*
 * Slides a reward banner in from the left when it is enabled and shows the amount set by
 * SetRewardValue. Three seconds later it slides the banner out to the right and adds the amount to
 * the main controller's money. It then puts the banner back in place and deactivates it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Reward : MonoBehaviour
{
    private Transform m_Transform;
    private UnityEngine.UI.Text rewardTxt;
    private float posX;
    private int rewardInt;

    void Awake(){
        m_Transform = transform;
        if (!rewardTxt)
            rewardTxt = transform.GetComponentInChildren<UnityEngine.UI.Text>();
    }

    void OnEnable(){
        if (!rewardTxt)
            rewardTxt = transform.GetComponentInChildren<UnityEngine.UI.Text>();

        // The position saved here is the slide-in target, and Hide restores it before
        // deactivating, so the next OnEnable starts from the same spot.
        posX = m_Transform.position.x;
        m_Transform.localPosition = new Vector3(-1000, 0, 0);
        m_Transform.DOMoveX(posX, 1, true);
        StartCoroutine("Hide");
    }

    IEnumerator Hide(){
        yield return new WaitForSeconds(3f);
        m_Transform.DOMoveX(1000, 1, true);
        GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController2>().money.AddMoney(rewardInt, false);
        yield return new WaitForSeconds(1);
        m_Transform.DOMoveX(posX, 0, true);
        enabled = false;
        gameObject.SetActive(false);
    }

    public void SetRewardValue(int value){
        rewardInt = value;
        rewardTxt.text = rewardInt.ToString();
    }
}
