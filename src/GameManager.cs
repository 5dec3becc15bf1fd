/*
 * Holds persistent game state in a singleton kept across scene loads: upgrade counters, purchase
 * order, coin total, current level and the price per upgrade kind. Start sets 60 fps, loads the
 * JSON save and fetches the Android activity that ZhenDon uses for vibration. SavaGame and
 * LoadGame pass the saved subset of fields through the Save class to gamesave.save under
 * persistentDataPath.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{

    public static GameManager gameManager;


    public bool KSYX;
    public bool YXJS;

    public int Player_YanSheXH;
    public int[] RW_YanSheXH;
    public Vector4[] RenWuYanShe;

    public float FuJia_ZhonLian;
    public float FuJia_YiSu;
    public float FuJia_GonSu;
    public float FuJia_GonJu;
    public float FuJia_YouHui;

    public int DanQian_GuanQia = 1; 

    public float[] JiaGe ; //0重量加成，1移速加成，2攻速加成，3攻击距离，4自动攻击，5优惠

    public Sprite[] FuJia_TuBiao;

    /// <summary>
    /// Order matters: other code indexes JiaGe and sprite arrays by the kind's value minus one, and
    /// 空 (0) marks an empty GouMai_ShunXu slot.
    /// </summary>
    public enum FuJia_ZhonLei { 空, 重量, 移速, 攻速, 攻击距离, 自动攻击, 优惠 }

    /// <summary>
    /// Purchase slots are filled in order, so the array length caps how many upgrades can be bought
    /// in total.
    /// </summary>
    public FuJia_ZhonLei[] GouMai_ShunXu;

    public bool JieGuo;

    public double ZGJinBiShu;


    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    private void Awake()
        {
            // The first instance survives scene loads; any later copy destroys itself, for example
            // when the scene that contains it is loaded again.
            if (gameManager == null)
            {
                
                gameManager = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }


    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        LoadGame();
       jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
       jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Update is called once per frame
    void Update()
    {
        // ZDCD grows by one per frame, and ZhenDon fires only once it reaches ZDPL, so with the
        // defaults vibrations are at least 10 frames apart.
        ZDCD += 1f;

    }


    public float ZDCD = 100f;
    public float ZDPL = 10;
    public void ZhenDon()
    {
        if (ZDCD >=ZDPL)
        {
            ZDCD = 0;
            // Passes 50 as a string to a static Vibrate method reached through the activity
            // fetched in Start, so ZhenDon relies on Start having run.
            jo.CallStatic("Vibrate", new object[1] { "50" });
        }
    }


    public void DouDon()
    {
        // Looks up the camera by name on every call and sets fields on a PM_DouDon component that
        // must sit on this GameObject.
        GetComponent<PM_DouDon>().selfCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        GetComponent<PM_DouDon>().isshakeCamera = true;
    }







    #region 储存进度
    private Save CreateSaveGameObject() // 创建save文件
    {
        Save save = new Save();

        save.Player_YanSheXH = Player_YanSheXH;

        save.FuJia_ZhonLian = FuJia_ZhonLian;
        save.FuJia_YiSu = FuJia_YiSu;
        save.FuJia_GonSu = FuJia_GonSu;
        save.FuJia_GonJu = FuJia_GonJu;
        save.FuJia_YouHui = FuJia_YouHui;

        // Stores the array reference itself; SavaGame serialises it straight away.
        save.GouMai_ShunXu = GouMai_ShunXu;

        save.ZGJinBiShu = ZGJinBiShu;

        save.DanQian_GuanQia = DanQian_GuanQia;


        return save;
    }
    public void SavaGame()//保存数据
    {



        Save save = CreateSaveGameObject();
        File.WriteAllText(Application.persistentDataPath + "/gamesave.save", JsonUtility.ToJson(save));//要储存的位置，转换并储存数据



    }


    public void LoadGame()//读取数据
    {
        if(File.Exists(Application.persistentDataPath + "/gamesave.save"))//检查要读取的文件是否存才
        {
            Save save;
            try
            {
                save = JsonUtility.FromJson<Save>(File.ReadAllText(Application.persistentDataPath + "/gamesave.save"));//把读取数据转换为标准格式，并赋值
            }
            catch (System.ArgumentException)
            {
                // JsonUtility throws ArgumentException on malformed JSON; every field then keeps
                // its current value.
                return;
            }
            if (save == null)
            {
                return;
            }

            Player_YanSheXH = save.Player_YanSheXH;

            FuJia_ZhonLian = save.FuJia_ZhonLian;
            FuJia_YiSu = save.FuJia_YiSu;
            FuJia_GonSu = save.FuJia_GonSu;
            FuJia_GonJu = save.FuJia_GonJu;
            FuJia_YouHui = save.FuJia_YouHui;

            // Replaces the Inspector array as a whole, so the slot count in the save file
            // overrides the one set in the scene.
            GouMai_ShunXu = save.GouMai_ShunXu;

            ZGJinBiShu = save.ZGJinBiShu;

            DanQian_GuanQia = save.DanQian_GuanQia;


        }
    }


    #endregion
}

/// <summary>
/// Its fields mirror those copied in CreateSaveGameObject and LoadGame, so any new field must be
/// added in both places; JsonUtility serialises only public or serialisable fields.
/// </summary>
[System.Serializable]
public class Save//存盘内容
{ 
    public int Player_YanSheXH;
    public float FuJia_ZhonLian;
    public float FuJia_YiSu;
    public float FuJia_GonSu;
    public float FuJia_GonJu;
    public float FuJia_YouHui;
    public int DanQian_GuanQia = 1;
    public GameManager.FuJia_ZhonLei[] GouMai_ShunXu;
    public double ZGJinBiShu;
}
