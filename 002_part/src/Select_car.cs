/*
 * Records a car choice in User_Selection: 1 for addFord, 2 for addAston, 0 until one is clicked.
 * StartGame loads scene 1.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Select_car : MonoBehaviour
{
	public int selection;

	public Select_car()
	{
		selection = 1;
	}

	public virtual void Start()
	{
		// Cleared on each scene start, so a previous session's choice is not carried over.
		PlayerPrefs.SetInt("User_Selection", 0);
	}

	public virtual void addFord()
	{
		PlayerPrefs.SetInt("User_Selection", 1);
	}

	public virtual void addAston()
	{
		PlayerPrefs.SetInt("User_Selection", 2);
	}

	public virtual void StartGame()
	{
		Application.LoadLevel(1);
	}

	public virtual void Main()
	{
	}
}
