/*
 * Creates a floating name label for each WanJia entry. Entry 0 is named "You", and the rest get
 * random names from YinWen_Name.YW_Name, which can repeat. Each name is also written to that
 * player's ShuXin component, and each label is cloned from KeRonTi under this object. FixedUpdate
 * keeps labels 1 onward at their player's Name_Pos child.
 */
using UnityEngine;

public class Name_GenShui : MonoBehaviour
{

    public GameObject[] wanjia;
    public GameObject[] NameText;

    public GameObject KeRonTi;

    public string[] Name_HeJi;

    // Use this for initialization
    void Start()
    {
        Debug.Log(GetComponent<YinWen_Name>().YW_Name.Length);
        int WanJiaShuliang = WuTIManager.wuTIManager.WanJia.Length;
        wanjia = new GameObject[WanJiaShuliang];
        NameText = new GameObject[WanJiaShuliang];
        Name_HeJi = new string[WanJiaShuliang];
        for (int i = 0; i < wanjia.Length; i++)
        {
            if (i == 0)
            {
                Name_HeJi[i] = "You";
            }
            else
            {
                Name_HeJi[i] = GetComponent<YinWen_Name>().YW_Name[Random.Range(0, GetComponent<YinWen_Name>().YW_Name.Length)];
            }


            WuTIManager.wuTIManager.WanJia[i].GetComponent<ShuXin>().WanJia_Name = Name_HeJi[i];
            // Each WanJia object needs a child named exactly Name_Pos; the label tracks that point
            // rather than the player's root.
            wanjia[i] = WuTIManager.wuTIManager.WanJia[i].transform.Find("Name_Pos").gameObject;
            GameObject _object = Instantiate(KeRonTi, KeRonTi.transform.position, KeRonTi.transform.rotation);
            _object.transform.SetParent(gameObject.transform);
            _object.transform.localScale = KeRonTi.transform.localScale;

            NameText[i] = _object;
            NameText[i].GetComponent<UnityEngine.UI.Text>().text = Name_HeJi[i];

            // Label 0 is neither activated here nor moved in FixedUpdate, so the local player's
            // label stays where it was cloned.
            if (i != 0)
            {
                _object.SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        for (int i = 0; i < NameText.Length; i++)
        {
            if (i != 0)
            {
                NameText[i].transform.position = wanjia[i].transform.position;
            }
        }

    }



}
