/*
 * Runs the shop shown after a round. Start credits the round's coins from WuTIManager.BGJinBiShu
 * to GameManager.ZGJinBiShu, shows the result sprite chosen by GameManager.JieGuo and, while the
 * last GouMai_ShunXu slot is still 空, fills each Shop_Button with a random upgrade kind still
 * below its cap. Prices come from GameManager.JiaGe less a discount set by FuJia_YouHui, computed
 * the same way in Start, Update and OnClick_GouMai, so buying 优惠 here reprices the remaining
 * offers on the next frame. A purchase stores its kind in the first empty slot and raises that
 * kind's counter; onClicl_JieShuan and JLSP_jianLi zero the round coins and save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class FuJia_Shop : MonoBehaviour
{
    /// <summary>
    /// Parallel by index to Shop_ZL and JiaGe_Text; OnClick_GouMai receives that index and hides
    /// the matching button.
    /// </summary>
    public GameObject[] Shop_Button;//通过按钮的状态获取商品状态

    /// <summary>
    /// Kind offered by each button, rebuilt in Start. The value minus one indexes both
    /// FuJia_Shop_Sprite and GameManager.JiaGe, so 空 (value 0) must never be stored here.
    /// </summary>
    public GameManager.FuJia_ZhonLei[] Shop_ZL;

    public Sprite[] FuJia_Shop_Sprite;

    public GameObject FuJiaLan;

    public GameObject JieShuanYM;

    public Image JieGuo_Image;
    public Sprite[] JieJu_sprite;//0,胜利，1，失败

    public GameObject JuXu_Button;

    public Text SPFB;
    /// <summary>
    /// Multiplier applied to the round's coins by JLSP_jianLi; Start overwrites any Inspector value
    /// with 10, and SPFB then reads x10.
    /// </summary>
    public int SP_BeiLv;

    public GameObject JinBiDonHua;

    public Text BG_JinBi_Text;

    public Text[] JiaGe_Text;

    void Start()
    {
        StartCoroutine(XSJuXu());
        // BGJinBiShu is credited here but not cleared, because JLSP_jianLi reads it again; only
        // onClicl_JieShuan and JLSP_jianLi set it to zero.
        GameManager.gameManager.ZGJinBiShu += WuTIManager.wuTIManager.BGJinBiShu;
        BG_JinBi_Text.text = "You earned       " + WuTIManager.wuTIManager.BGJinBiShu.ToString();
        
        SP_BeiLv = 10;//视频翻倍

        if (GameManager.gameManager.JieGuo==true)
        {
            JieGuo_Image.sprite = JieJu_sprite[0];
            
        }
        else
        {
            // Random.Range with int bounds excludes the upper bound, so values 0 to 40 pass: 41 of
            // the 100 outcomes.
            if((Random.Range(0, 100) <= 40))
            {
                Example.GuanGao.ShowFullScreenVideoAd();//失败播放全屏广告
            }
            JieGuo_Image.sprite = JieJu_sprite[1];
        }

        SPFB.text ="x"+ SP_BeiLv;

        // Offers are built only while the final GouMai_ShunXu slot is still 空; once every slot is
        // filled, the loop after this block hides all buttons instead.
        if (GameManager.gameManager.GouMai_ShunXu[GameManager.gameManager.GouMai_ShunXu.Length-1]==GameManager.FuJia_ZhonLei.空)
        {

            // Candidates are gathered as ints that match FuJia_ZhonLei positions (1 重量, 2 移速, 3
            // 攻速, 4 攻击距离, 6 优惠); 5 is never added. The counters cap at 3, 3, 3, 2 and 2 purchases,
            // so a maxed kind drops out of the offers.
            int[] ShengYuGongNeng_int = new int[100];
            int ShengYuGongNeng_Shu = 0;

            if (GameManager.gameManager.FuJia_ZhonLian < 3)
            {
                ShengYuGongNeng_int[ShengYuGongNeng_Shu] = 1;
                ShengYuGongNeng_Shu++;
            }

            if (GameManager.gameManager.FuJia_YiSu < 3)
            {
                ShengYuGongNeng_int[ShengYuGongNeng_Shu] = 2;
                ShengYuGongNeng_Shu++;
            }

            if (GameManager.gameManager.FuJia_GonSu < 3)
            {
                ShengYuGongNeng_int[ShengYuGongNeng_Shu] = 3;
                ShengYuGongNeng_Shu++;
            }

            if (GameManager.gameManager.FuJia_GonJu < 2)
            {
                ShengYuGongNeng_int[ShengYuGongNeng_Shu] = 4;
                ShengYuGongNeng_Shu++;
            }

            if (GameManager.gameManager.FuJia_YouHui < 2)
            {
                ShengYuGongNeng_int[ShengYuGongNeng_Shu] = 6;
                ShengYuGongNeng_Shu++;
            }


            // Copies only the filled prefix, sized to the number of candidates found (at most
            // five).
            GameManager.FuJia_ZhonLei[] ShengYuGongNeng = new GameManager.FuJia_ZhonLei[ShengYuGongNeng_Shu];
            for (int i = 0; i < ShengYuGongNeng.Length; i++)
            {
                ShengYuGongNeng[i] = (GameManager.FuJia_ZhonLei)ShengYuGongNeng_int[i];
                Debug.Log(ShengYuGongNeng[i]);
            }

            Shop_ZL = new GameManager.FuJia_ZhonLei[Shop_Button.Length];
            for (int i = 0; i < Shop_Button.Length; i++)
            {

                Shop_Button[i].SetActive(true);
                // Button 0 takes any candidate. Later buttons redraw up to 5 times to differ from
                // button 0 and then keep the last draw, so with a single candidate every button
                // shows the same kind. Only button 0 is compared, so two later buttons may match
                // each other.
                int ZhuangGe = Random.Range(0, ShengYuGongNeng.Length);
                if (i != 0)
                {
                    int ChongChou_CiShu = 0;
                    for (; ; )
                    {
                        ChongChou_CiShu++;
                        ZhuangGe = Random.Range(0, ShengYuGongNeng.Length);
                        Shop_ZL[i] = ShengYuGongNeng[ZhuangGe];
                        if (Shop_ZL[i] != Shop_ZL[0])
                        {
                            break;
                        }
                        if (ChongChou_CiShu >= 5)
                        {
                            break;
                        }
                    }

                }
                else
                {
                    Shop_ZL[i] = ShengYuGongNeng[ZhuangGe];
                }


                // Both lookups subtract one because 空 holds enum value 0: for example, 攻速 (3) uses
                // sprite and price index 2.
                Shop_Button[i].GetComponent<Image>().sprite = FuJia_Shop_Sprite[(int)Shop_ZL[i] - 1];

                // Discount tiers: level 0 is full price, level 1 takes 25 off, and level 2 or more
                // takes 50 off. For example, a base price of 100 shows 75 at level 1. Update and
                // OnClick_GouMai repeat this rule and must stay in step with it.
                if (GameManager.gameManager.FuJia_YouHui == 0)
                {

                    JiaGe_Text[i].text = GameManager.gameManager.JiaGe[(int)Shop_ZL[i] - 1].ToString();
                }
                if (GameManager.gameManager.FuJia_YouHui == 1)
                {
                    JiaGe_Text[i].text = (GameManager.gameManager.JiaGe[(int)Shop_ZL[i] - 1] - 25).ToString();
                }
                if (GameManager.gameManager.FuJia_YouHui >= 2)
                {
                    JiaGe_Text[i].text = (GameManager.gameManager.JiaGe[(int)Shop_ZL[i] - 1] - 50).ToString();
                }
            }
            // Returning here stops the loop below from hiding the buttons that were just
            // activated.
            return;
        }

        for (int i = 0; i < Shop_Button.Length; i++)
        {
            Shop_Button[i].SetActive(false);
        }






    }

    void Update()
    {
        // Labels are rewritten every frame so they follow a FuJia_YouHui bought on this screen.
        // With the last slot filled, Start drew no offers and every button is hidden.
        if (GameManager.gameManager.GouMai_ShunXu[GameManager.gameManager.GouMai_ShunXu.Length-1]!=GameManager.FuJia_ZhonLei.空)
        {
            return;
        }
        for (int i = 0; i < Shop_Button.Length; i++)
        {
            if (GameManager.gameManager.FuJia_YouHui == 0)
            {

                JiaGe_Text[i].text = GameManager.gameManager.JiaGe[(int)Shop_ZL[i] - 1].ToString();
            }
            if (GameManager.gameManager.FuJia_YouHui == 1)
            {
                JiaGe_Text[i].text = (GameManager.gameManager.JiaGe[(int)Shop_ZL[i] - 1] - 25).ToString();
            }
            if (GameManager.gameManager.FuJia_YouHui >= 2)
            {
                JiaGe_Text[i].text = (GameManager.gameManager.JiaGe[(int)Shop_ZL[i] - 1] - 50).ToString();
            }
        }
    }

    /// <summary>
    /// Shifts SPFB's parent and the earnings text down by 100 and hides JuXu_Button for 1.5 s. It
    /// then shows the button, also shifted down by 100, calls the banner ad 0.8 s later, and after
    /// a further 0.3 s restores all three offsets. Each added offset undoes an earlier subtracted
    /// one, so both halves must change together or the elements drift.
    /// </summary>
    IEnumerator XSJuXu()
    {
        SPFB.gameObject.transform.parent.localPosition = SPFB.gameObject.transform.parent.localPosition - new Vector3(0, 100, 0);
        BG_JinBi_Text.gameObject.transform.localPosition = BG_JinBi_Text.gameObject.transform.localPosition - new Vector3(0, 100, 0);

        JuXu_Button.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        JuXu_Button.SetActive(true);
        JuXu_Button.transform.localPosition = JuXu_Button.transform.localPosition - new Vector3(0, 100, 0);
        yield return new WaitForSeconds(0.8f);
        Example.GuanGao.ShowExpressBannerAd();//显示广告
        yield return new WaitForSeconds(0.3f);
        JuXu_Button.transform.localPosition = JuXu_Button.transform.localPosition + new Vector3(0, 100, 0);
        SPFB.gameObject.transform.parent.localPosition = SPFB.gameObject.transform.parent.localPosition + new Vector3(0, 100, 0);
        BG_JinBi_Text.gameObject.transform.localPosition = BG_JinBi_Text.gameObject.transform.localPosition + new Vector3(0, 100, 0);
    }

    /// <summary>
    /// ZL is the button index bound in the Inspector, not a kind. If the coins don't cover the
    /// discounted price, nothing happens. On success, the coins are deducted and the kind is stored
    /// in the first 空 slot of GouMai_ShunXu, whose length caps total purchases; filling the last
    /// slot deactivates this shop object.
    /// </summary>
    public void OnClick_GouMai(int ZL)
    {
        float JiaGe = 0;
        if (GameManager.gameManager.FuJia_YouHui == 0)
        {
            JiaGe = GameManager.gameManager.JiaGe[(int)Shop_ZL[ZL] - 1];
        }
        if (GameManager.gameManager.FuJia_YouHui == 1)
        {
            JiaGe = GameManager.gameManager.JiaGe[(int)Shop_ZL[ZL] - 1]-25;
        }
        if (GameManager.gameManager.FuJia_YouHui >= 2)
        {
            JiaGe = GameManager.gameManager.JiaGe[(int)Shop_ZL[ZL] - 1]-50;
        }

        // ZGJinBiShu is a double and JiaGe a float, so the price is widened to double for the
        // comparison and the subtraction.
        if (GameManager.gameManager.ZGJinBiShu >= JiaGe)
        {
            GameManager.gameManager.ZGJinBiShu -= JiaGe;
            // Hiding the button stops the same offer from being bought twice.
            Shop_Button[ZL].SetActive(false);
            for (int i = 0; i < GameManager.gameManager.GouMai_ShunXu.Length; i++)
            {
                if (GameManager.gameManager.GouMai_ShunXu[i] == GameManager.FuJia_ZhonLei.空)
                {
                    GameManager.gameManager.GouMai_ShunXu[i] = Shop_ZL[ZL];

                    // The counter raised here is the one Start checks against its cap, so repeated
                    // purchases remove a kind from later offers.
                    switch (Shop_ZL[ZL])
                    {
                        case GameManager.FuJia_ZhonLei.重量:
                            GameManager.gameManager.FuJia_ZhonLian++;
                            break;
                        case GameManager.FuJia_ZhonLei.移速:
                            GameManager.gameManager.FuJia_YiSu++;
                            break;
                        case GameManager.FuJia_ZhonLei.攻速:
                            GameManager.gameManager.FuJia_GonSu++;
                            break;
                        case GameManager.FuJia_ZhonLei.攻击距离:
                            GameManager.gameManager.FuJia_GonJu++;
                            break;
                        case GameManager.FuJia_ZhonLei.优惠:
                            GameManager.gameManager.FuJia_YouHui++;
                            break;
                    }

                    if (i == GameManager.gameManager.GouMai_ShunXu.Length - 1)
                    {
                        gameObject.SetActive(false);
                    }
                    break;
                }
            }
            FuJiaLan.GetComponent<FuJia_Lan>().ShuaXin_TB();
            Debug.Log(Shop_ZL[ZL]);
        }






        
    }

    /// <summary>
    /// Shows JieShuanYM, hides this object's parent, clears the round coins that Start already
    /// credited and writes the save file. BGJinBiShu is not part of Save, so the order of the last
    /// two steps does not change what is stored.
    /// </summary>
    public void onClicl_JieShuan()
    {
        JieShuanYM.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
        WuTIManager.wuTIManager.BGJinBiShu = 0;
        GameManager.gameManager.SavaGame();
        
    }

    /// <summary>
    /// Only requests the reward ad; no coins are credited here.
    /// </summary>
    public void KSPFB()
    {
        Example.GuanGao.ShowExpressRewardAd();
    }

    /// <summary>
    /// Disables whichever Button the EventSystem has selected, so this must be invoked from a
    /// button click. The round's coins are multiplied by SP_BeiLv and added to the total: for
    /// example, 7 round coins add 70 here on top of the 7 credited in Start. BGJinBiShu is then
    /// zeroed and the game is saved.
    /// </summary>
    public void JLSP_jianLi()
    {
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().interactable = false;
        WuTIManager.wuTIManager.BGJinBiShu = WuTIManager.wuTIManager.BGJinBiShu * SP_BeiLv;
        GameManager.gameManager.ZGJinBiShu += WuTIManager.wuTIManager.BGJinBiShu;
        WuTIManager.wuTIManager.BGJinBiShu = 0;
        GameManager.gameManager.SavaGame();
        JinBiDonHua.SetActive(true);
    }
}
