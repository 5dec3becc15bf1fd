using UnityEngine;

/// <summary>
/// Rage mode and the four renderers that take the fighter's palette colour.
/// </summary>
public class KuanBao : MonoBehaviour
{
    public bool IsKuanBao;

    public Renderer WanJia_CaiZhi;
    public Renderer shoubi_CaiZhi;
    public Renderer WuDao_st_CaiZhi;
    public Renderer WuDao_sb_CaiZhi;
}
