using UnityEngine;

/// <summary>
/// Punch state of each arm. An arm that is attacking or drawing back keeps its animation.
/// </summary>
public class ChuQuan : MonoBehaviour
{
    public bool ZuoGonJi;
    public bool ZuoShouQuan;
    public bool YouGonJi;
    public bool YouShouQuan;
}
