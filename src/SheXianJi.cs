using UnityEngine;

/// <summary>
/// Camera rig. Each LateUpdate it stands at the player plus PianYi_Pos.
/// </summary>
public class SheXianJi : MonoBehaviour
{
    public Vector3 PianYi_Pos;

    private void LateUpdate()
    {
        transform.position = WuTIManager.wuTIManager.WanJia[0].transform.position + PianYi_Pos;
    }
}
