using UnityEngine;

/// <summary>
/// The main menu's manager; buttonScript keeps a field of this type and never uses it.
/// </summary>
public class mainMenuManager : MonoBehaviour {
}
