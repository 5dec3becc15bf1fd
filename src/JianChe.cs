using UnityEngine;

/// <summary>
/// Enemies in reach. While it holds any, the fighter keeps facing them.
/// </summary>
public class JianChe : MonoBehaviour
{
    public GameObject[] Enemy = new GameObject[0];
}
