/*
 * Slides this object in a straight line from startMarker to endMarker, covering speed units per
 * second counted from when Start ran.
 */
using UnityEngine;

public class CameraSlow : MonoBehaviour 
{
	public Transform startMarker;
	public Transform endMarker;
	private float startTime;
	private float journeyLength;
	public Transform target;
	public float speed = 1.0f;
	public float smooth = 5.0f;

	void Start() 
	{
		startTime = Time.time;
		journeyLength = Vector3.Distance (startMarker.position, endMarker.position);
	}

	void Update()
	{
		float distCovered = (Time.time - startTime) * speed;
		// Vector3.Lerp clamps the fraction to 1, so the object stops at endMarker.
		float fracJourney = distCovered / journeyLength;
		transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
	}
}
