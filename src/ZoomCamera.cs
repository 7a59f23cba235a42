using System;
using UnityEngine;

/// <summary>
/// The camera's zoom. FireButton switches it off while the player mounts or dismounts and back on
/// 0.1 seconds later.
/// </summary>
[Serializable]
public class ZoomCamera : MonoBehaviour
{
}
