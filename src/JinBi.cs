/*
 * Controls a collectible coin. Enabling it shows the spawn and trail effects and turns the spawn
 * effect off 2 seconds later; while KaoJinPlayer is set, it is pulled toward WanJia[0] on every
 * physics step. Touching a Player adds one to the round's coin count and vibrates, while touching
 * an Enemy only removes the coin. Removal hides and freezes the coin, plays the burst effect and
 * destroys it after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JinBi : MonoBehaviour
{
    public GameObject ChuXian_LiZi;//刚出现粉色
    public GameObject XiaoShi_LiZi;//敲击后烟花
    public GameObject GenShui_LiZi; //小球出现流水

    public bool KaoJinPlayer; //靠近玩家

    private void OnEnable()
    {
        ChuXian_LiZi.SetActive(true);
        XiaoShi_LiZi.SetActive(false);
        GenShui_LiZi.SetActive(true);
        StartCoroutine(ChuXianYC());
      
    }


    IEnumerator ChuXianYC()
    {
        yield return new WaitForSeconds(2);
        ChuXian_LiZi.SetActive(false);
    }


    private void FixedUpdate()
    {
        if (KaoJinPlayer==true)
        {
            // Each FixedUpdate step moves at most 5 units: from 12 units away, the coin arrives on
            // the third step (5, 5, 2).
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,
                WuTIManager.wuTIManager.WanJia[0].transform.position, 5);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            GameManager.gameManager.ZhenDon();
            StartCoroutine(PenZhuanYC());//销毁金币

            WuTIManager.wuTIManager.BGJinBiShu += 1;//战斗结束之后增加购物时金币，战斗过程中主要增加当前金币
        }
        if (collision.gameObject.CompareTag("Enemy"))
        {
            StartCoroutine(PenZhuanYC());//销毁金币
        }
    }

    IEnumerator PenZhuanYC()
    {
        // Turning the collider off first stops another collision during the 2-second effect from
        // counting the coin again.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        ChuXian_LiZi.SetActive(false);
        XiaoShi_LiZi.SetActive(true);
        GenShui_LiZi.SetActive(false);
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
