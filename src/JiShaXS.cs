/*
 * Shows kill messages. JiSha_XSName clones this object as a template, fills in the two names,
 * scales the clone's children by the UISP factor and destroys the clone after 3 seconds. Start
 * sizes the GridLayoutGroup cells by the same factor.
 */
using UnityEngine;
using UnityEngine.UI;
public class JiShaXS : MonoBehaviour
{
    public Text JiShaZhe_text;
    public Text BeiSha_text;
    public GridLayoutGroup HeJi;

    public UISP BeiLv;
    private void Start()
    {
        HeJi.cellSize = new Vector2(480.52f * BeiLv.BeiLv, 110 *BeiLv.BeiLv);
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void JiSha_XSName(string JiShaZhe, string BeiSha)
    {
        GameObject JiShaXS = Instantiate(gameObject, gameObject.transform.position, gameObject.transform.rotation);
        JiShaXS.transform.SetParent(gameObject.transform.parent);
        JiShaXS.GetComponent<JiShaXS>().JiShaZhe_text.text = JiShaZhe;
        JiShaXS.GetComponent<JiShaXS>().BeiSha_text.text = BeiSha;
        // Only a killer name of exactly "You" gets an opaque white background; Name_GenShui gives
        // that name to WanJia entry 0.
        if (JiShaZhe=="You")
        {
            JiShaXS.GetComponent<Image>().color = new Vector4(1, 1, 1, 1);
        }
        // Each child's anchored position is multiplied by BeiLv, and its scale becomes the
        // template's scale times BeiLv; for example, a factor of 1.5 moves a child at x 100 to x
        // 150.
        foreach (Transform trans in JiShaXS.transform)
        {
            float X = trans.GetComponent<RectTransform>().anchoredPosition.x * BeiLv.BeiLv;
            float Y = trans.GetComponent<RectTransform>().anchoredPosition.y * BeiLv.BeiLv;
            trans.localScale = new Vector3(gameObject.transform.localScale.x*BeiLv.BeiLv, gameObject.transform.localScale.y * BeiLv.BeiLv, 1);
            trans.GetComponent<RectTransform>().anchoredPosition = new Vector2(X, Y);

        }
        JiShaXS.SetActive(true);
        Destroy(JiShaXS, 3);
    }
}
