/*
 * Runs one round, starting from Start. Each WanJia object gets its index and a colour from
 * GameManager.RenWuYanShe: slot 0 takes the player's chosen colour and the others get random ones.
 * In build index 0 only player 0 is shown, in its WuDao pose. In any other scene ads are reloaded
 * and the PiPei coroutine runs a fake match count, reveals the opponents, counts down 3 to 0,
 * switches everyone to the lvke model, and then sets KSYX. Every fifth frame Update refreshes the
 * texts and ends the round once ShenYuShu reaches 1. The GameManager flags KSYX and YXJS are
 * shared with other scripts such as YaoGan.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class WuTIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and read by YanShe_QieHuan and YaoGan to reach WanJia, so those must not use
    /// it before this Awake has run.
    /// </summary>
    public static WuTIManager wuTIManager;

    /// <summary>
    /// Index 0 is always treated as the local player; every other entry is an opponent.
    /// </summary>
    public GameObject[] WanJia;
    public GameObject[] AI_ShuiJiDian;

    public Image WeiXian_JinGao;

    public GameObject PiPei_Text;
    public Text KS_DaoJiShi;

    public Text ShengYu_RenShu_Text;
    /// <summary>
    /// Set to WanJia.Length when PiPei finishes; Update ends the round when it equals 1.
    /// </summary>
    public float ShenYuShu;

    public Text JiSha_RenShu_Text;
    public float JiShaShu;

    public GameObject FuJiaYM;
    public GameObject JinBi;
    public GameObject SLYanHua;
    /// <summary>
    /// Added to GameManager.ZGJinBiShu to form the displayed coin total.
    /// </summary>
    public double BGJinBiShu;
    public Text JinBiText;
    public GameObject JiShaXS_MoBan;

    public GameObject ShouShi;

    public GameObject Name_XS;

    public FuJia_Shop SPJL;

    private void Awake()
    {
        wuTIManager = this;
    }

    private void Start()
    {
        // Reallocated each scene to match WanJia, and YanShe_QieHuan later writes slot 0 of this
        // array.
        GameManager.gameManager.RW_YanSheXH = new int[WanJia.Length];
        GameManager.gameManager.RW_YanSheXH[0] = GameManager.gameManager.Player_YanSheXH;

        for (int i = 0; i < WanJia.Length; i++)
        {
            WanJia[i].GetComponent<ShuXin>().RW_XuHao = i;
            if (i != 0)
            {
                // The int overload of Random.Range excludes its maximum, so the index is always a
                // valid palette entry.
                GameManager.gameManager.RW_YanSheXH[i] = UnityEngine.Random.Range(0, GameManager.gameManager.RenWuYanShe.Length);
            }
            // Palette entries use a 0-255 scale; dividing by 255 gives Unity's 0-1 colour range,
            // e.g. (255, 128, 0, 255) becomes about (1, 0.5, 0, 1).
            Vector4 yanShe = GameManager.gameManager.RenWuYanShe[GameManager.gameManager.RW_YanSheXH[WanJia[i].GetComponent<ShuXin>().RW_XuHao]];

            KuanBao fuZhi = WanJia[i].GetComponent<KuanBao>();
            fuZhi.WanJia_CaiZhi.material.color = yanShe / 255f;
            fuZhi.shoubi_CaiZhi.material.color = yanShe / 255f;
            fuZhi.WuDao_st_CaiZhi.material.color = yanShe / 255f;
            fuZhi.WuDao_sb_CaiZhi.material.color = yanShe / 255f;
            WanJia[i].GetComponent<ShuXin>().JianXue.GetComponent<ParticleSystem>();
            WanJia[i].GetComponent<ShuXin>().JianXue.GetComponent<Renderer>().material.color = yanShe / 255f;
        }

        if (SceneManager.GetActiveScene().buildIndex != 0)
        {

            // Destroys any banner left from an earlier scene through its handle and clears the
            // reference before new ads are loaded.
            if (Example.GuanGao.mExpressBannerAd != null)
            {
                ByteDance.Union.NativeAdManager.Instance().DestoryExpressAd(Example.GuanGao.mExpressBannerAd.handle);
                Example.GuanGao.mExpressBannerAd = null;
            }

            Example.GuanGao.LoadFullScreenVideoAd();
            Example.GuanGao.LoadExpressBannerAd();
            Example.GuanGao.LoadExpressRewardAd();
            
            // Reports the start of the current level, passing its number as text.
            Tianti.AppLogger.onSubStart(GameManager.gameManager.DanQian_GuanQia.ToString());
            StartCoroutine(PiPei());
        }
        else
        {
            // In the menu scene only player 0 is shown, with its WuDao model and the ShouYe
            // animator flag.
            for (int i = 0; i < WanJia.Length; i++)
            {
                if (i == 0)
                {
                    WanJia[i].transform.Find("lvke").gameObject.SetActive(false);
                    GameObject wuDao_ = WanJia[i].transform.Find("WuDao").gameObject;
                    wuDao_.SetActive(true);
                    wuDao_.GetComponent<Animator>().SetBool("ShouYe", true);
                    wuDao_.GetComponent<Animator>().SetBool("DaoJiShi", false);
                    wuDao_.GetComponent<Animator>().SetBool("ShenLi", false);
                }
                else
                {
                    WanJia[i].SetActive(false);
                }
            }
        }

        Name_XS.SetActive(false);
    }

    private void Update()
    {
        // Text refresh runs on frames 0, 5, 10 and so on, not every frame.
        if (Time.frameCount % 5 == 0)
        {
            JinBiText.text = (BGJinBiShu + GameManager.gameManager.ZGJinBiShu).ToString();
            ShengYu_RenShu_Text.text = ShenYuShu.ToString();
            JiSha_RenShu_Text.text = JiShaShu.ToString();

            // Setting YXJS true inside this branch keeps it from running again in later frames.
            if (GameManager.gameManager.KSYX == true && GameManager.gameManager.YXJS == false &&
                ShenYuShu == 1 && WanJia[0].GetComponent<ShuXin>().ShiWan == false)
            {
                GameObject.Find("Camera").GetComponent<SheXianJi>().PianYi_Pos = new Vector3(0, 0, 0);

                WanJia[0].transform.Find("lvke").gameObject.SetActive(false);
                GameObject wuDao_ = WanJia[0].transform.Find("WuDao").gameObject;
                wuDao_.SetActive(true);
                wuDao_.GetComponent<Animator>().SetBool("ShouYe", false);
                wuDao_.GetComponent<Animator>().SetBool("DaoJiShi", false);
                wuDao_.GetComponent<Animator>().SetBool("ShenLi", true);

                GameManager.gameManager.JieGuo = true;
                GameManager.gameManager.YXJS = true;
                // YCFuJia shows FuJiaYM and hides the fireworks 3.5 seconds later, so SLYanHua
                // stays visible only for that window.
                StartCoroutine(YCFuJia());
                SLYanHua.SetActive(true);
            }
        }
    }

    public IEnumerator YCFuJia()
    {
        yield return new WaitForSeconds(3.5f);
        FuJiaYM.SetActive(true);
        SLYanHua.SetActive(false);
    }

    IEnumerator PiPei()
    {
        ShouShi.SetActive(true);
        PiPei_Text.SetActive(true);
        for (int i = 0; i < WanJia.Length; i++)
        {
            if (i == 0)
            {
                WanJia[i].transform.Find("lvke").gameObject.SetActive(false);
                GameObject wuDao_ = WanJia[i].transform.Find("WuDao").gameObject;
                wuDao_.SetActive(true);
                wuDao_.GetComponent<Animator>().SetBool("ShouYe", false);
                wuDao_.GetComponent<Animator>().SetBool("DaoJiShi", true);
                wuDao_.GetComponent<Animator>().SetBool("ShenLi", false);
            }
            else
            {
                WanJia[i].SetActive(false);
            }
        }

        // Counts up through the player total, e.g. with 10 players it shows 1/10 to 10/10 at 0.05
        // s steps, about half a second.
        int pprs = 1;
        for (int i = 0; i < WanJia.Length; i++)
        {
            PiPei_Text.transform.Find("RenShu_Text").GetComponent<Text>().text = pprs + "/" + WanJia.Length;
            pprs += 1;
            yield return new WaitForSeconds(0.05f);
        }

        // Opponents reappear one at a time, spaced so the whole reveal takes under 2 seconds, e.g.
        // 10 players give 9 waits of 0.2 s.
        for (int i = 1; i < WanJia.Length; i++)
        {
            WanJia[i].transform.Find("lvke").gameObject.SetActive(false);
            GameObject wuDao_ = WanJia[i].transform.Find("WuDao").gameObject;
            wuDao_.SetActive(true);
            WanJia[i].SetActive(true);
            wuDao_.GetComponent<Animator>().SetBool("ShouYe", false);
            wuDao_.GetComponent<Animator>().SetBool("DaoJiShi", true);
            wuDao_.GetComponent<Animator>().SetBool("ShenLi", false);
            yield return new WaitForSeconds(2f / WanJia.Length);
        }

        PiPei_Text.SetActive(false);

        KS_DaoJiShi.enabled = true;
        ShouShi.GetComponent<Animator>().enabled = true;

        KS_DaoJiShi.text = "3";
        yield return new WaitForSeconds(1f);
        KS_DaoJiShi.text = "2";
        yield return new WaitForSeconds(1f);
        KS_DaoJiShi.text = "1";
        yield return new WaitForSeconds(1f);
        KS_DaoJiShi.text = "0";

        // After the countdown each object swaps from its WuDao model back to lvke, with all three
        // animator flags cleared.
        for (int i = 0; i < WanJia.Length; i++)
        {
            WanJia[i].transform.Find("lvke").gameObject.SetActive(true);
            GameObject wuDao_ = WanJia[i].transform.Find("WuDao").gameObject;
            wuDao_.SetActive(false);
            wuDao_.GetComponent<Animator>().SetBool("ShouYe", false);
            wuDao_.GetComponent<Animator>().SetBool("DaoJiShi", false);
            wuDao_.GetComponent<Animator>().SetBool("ShenLi", false);
            WanJia[i].SetActive(true);
            yield return new WaitForSeconds(1f / WanJia.Length);
        }

        ShouShi.SetActive(false);

        Name_XS.SetActive(true);

        KS_DaoJiShi.enabled = false;

        // The count is filled in before KSYX is set, so Update never checks ShenYuShu == 1 against
        // a stale value once play starts.
        ShenYuShu = WanJia.Length;

        GameManager.gameManager.KSYX = true;

        System.GC.Collect();
    }
}
