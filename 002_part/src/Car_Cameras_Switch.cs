using System;
using UnityEngine;

/// <summary>
/// The car's camera switch; WheelAlignment2 keeps a field of this type and never uses it.
/// </summary>
[Serializable]
public class Car_Cameras_Switch : MonoBehaviour
{
}
