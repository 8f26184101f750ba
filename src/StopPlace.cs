/*
 * Groups trigger places and reports to its parent whether the player occupies all of them.
 * Enabling it clears them all.
 */
using UnityEngine;

public class StopPlace : MonoBehaviour {
    public BoxCollider[] boxCollider;

    void OnEnable()
    {
        Reset();
    }

    void Reset()
    {
        foreach (BoxCollider bxCol in boxCollider)
            bxCol.GetComponent<TriggerPlace>().Reset();
    }

    void Triggered(bool _triggered)
    {
        // The passed flag is not used: each call recounts every place, and StopCar is sent only
        // when all of them are triggered.
        int sum = 0;
        foreach(BoxCollider bxCol in boxCollider)
        {
            if (bxCol.GetComponent<TriggerPlace>().triggered)
                sum++;
        }
        if (sum == boxCollider.Length)
            transform.parent.SendMessage("StopCar");
        else
            transform.parent.SendMessage("Untriggered", SendMessageOptions.DontRequireReceiver);
    }
}
