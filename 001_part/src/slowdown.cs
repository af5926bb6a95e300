using UnityEngine;

/// <summary>
/// Slow motion on the aliens' layer; Manager_CS switches it off at the start of every level and
/// nothing switches it back on, so it does nothing.
/// </summary>
public class slowdown : MonoBehaviour {
}
