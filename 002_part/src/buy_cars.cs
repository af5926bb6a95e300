/*
 * Holds a UI Text reference that is assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class buy_cars : MonoBehaviour
{
	public Text text;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public void Main ()
	{
	}
}
