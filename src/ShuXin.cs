using UnityEngine;

/// <summary>
/// A fighter's state: out of the match (ShiWan), index in WuTIManager.WanJia, hit effect, name and
/// move speed.
/// </summary>
public class ShuXin : MonoBehaviour
{
    public bool ShiWan;
    public int RW_XuHao;
    public GameObject JianXue;
    public string WanJia_Name;
    public float YiDonShuDu = 2.3f;
}
