/*
 * Keeps four visible wheel meshes in step with their WheelColliders, spawns skid smoke where a
 * wheel slides, and pays cash for front-left slides. For each wheel, Update casts a ray down from
 * the collider centre to place the mesh. It then builds the mesh rotation from the steer angle
 * plus an accumulated spin, and reads the ground hit for sideways slip. Start must run first so
 * cashText is found and the per-run counter is zeroed.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WheelAlignment2 : MonoBehaviour
{
	public Transform Mesh_FL;
	public Transform Mesh_FR;
	public Transform Mesh_RL;
	public Transform Mesh_RR;
	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public WheelCollider Wheel_RL;
	public WheelCollider Wheel_RR;
	public GameObject SkidSmoke;
	/// <summary>
	/// Accumulated rolling angle of each wheel in degrees, used as the X Euler angle and never
	/// wrapped.
	/// </summary>
	private float RotationValueFL;
	private float RotationValueFR;
	private float RotationValueRL;
	private float RotationValueRR;
	public Text cashText;
	public Car_Cameras_Switch Controllng_Cam;
	public CarControl car;
	public float CurrentSlowMo;
	public float SlowMoTimeLimit = 2f;
	
	public virtual void Start ()
	{
		// Needs an object tagged CashText with a Text component; CurrentCashText counts only this
		// run, while CashText keeps the running total.
		cashText = (Text) GameObject.FindGameObjectWithTag ("CashText").GetComponent (typeof(Text));
		PlayerPrefs.SetInt ("CurrentCashText",0);
		
		
	}
	
	
	public virtual void Update ()
	{
		
		RaycastHit hit;
		
		
		
		
		
		Vector3 FL = Wheel_FL.transform.TransformPoint (Wheel_FL.center);
		Vector3 FR = Wheel_FR.transform.TransformPoint (Wheel_FR.center);
		Vector3 RL = Wheel_RL.transform.TransformPoint (Wheel_RL.center);
		Vector3 RR = Wheel_RR.transform.TransformPoint (Wheel_RR.center);
		
		// The ray spans suspension travel plus radius; on a hit the mesh centre sits one radius
		// above the contact, otherwise it hangs at full suspension extension below the centre.
		if (Physics.Raycast (FL, -Wheel_FL.transform.up, out hit, Wheel_FL.suspensionDistance + Wheel_FL.radius))
			Mesh_FL.transform.position = hit.point + Wheel_FL.transform.up * Wheel_FL.radius; else
			Mesh_FL.transform.position = FL - (Wheel_FL.transform.up) * Wheel_FL.suspensionDistance;
		
		Mesh_FL.transform.rotation = Wheel_FL.transform.rotation * Quaternion.Euler (RotationValueFL, Wheel_FL.steerAngle, 0);
		// rpm × 360 degrees ÷ 60 seconds gives 6 degrees per second per rpm; at 100 rpm and a 0.02
		// s frame the wheel turns 12 degrees.
		RotationValueFL += Wheel_FL.rpm * 6 * Time.deltaTime;
		
		
		
		
		WheelHit wheel1;
		
		Wheel_FL.GetGroundHit (out wheel1);
		
		// Sideways slip above 5 in either direction counts as a skid, and one smoke object is
		// spawned per frame for each skidding wheel.
		if (Mathf.Abs (wheel1.sidewaysSlip) > 5) {
			
			
			
			if (SkidSmoke) {
				Instantiate (SkidSmoke, wheel1.point, Quaternion.identity);
				
				// Only the front-left wheel earns cash, and only at normal time scale; it pays 5
				// per frame, so a one-second slide at 60 frames per second adds 300.
				if (Time.timeScale == 1) {
					PlayerPrefs.SetInt ("CashText", (PlayerPrefs.GetInt ("CashText") + 5));
					PlayerPrefs.SetInt ("CurrentCashText", (PlayerPrefs.GetInt ("CurrentCashText") + 5));
					
					cashText.text = string.Empty + PlayerPrefs.GetInt ("CurrentCashText") + " ";
					
					
				}
				
			}
			
		}
		
		
		
		
		
		// The same placement, spin and skid steps repeat for the other three wheels, without cash.
		if (Physics.Raycast (FR, -Wheel_FR.transform.up, out hit, Wheel_FR.suspensionDistance + Wheel_FR.radius))
			Mesh_FR.transform.position = hit.point + Wheel_FR.transform.up * Wheel_FR.radius; else
			Mesh_FR.transform.position = FR - (Wheel_FR.transform.up) * Wheel_FR.suspensionDistance;
		
		Mesh_FR.transform.rotation = Wheel_FR.transform.rotation * Quaternion.Euler (RotationValueFR, Wheel_FR.steerAngle, 0);
		RotationValueFR += Wheel_FR.rpm * 6 * Time.deltaTime;
		
		
		
		
		
		WheelHit wheel2;
		
		Wheel_FR.GetGroundHit (out wheel2);
		
		if (Mathf.Abs (wheel2.sidewaysSlip) > 5) {
			
			
			if (SkidSmoke) {
				Instantiate (SkidSmoke, wheel2.point, Quaternion.identity);
				
				
			}
			
		} else {
			// Called on every frame in which the front-right wheel is not skidding.
			ReturnView ();
		}
		
		if (Physics.Raycast (RL, -Wheel_RL.transform.up, out hit, Wheel_RL.suspensionDistance + Wheel_RL.radius))
			Mesh_RL.transform.position = hit.point + Wheel_RL.transform.up * Wheel_RL.radius; else
			Mesh_RL.transform.position = RL - (Wheel_RL.transform.up) * Wheel_RL.suspensionDistance;
		
		Mesh_RL.transform.rotation = Wheel_RL.transform.rotation * Quaternion.Euler (RotationValueRL, Wheel_RL.steerAngle, 0);
		RotationValueRL += Wheel_RL.rpm * 6 * Time.deltaTime;
		
		
		
		
		WheelHit wheel3;
		
		Wheel_RL.GetGroundHit (out wheel3);
		
		if (Mathf.Abs (wheel3.sidewaysSlip) > 5) {
			
			
			
			if (SkidSmoke) {
				Instantiate (SkidSmoke, wheel3.point, Quaternion.identity);
				
				
			}
			
		}
		
		if (Physics.Raycast (RR, -Wheel_RR.transform.up, out hit, Wheel_RR.suspensionDistance + Wheel_RR.radius))
			Mesh_RR.transform.position = hit.point + Wheel_RR.transform.up * Wheel_RR.radius; else
			Mesh_RR.transform.position = RR - (Wheel_RR.transform.up) * Wheel_RR.suspensionDistance;
		
		Mesh_RR.transform.rotation = Wheel_RR.transform.rotation * Quaternion.Euler (RotationValueRR, Wheel_RR.steerAngle, 0);
		RotationValueRR += Wheel_RR.rpm * 6 * Time.deltaTime;
		
		
		
		
		WheelHit wheel4;
		
		Wheel_RR.GetGroundHit (out wheel4);
		
		if (Mathf.Abs (wheel4.sidewaysSlip) > 5) {
			
			
			
			if (SkidSmoke) {
				Instantiate (SkidSmoke, wheel4.point, Quaternion.identity);
				
			}
			
		}
		
		
		
		
		
	}
	
	
	
	
	public virtual void CamViewChange ()
	{
		
		
		if (car.Speed >= 180) {
			
		}
		
	}
	
	public virtual void ReturnView ()
	{
		
	}
}
