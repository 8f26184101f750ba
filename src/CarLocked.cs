/*
 * Holds only a car index; the garage car's stays 0.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour
{
	public int carIndex;
}
