/*
 * Main stores the GameObject tagged bodycolor in car, or null if none exists.
 */
using UnityEngine;

[System.Serializable]
public class sc2 : MonoBehaviour
{
	public GameObject car;
	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public void Main ()
	{
		car = GameObject.FindGameObjectWithTag ("bodycolor");
	}
}
