using UnityEngine;

/// <summary>
/// Marks each cargo that the conveyor unloads.
/// </summary>
public class Cargo : MonoBehaviour
{
}
