/*
 * Rotates the object from touch drags inside a central vertical strip of the screen, accumulating
 * yaw and pitch and rebuilding the local rotation from the pose captured in Start. Drags are
 * ignored while GameManager reports pause or game over, or while move2.touchcam is false.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	public enum RotationAxes {
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	
	
	private float rotationX = 0F;
	private float rotationY = 0F;
	private Quaternion originalRotation;
	
	
	/// <summary>
	/// The strip spans 20% to 75% of the screen width at full height, in the bottom-left origin of
	/// touch positions, and is sized once, when the component is created.
	/// </summary>
	private Rect rectRotate = new Rect(Screen.width*0.2f,0,Screen.width*0.55f,Screen.height);
	
	
	void Update ()
	{
		if(!GameManager.isPause && move2.touchcam && !GameManager.isGameOver)
		
		for(int i=0;i<Input.touchCount;i++) {
			// Every touch inside the strip adds its own delta, so two fingers there turn the view
			// twice as fast.
			if(rectRotate.Contains(Input.GetTouch(i).position)){
				if(Input.touchCount>0)
				{
					if (axes == RotationAxes.MouseXAndY)
					{
						rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
						rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
			
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
			
						Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
			
						// Angles are totals applied on top of originalRotation, so the clamp
						// limits the turn from the starting pose: with limits of −60 and 60, pitch
						// stops 60° either side.
						transform.localRotation = originalRotation * xQuaternion * yQuaternion;
					}
					else if (axes == RotationAxes.MouseX)
					{
						rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
			
						Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						transform.localRotation = originalRotation * xQuaternion;
					}
					else
					{
						rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
			
						Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
						transform.localRotation = originalRotation * yQuaternion;
					}
				}			
			}
		}
		
	}
	
	
	void Start ()
	{	
		if (rigidbody)
			rigidbody.freezeRotation = true;
			originalRotation = transform.localRotation;
		
	}
	/// <summary>
	/// Wraps by a single turn before clamping: 370 becomes 10, and −400 becomes −40.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
