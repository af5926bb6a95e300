/*
 * Marks its GameObject to survive scene loads once Start runs.
 */
using UnityEngine;

[System.Serializable]
public class sound_script : MonoBehaviour
{
	public void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}

	public void Update ()
	{
	}

	public void vol ()
	{
	}

	public void Main ()
	{
	}
}
