using System;
using UnityEngine;

public class ReadJar : MonoBehaviour, IDisposable
{

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Holds no work; Unity does not call Dispose on components.
	/// </summary>
	public void Dispose()
	{

	}
}
