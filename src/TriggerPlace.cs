/*
 * Marks itself as triggered while the player's car mesh is inside, and notifies its parent, such
 * as a StopPlace, through SendMessage on each entry and exit.
 */
using UnityEngine;

public class TriggerPlace : MonoBehaviour
{
    public bool triggered;

    public void Reset()
    {
        triggered = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetType() == typeof(MeshCollider) && other.transform.root.tag == Constants.PLAYER_TAG)
        {
            triggered = true;
            // Triggered is sent without DontRequireReceiver, so the parent must handle it.
            // ColliderGO is optional.
            transform.parent.SendMessage("Triggered", true);
            transform.parent.SendMessage("ColliderGO", gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetType() == typeof(MeshCollider) && other.transform.root.tag == Constants.PLAYER_TAG)
        {
            triggered = false;
            transform.parent.SendMessage("Triggered", false);
        }
    }
}
