/*
 * Holds Inspector data and no behaviour: a list of direction and point pairs, plus one next
 * direction and next point.
 */
using System;
using UnityEngine;

public class CheckpointNeighbour : MonoBehaviour
{
    [Serializable]
    public class CpNeighbour
    {
        [SerializeField] public Direction dir;
        [SerializeField] public Transform point;
    }

    public CpNeighbour[] cpNeighbour;

    [Space(10)] public Direction nextDir;
    public Transform nextPoint;
}
