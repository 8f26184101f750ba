/*
 * Holds a Direction value set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;


public class SignDirection : MonoBehaviour {
    public Direction direction;
}
