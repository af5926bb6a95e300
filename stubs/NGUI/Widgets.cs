// Replacement for NGUI (only what the scripts call), written from its callers: sprite, label and grid widgets.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	/// <summary>The atlas sprite shown (atlases are scene data).</summary>
	public string spriteName { get; set; } = "";
	/// <summary>Sizes the widget to its sprite's pixels; there are no atlas pixel sizes here, so the size stays.</summary>
	public void MakePixelPerfect() { }
}

public class UILabel : MonoBehaviour
{
	public string text { get; set; } = "";
}

/// <summary>Lays its children out in one column, rows of cellHeight downwards from the grid's origin, in child order or by name when sorted.</summary>
public class UIGrid : MonoBehaviour
{
	/// <summary>Lays the children out on the next frame (children destroyed this frame are gone by then).</summary>
	public bool repositionNow;
	public bool sorted;
	public float cellHeight = 200f;
	bool due;

	void Update()
	{
		if (due) { due = false; Reposition(); }
		else if (repositionNow) { repositionNow = false; due = true; }
	}

	void Reposition()
	{
		List<Transform> cells = new List<Transform>();
		foreach (Transform t in transform) if (t.gameObject.activeSelf) cells.Add(t);
		if (sorted) cells.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < cells.Count; i++)
			cells[i].localPosition = new Vector3(0, -i * cellHeight, cells[i].localPosition.z);
	}
}
