/*
 * Drives WanJia[0] with an on-screen joystick. FixedUpdate counts how many fixed steps the first
 * touch has lasted. Around the tenth step it moves the joystick's parent to the pointer. From the
 * eleventh step on, it passes the touch to OnDrag, which moves and turns the player and offsets
 * the knob by at most maxRadius. With no touch at all, OnEndDrag returns the animations to idle
 * and recentres the knob.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//this is attach a joystick
public class YaoGan : MonoBehaviour
{
    /// <summary>
    /// The knob's centre in screen pixels; drag direction is measured from it and the knob returns
    /// to it on release.
    /// </summary>
    private Vector2 moveBackPos;
    public GameObject Player;

    // max movable radius
    public float maxRadius = 70f;
    /// <summary>
    /// Counts FixedUpdate steps since the touch began; it is reset on Began, on Ended and whenever
    /// there is no touch.
    /// </summary>
    public float ChuMoJiShi;

    private void Start()
    {
        // Taken from WuTIManager, so WuTIManager's Awake must already have run.
        Player = WuTIManager.wuTIManager.WanJia[0];
        moveBackPos = transform.position;

    }

    private void FixedUpdate()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                ChuMoJiShi = 0;
            }

            // 移动
            if (Input.GetTouch(0).phase != TouchPhase.Ended)
            {
                ChuMoJiShi += 1;
                // The counter starts at 1 on the Began step, so this holds for counts 9, 10 and 11
                // and re-places the base on those three steps.
                if (System.Math.Abs(ChuMoJiShi - 10) < 1.5f)
                {
                    this.gameObject.transform.parent.position = Input.mousePosition;
                    moveBackPos = transform.position;

                    this.gameObject.transform.localPosition = new Vector3(0, 0, 0);
                }

                // Dragging only starts after the base has settled, so a short tap never moves the
                // player.
                if (ChuMoJiShi > 10)
                {
                    OnDrag(Input.GetTouch(0).position);
                }
            }
            // 手指移开
            else
            {
                // The Ended step only resets the counter; the idle pose and recentring come from
                // the next step with no touches.
                ChuMoJiShi = 0;
            }
        }
        else
        {
            ChuMoJiShi = 0;
            OnEndDrag();
        }
    }

    public void OnDrag(Vector2 eventData)
    {
        // Movement is ignored until the round has started, after it has ended, or while the
        // player's JiYun flag is set.
        if (GameManager.gameManager.KSYX == true && GameManager.gameManager.YXJS == false && Player.GetComponent<DonZuo_QieHuan>().JiYun == false)
        {
            // Pixel offset of the finger from the base; only its direction affects speed, not its
            // length.
            Vector2 dir = eventData - moveBackPos;

            if (Player.GetComponent<KuanBao>().IsKuanBao)
            {
                // Step length is YiDonShuDu / 2.3 per fixed step, raised by 1.4 while IsKuanBao
                // holds, e.g. YiDonShuDu 2.3 gives 1 unit, or about 1.61 with it.
                Player.transform.position += new Vector3(dir.x, 0, dir.y).normalized / 2.3f * (Player.GetComponent<ShuXin>().YiDonShuDu + 1.4f);
            }
            else
            {
                Player.transform.position += new Vector3(dir.x, 0, dir.y).normalized / 2.3f * Player.GetComponent<ShuXin>().YiDonShuDu;
            }

            // With no enemies listed in JianChe the player faces the drag and swings its arms as
            // if running; otherwise facing is left alone and the arms go idle.
            if (Player.GetComponent<JianChe>().Enemy.Length == 0)
            {
                // A finger held still on the base gives no direction, so the facing is kept.
                if (dir != Vector2.zero)
                {
                    Player.transform.localRotation = Quaternion.LookRotation(new Vector3(dir.x, 0, dir.y).normalized);
                }

                // An arm's animation is changed only when that arm is neither attacking nor
                // holding a fist, so punches are not cut off.
                if (Player.GetComponent<ChuQuan>().ZuoGonJi == false && Player.GetComponent<ChuQuan>().ZuoShouQuan == false)
                {
                    Player.GetComponent<DonZuo_QieHuan>().QieHuan_ZuoShouBi_PaoBu();
                }
                if (Player.GetComponent<ChuQuan>().YouGonJi == false && Player.GetComponent<ChuQuan>().YouShouQuan == false)
                {
                    Player.GetComponent<DonZuo_QieHuan>().QieHuan_YouShouBi_PaoBu();
                }
            }
            else
            {
                if (Player.GetComponent<ChuQuan>().ZuoGonJi == false && Player.GetComponent<ChuQuan>().ZuoShouQuan == false)
                {
                    Player.GetComponent<DonZuo_QieHuan>().QieHuan_ZuoShouBi_DaiJi();
                }
                if (Player.GetComponent<ChuQuan>().YouGonJi == false && Player.GetComponent<ChuQuan>().YouShouQuan == false)
                {
                    Player.GetComponent<DonZuo_QieHuan>().QieHuan_YouShouBi_DaiJi();
                }
            }

            // The knob is clamped to the radius, e.g. a 100-pixel drag with maxRadius 70 places it
            // 70 pixels out along the same direction.
            float magnitude = Mathf.Clamp(Vector3.Magnitude(dir), 0f, maxRadius);

            // move
            transform.position = moveBackPos + dir.normalized * magnitude;

            Player.GetComponent<DonZuo_QieHuan>().QieHuan_ShengTi_PaoBu();
        }
    }

    public void OnEndDrag()
    {
        // Also called on every step with no touch, so the idle animations are requested again for
        // as long as the screen is untouched.
        Player.GetComponent<DonZuo_QieHuan>().QieHuan_ShengTi_DaiJi();
        if (Player.GetComponent<ChuQuan>().ZuoGonJi == false && Player.GetComponent<ChuQuan>().ZuoShouQuan == false)
        {
            Player.GetComponent<DonZuo_QieHuan>().QieHuan_ZuoShouBi_DaiJi();
        }
        if (Player.GetComponent<ChuQuan>().YouGonJi == false && Player.GetComponent<ChuQuan>().YouShouQuan == false)
        {
            Player.GetComponent<DonZuo_QieHuan>().QieHuan_YouShouBi_DaiJi();
        }

        transform.position = moveBackPos;
    }
}
