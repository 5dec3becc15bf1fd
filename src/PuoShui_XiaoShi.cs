/*
 * Makes a breakable object. Start gathers its direct children tagged PuoShui. The first Player or
 * Enemy to enter its trigger, or any direct call to XiaoShi, hands those pieces to physics and
 * destroys them and the object 10 seconds later.
 */
using UnityEngine;

public class PuoShui_XiaoShi : MonoBehaviour
{
    public bool isPuoShui;

    public GameObject[] ZiWuTi;


    void Awake()
    {
    }
    void Start()
    {

        int PuoSuis = 0;
        // Two passes: the first counts the tagged children so the array can be sized exactly, and
        // the second fills it. Only direct children are checked.
        foreach (Transform trans in transform)
        {
            if (trans.CompareTag("PuoShui"))
            {
                PuoSuis++;
            }
        }
        ZiWuTi = new GameObject[PuoSuis];
        int Items = 0;
        foreach (Transform trans in transform)
        {
            if (trans.CompareTag("PuoShui"))
            {
                ZiWuTi[Items] = trans.gameObject;
                Items++;
            }
        }




    }

    private void OnTriggerEnter(Collider other)
    {
        if (isPuoShui == false)
        {
            if (other.CompareTag("Player") || other.CompareTag("Enemy"))
            {
                XiaoShi();
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void XiaoShi()
    {
        // Setting isPuoShui first stops later trigger entries from breaking the object again;
        // disabling the collider and the NavMeshObstacle stops it from blocking movement or
        // navigation.
        isPuoShui = true;
        for (int i = 0; i < ZiWuTi.Length; i++)
        {
            ZiWuTi[i].GetComponent <Rigidbody>().isKinematic = false;
            Destroy(ZiWuTi[i], 10);
        }
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
        Destroy(gameObject, 10);
    }
}
