/*
 * Unlocked flag for garage rims and bumpers, which stay false here.
 */
using UnityEngine;

public class CommonPart : MonoBehaviour
{
	public bool unlocked;
}
