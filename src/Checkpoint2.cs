/*
 * A gate that sends "CheckpointCollected" to its parent when a MeshCollider whose root is tagged
 * Player enters it. SetSignDirection turns the gate to face a Direction and shows either its left
 * or its right pair of signs.
 */
using UnityEngine;

public class Checkpoint2 : MonoBehaviour
{
	public GameObject signR1;
	
	public GameObject signL1;

	public GameObject signR2;

	public GameObject signL2;
	
	void OnTriggerEnter(Collider other)
	{
		// The exact type must be MeshCollider, so other kinds of collider on the player's car do
		// not count.
		if(other.GetType() == typeof(MeshCollider))
		{
			// The tag is read from the root because the collider may sit on a child of the tagged
			// object.
			GameObject otherRoot = other.transform.root.gameObject;
			if(otherRoot.tag == Constants.PLAYER_TAG)
			{
				transform.parent.SendMessage ("CheckpointCollected");
			}
		}
	}
	
	public void SetSignDirection(Direction dir){
		// Left and Right both set yaw to 0 and differ only in which sign pair is shown. Up and
		// Down set yaw to -90 and 90 and show the right pair. Pitch and roll are kept, and any
		// other value changes nothing.
		switch(dir){
		case Direction.Left:
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, 0.0f, transform.rotation.eulerAngles.z));
			signR1.SetActive(false);
			signL1.SetActive(true);
			signR2.SetActive(false);
			signL2.SetActive(true);
			break;
		case Direction.Right:
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, 0.0f, transform.rotation.eulerAngles.z));
			signR1.SetActive(true);
			signL1.SetActive(false);
			signR2.SetActive(true);
			signL2.SetActive(false);
			break;
		case Direction.Up:
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, -90.0f, transform.rotation.eulerAngles.z));
			signR1.SetActive(true);
			signL1.SetActive(false);
			signR2.SetActive(true);
			signL2.SetActive(false);
			break;
		case Direction.Down:
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, 90.0f, transform.rotation.eulerAngles.z));
			signR1.SetActive(true);
			signL1.SetActive(false);
			signR2.SetActive(true);
			signL2.SetActive(false);
			break;
		}
	}
}
