// Stands in for the Wappier tracking SDK (Wappier): tracked actions are written to the log.
using UnityEngine;

public class Wappier
{
	public void TrackIAA(string action)
	{
		Debug.Log("Wappier.TrackIAA(" + action + ")");
	}
}
