using UnityEngine;

/// <summary>
/// Switches the run (PaoBu) and idle (DaiJi) animations of the left arm, right arm and body.
/// JiYun holds a stunned fighter in place.
/// </summary>
public class DonZuo_QieHuan : MonoBehaviour
{
    public bool JiYun;

    public Animator ZuoShouBi;
    public Animator YouShouBi;
    public Animator ShengTi;

    public void QieHuan_ZuoShouBi_PaoBu()
    {
        ZuoShouBi.SetBool("PaoBu", true);
    }

    public void QieHuan_ZuoShouBi_DaiJi()
    {
        ZuoShouBi.SetBool("PaoBu", false);
    }

    public void QieHuan_YouShouBi_PaoBu()
    {
        YouShouBi.SetBool("PaoBu", true);
    }

    public void QieHuan_YouShouBi_DaiJi()
    {
        YouShouBi.SetBool("PaoBu", false);
    }

    public void QieHuan_ShengTi_PaoBu()
    {
        ShengTi.SetBool("PaoBu", true);
    }

    public void QieHuan_ShengTi_DaiJi()
    {
        ShengTi.SetBool("PaoBu", false);
    }
}
