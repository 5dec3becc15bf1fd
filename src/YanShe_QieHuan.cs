/*
 * Lets left and right buttons cycle the player's colour through GameManager.RenWuYanShe, wrapping
 * at both ends. Each change goes to Player_YanSheXH and to RW_YanSheXH[0], tints player 0's four
 * materials in WuTIManager and updates a preview image. RW_YanSheXH is allocated in
 * WuTIManager.Start, so these handlers need that to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class YanShe_QieHuan : MonoBehaviour
{
    public Image SY_QieHuan_XSYS;

    private void Start()
    {
        // Palette values are 0-255, hence the division by 255 for the UI colour.
        SY_QieHuan_XSYS.color = GameManager.gameManager.RenWuYanShe[GameManager.gameManager.Player_YanSheXH] / 255f;
    }

    private void Update()
    {

    }

    public void YanShe_QieHan_Zuo()
    {
        // Steps back and wraps at the start, e.g. with 5 colours index 0 becomes 4.
        if (GameManager.gameManager.Player_YanSheXH != 0)
        {
            GameManager.gameManager.Player_YanSheXH -= 1;
        }
        else
        {
            GameManager.gameManager.Player_YanSheXH = GameManager.gameManager.RenWuYanShe.Length - 1;
        }
        GameManager.gameManager.RW_YanSheXH[0] = GameManager.gameManager.Player_YanSheXH;
        Vector4 yanShe = GameManager.gameManager.RenWuYanShe[GameManager.gameManager.RW_YanSheXH[0]];

        KuanBao fuZhi = WuTIManager.wuTIManager.WanJia[0].GetComponent<KuanBao>();
        fuZhi.WanJia_CaiZhi.material.color = yanShe / 255f;
        fuZhi.shoubi_CaiZhi.material.color = yanShe / 255f;
        fuZhi.WuDao_st_CaiZhi.material.color = yanShe / 255f;
        fuZhi.WuDao_sb_CaiZhi.material.color = yanShe / 255f;

        SY_QieHuan_XSYS.color = GameManager.gameManager.RenWuYanShe[GameManager.gameManager.Player_YanSheXH] / 255f;
    }

    public void YanShe_QieHan_You()
    {
        // Steps forward and wraps at the end, e.g. with 5 colours index 4 becomes 0.
        if (GameManager.gameManager.Player_YanSheXH != GameManager.gameManager.RenWuYanShe.Length - 1)
        {
            GameManager.gameManager.Player_YanSheXH += 1;
        }
        else
        {
            GameManager.gameManager.Player_YanSheXH = 0;
        }
        GameManager.gameManager.RW_YanSheXH[0] = GameManager.gameManager.Player_YanSheXH;
        Vector4 yanShe = GameManager.gameManager.RenWuYanShe[GameManager.gameManager.RW_YanSheXH[0]];

        KuanBao fuZhi = WuTIManager.wuTIManager.WanJia[0].GetComponent<KuanBao>();
        fuZhi.WanJia_CaiZhi.material.color = yanShe / 255f;
        fuZhi.shoubi_CaiZhi.material.color = yanShe / 255f;
        fuZhi.WuDao_st_CaiZhi.material.color = yanShe / 255f;
        fuZhi.WuDao_sb_CaiZhi.material.color = yanShe / 255f;

        SY_QieHuan_XSYS.color = GameManager.gameManager.RenWuYanShe[GameManager.gameManager.Player_YanSheXH] / 255f;
    }
}
