/*
 * Turns the object with the mouse: X input yaws around up and Y input pitches around right. Each
 * angle is summed in degrees, clamped, and composed onto the rotation captured in Start. The axes
 * used come from flag values 1 and 2, and the default ORs them to 3, so both run.
 */
using UnityEngine;

public class FPSMouseLook : MonoBehaviour {
	
	public enum RotationAxis
	{
		MouseX = 1,
		MouseY = 2
	}
	public RotationAxis RotXY = RotationAxis.MouseX | RotationAxis.MouseY;

	/// <summary>
	/// Static, so every instance shares one sensitivity; Update scales it by deltaTime.
	/// </summary>
	public static float sensitivityX = 200f;
	public static float sensitivityY = 200f;
	
	public float minimumX = -360.0f;
	public float maximumX = 360.0f;
	
	public float minimumY = -50.0f;
	public float maximumY = 50.0f;
	

	private float rotationX = 0f;
	private float rotationY = 0f;
	
	public Quaternion originalRotation;
	
	void Start(){
		
		originalRotation = transform.localRotation;


		// The cursor is locked and hidden once, when this component starts.
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}
	
	void Update(){
	
		
		if((RotXY & RotationAxis.MouseX) == RotationAxis.MouseX){
			rotationX += Input.GetAxis("Mouse X") * sensitivityX * Time.deltaTime;
			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			
			Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
		// Each axis rebuilds the rotation from originalRotation. The Y axis keeps the X turn, so an
		// instance with both axes, the default, applies both.
		transform.localRotation = originalRotation * xQuaternion;
			
			
		}
		
		
		if((RotXY & RotationAxis.MouseY) == RotationAxis.MouseY){
			
			// Subtracted so that pushing the mouse up gives a negative angle about right, which
			// tilts the view up.
			rotationY -= Input.GetAxis("Mouse Y") * sensitivityY * Time.deltaTime;
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			
			Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.right);
			transform.localRotation = originalRotation * Quaternion.AngleAxis(rotationX, Vector3.up) * yQuaternion;
		}
		
	

	}

	
	/// <summary>
	/// Wraps once by 360 before clamping, e.g. 370 becomes 10; with the default X limits of ±360
	/// the clamp then changes nothing.
	/// </summary>
	public static float ClampAngle(float Angle, float Min, float Max){
		
			if (Angle < -360){
				Angle += 360;
		}
		if (Angle > 360){
				Angle -= 360;
			}
	
		return Mathf.Clamp(Angle, Min, Max);
	}
}
