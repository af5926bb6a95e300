/*
 * Empty MonoBehaviour; it imports Facebook.MiniJSON but declares no members.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class shareFB : MonoBehaviour {
	
}
