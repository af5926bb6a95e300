using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnterExit : MonoBehaviour
{
	public GameObject vehicleCam;
	public Transform vehicleCameraTarget;
	public GameObject vehicle;
	GameObject Player;
	public Transform GetOutPosition;
	public string VehicleControllScript = "ScriptName";
	private bool opened;
	private float waitTime = 1;
	bool justEntered;
	GameObject mainCamera;

	public void Start()
	{
		Player = GameObject.FindWithTag("Player");
		mainCamera = GameObject.FindWithTag("MainCamera");
	}
	//If the player is inside and presses the Exit key, then exit the vehicle
	public void Update()
	{
		if (Input.GetKeyDown("e") && opened && !justEntered)
		{
			GetOut();
			opened = false;
			justEntered = false;
		}
	}
	//Action function
	public IEnumerator Action()
	{
		// Action is a coroutine and does nothing unless started with StartCoroutine.
		if (!opened && !justEntered)
		{
			GetIn();
			opened = true;
			justEntered = true;
			// justEntered stays true for waitTime seconds, so Update ignores the exit key just after
			// entering; without this wait the same press could exit at once.
			yield return new WaitForSeconds(waitTime);
			justEntered = false;
		}
	}
	//When getting in the Use Standard Assets\CameraResp\VehicleCamera.cs
	public void GetIn()
	{
		// Throws if vehicleCam has no VehicleCamera component, since the null result is
		// dereferenced.
		VehicleCamera cameraScript = vehicleCam.transform.GetComponent("VehicleCamera") as VehicleCamera;
		cameraScript.target = vehicleCameraTarget;
	}
	//When exiting
	public void GetOut()
	{
		Transform player = Player.transform;
		player.position = GetOutPosition.position;
		VehicleCamera cameraScript = vehicleCam.transform.GetComponent("VehicleCamera") as VehicleCamera;
		cameraScript.target = player;
	}

	public void Main()
	{}
}
