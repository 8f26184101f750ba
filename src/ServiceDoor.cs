/*
 * Opens a service door when the player's car mesh enters this trigger and closes it on exit. The
 * stop place is enabled only while the game is in the Fueled state. When every trigger place is
 * covered, the stop place sends StopCar back here, which repairs the car.
 */
using UnityEngine;
using DG.Tweening;

public class ServiceDoor : MonoBehaviour
{
    public GameObject door;
    public StopPlace stopPlace;

	void Start () {
	}
	
    void OnTriggerEnter(Collider other)
    {
        // Only a MeshCollider whose root object has the player tag counts, so the car's other
        // collider types are ignored.
        if (other.GetType() == typeof(MeshCollider) && other.transform.root.tag == Constants.PLAYER_TAG)
        {
            OpenServiceDoor();
            if (GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController2>().gamestate == GameController2.Gamestates.Fueled)
            {
                stopPlace.gameObject.SetActive(true);
            }
            else
            {
                stopPlace.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetType() == typeof(MeshCollider) && other.transform.root.tag == Constants.PLAYER_TAG)
        {
            CloseServiceDoor();
            if (stopPlace.gameObject.activeSelf)
                stopPlace.SendMessage("Reset");
        }
    }

    /// <summary>
    /// Sent by the stop place when the car stands on all its trigger places: the car is repaired.
    /// </summary>
    void StopCar()
    {
        GameObject.FindGameObjectWithTag(Constants.PLAYER_TAG).GetComponent<CarStuffs>().RepairCar();
    }

    public void CloseServiceDoor()
    {
        door.transform.DOLocalMoveZ(-1.49f, 1f, false);
    }

    public void OpenServiceDoor()
    {
        door.transform.DOLocalMoveZ(0.75f, 1f, false);
    }
}
