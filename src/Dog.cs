/*
 * Walks the object back and forth between point1 and point2 at speed units per second. On each
 * arrival it takes that point's rotation and turns toward the other point.
 */
using UnityEngine;

public class Dog : MonoBehaviour {
	public Transform point1;
	public Transform point2;
	
	public float speed;
	
	private Transform startPoint;
	private Transform endPoint;
	
	void Start(){
		startPoint = point1;
		transform.position = startPoint.position;
		transform.rotation = startPoint.rotation;
		endPoint = point2;
	}
	
	void Update () {
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPoint.position, step);
		
		// Exact equality works here because MoveTowards returns the target itself once it is
		// within one step.
		if(transform.position == endPoint.position)
		{
			transform.rotation = endPoint.rotation;
			if(endPoint == point2)
			{
				endPoint = point1;
			}else
			{
				endPoint = point2;
			}
		}
	}
}
