using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CustomCamera : MonoBehaviour
{
	public bool ZoomIn;
	public static bool SecondaryView=false;
	public Transform target;
	public int AngleDifference=120;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 0.5f;
	public float zoomDamping = 1.0f;
	public float normalFieldOfView = 60.0f;
	public float zoomStateFieldOfView = 50.0f;
	
	private Transform secondaryViewTarget;
	private Transform primaryViewTarget;
	private float CurrentFieldOfView;
	private float DesiredFieldOfView;
	private Vector3 temp;
	void Start()
	{
		// SecondaryView is static and outlives scene loads, so it is reset here.
		SecondaryView=false;

		// The secondary target is parented to the target at its origin so it follows the target,
		// while its own local yaw offset gives the side view.
		GameObject go=new GameObject("GO");
		
		CurrentFieldOfView = normalFieldOfView;
		DesiredFieldOfView = normalFieldOfView;
		secondaryViewTarget=go.transform;
		secondaryViewTarget.parent=target;
		secondaryViewTarget.localPosition=Vector3.zero;
		secondaryViewTarget.localRotation=Quaternion.Euler(target.forward+new Vector3(0,AngleDifference,0));
		// Kept because LateUpdate overwrites target every frame.
		primaryViewTarget=target;
	}
	
	void LateUpdate ()
	{
		//check if it should be main camera or the secondary camera
		if(!SecondaryView)
			target=primaryViewTarget;
		else
			target=secondaryViewTarget;

		if (!target)
			return;
		
		CurrentFieldOfView = camera.fieldOfView;
		
		if (ZoomIn)
		{
			DesiredFieldOfView = zoomStateFieldOfView;
		}
		else
		{
			DesiredFieldOfView = normalFieldOfView;
		}
		
		// Each frame closes a fraction of the remaining gap; with zoomDamping 1 at 60 fps that is
		// about 1.7% per frame.
		camera.fieldOfView = Mathf.Lerp(CurrentFieldOfView, DesiredFieldOfView, zoomDamping * Time.deltaTime);
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.Lerp(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		temp=transform.position;
		// Height is damped separately from yaw, so the camera lags vertical moves on its own
		// schedule.
		temp.y=currentHeight;
		transform.position=temp;
		// Always look at the target
		transform.LookAt(target);
	}

}
