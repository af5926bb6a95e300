using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A level's setup, on "Level": its weapons in throwing order with their icons, and the scores
/// needed for one, two and three stars (one star, scoreLev1, also wins the level).
/// </summary>
public class levelInfo : MonoBehaviour {

	public enum wepTypes { Normal, Bomb, Fire, Ice }

	public List<wepTypes> Weapons = new List<wepTypes>();
	public List<OTSprite> WeaponsSP = new List<OTSprite>();

	public int scoreLev1;
	public int scoreLev2;
	public int scoreLev3;
}
