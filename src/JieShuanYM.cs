/*
 * Fills the level-progress screen. Levels come in groups of three, and DanQian_GuanQia % 3 gives
 * the position in the current group (1, 2, or 0 for the third). Start labels the three markers,
 * then, depending on GameManager.JieGuo, marks finished markers with the done sprite, sets the bar
 * fill and moves the arrow. A win also advances DanQian_GuanQia, which JiXu_HuiShouYe saves before
 * loading scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class JieShuanYM : MonoBehaviour
{
    public GameObject[] DenJi_BianHua_WZ;

    public GameObject[] GuanQia_Text;

    public Image[] GuanQia_TuBiao;

    public Sprite[] YiWC_TuBiao;//0是为完成，1是完成
    public Image JinDuTiao;
    public GameObject XYG_jianTou;







    void Start()
    {
        Debug.Log(GameManager.gameManager.DanQian_GuanQia%3);
        // Labels the markers with the group's level numbers: for example, level 5 gives 5 % 3 = 2,
        // so the texts read 4, 5, 6.
        switch (GameManager.gameManager.DanQian_GuanQia % 3)
        {
            case 1:
                GuanQia_Text[0].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia).ToString();
                GuanQia_Text[1].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia+1).ToString();
                GuanQia_Text[2].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia + 2).ToString();
                break;
            case 2:
                GuanQia_Text[0].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia-1).ToString();
                GuanQia_Text[1].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia).ToString();
                GuanQia_Text[2].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia + 1).ToString();
                break;
            case 0:
                GuanQia_Text[0].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia-2).ToString();
                GuanQia_Text[1].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia - 1).ToString();
                GuanQia_Text[2].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia).ToString();
                break;

        }



        // On a win, the finished level counts as done. For example, level 2 hides the numbers of
        // markers 0 and 1, shows both as done, fills the bar halfway and points the arrow at
        // marker 1.
        if (GameManager.gameManager.JieGuo==true)
        {
            
            DenJi_BianHua_WZ[0].SetActive(true);
            DenJi_BianHua_WZ[1].SetActive(false);
            switch (GameManager.gameManager.DanQian_GuanQia % 3)
            {
                case 1:
                    GuanQia_Text[0].GetComponent<Text>().enabled = false;
                    GuanQia_TuBiao[0].sprite = YiWC_TuBiao[1];
                    JinDuTiao.fillAmount = 0.5f;
                    XYG_jianTou.transform.position = new Vector3(GuanQia_TuBiao[1].transform.position.x, XYG_jianTou.transform.position.y,0);
                    break;
                case 2:
                    GuanQia_Text[0].GetComponent<Text>().enabled = false;
                    GuanQia_TuBiao[0].sprite = YiWC_TuBiao[1];
                    GuanQia_Text[1].GetComponent<Text>().enabled = false;
                    GuanQia_TuBiao[1].sprite = YiWC_TuBiao[1];
                    JinDuTiao.fillAmount = 1f;
                    XYG_jianTou.transform.position = new Vector3(GuanQia_TuBiao[2].transform.position.x, XYG_jianTou.transform.position.y, 0);

                    break;
                // Finishing the third level of a group starts the next one: at level 3 the labels
                // become 4, 5, 6, the bar empties and the arrow returns to marker 0.
                case 0:
                    GuanQia_Text[0].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia+1).ToString();
                    GuanQia_Text[1].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia+2).ToString();
                    GuanQia_Text[2].GetComponent<Text>().text = (GameManager.gameManager.DanQian_GuanQia+3).ToString();
                    JinDuTiao.fillAmount = 0f;
                    XYG_jianTou.transform.position = new Vector3(GuanQia_TuBiao[0].transform.position.x, XYG_jianTou.transform.position.y, 0);

                    break;
            }

            // Incremented after the display, so the switches above still see the finished level;
            // the new value reaches the file at the next SavaGame, such as the one in
            // JiXu_HuiShouYe.
            GameManager.gameManager.DanQian_GuanQia++;
            



        }
        else
        {

            DenJi_BianHua_WZ[0].SetActive(false);
            DenJi_BianHua_WZ[1].SetActive(true);
            // On a loss the level stays unchanged and the arrow points at its marker: for example,
            // level 3 shows markers 0 and 1 as done, a full bar and the arrow on marker 2.
            switch (GameManager.gameManager.DanQian_GuanQia % 3)
            {
                case 1:
                    GuanQia_TuBiao[0].sprite = YiWC_TuBiao[0];
                    JinDuTiao.fillAmount = 0f;
                    XYG_jianTou.transform.position = new Vector3(GuanQia_TuBiao[0].transform.position.x, XYG_jianTou.transform.position.y, 0);
                    break;
                case 2:
                    GuanQia_Text[0].GetComponent<Text>().enabled = false;
                    GuanQia_TuBiao[0].sprite = YiWC_TuBiao[1];
                    GuanQia_TuBiao[1].sprite = YiWC_TuBiao[0];
                    JinDuTiao.fillAmount =0.5f;
                    XYG_jianTou.transform.position = new Vector3(GuanQia_TuBiao[1].transform.position.x, XYG_jianTou.transform.position.y, 0);
                    break;
                case 0:
                    GuanQia_Text[0].GetComponent<Text>().enabled = false;
                    GuanQia_TuBiao[0].sprite = YiWC_TuBiao[1];
                    GuanQia_Text[1].GetComponent<Text>().enabled = false;
                    GuanQia_TuBiao[1].sprite = YiWC_TuBiao[1];
                    JinDuTiao.fillAmount = 1f;
                    XYG_jianTou.transform.position = new Vector3(GuanQia_TuBiao[2].transform.position.x, XYG_jianTou.transform.position.y, 0);
                    break;




            }




        }







    }

   
    void Update()
    {
        
    }

    /// <summary>
    /// Saves first, then clears KSYX and YXJS so that scene 0 loads with both flags false.
    /// </summary>
    public void JiXu_HuiShouYe()
    {
        GameManager.gameManager.SavaGame();
        GameManager.gameManager.KSYX = false;
        GameManager.gameManager.YXJS = false;
        SceneManager.LoadScene(0);
    }
}
