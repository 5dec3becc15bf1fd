using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UltimateFracturing;

/// <summary>
/// Builds the game's two scenes as the scene files would: the objects that the scripts look up,
/// their components and inspector values, and each button wired to its script call.
/// </summary>
public static class Scenes
{
    public const int FighterCount = 6;

    public static void Register()
    {
        Engine.scenes[0] = BuildHome;
        Engine.scenes[1] = BuildArena;
    }

    static void BuildHome()
    {
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.RenWuYanShe = new[] { new Vector4(255, 80, 80, 255), new Vector4(80, 160, 255, 255), new Vector4(90, 220, 90, 255), new Vector4(255, 210, 60, 255), new Vector4(190, 90, 255, 255), new Vector4(255, 255, 255, 255) };
        gm.JiaGe = new float[] { 100, 150, 200, 250, 300, 120 };
        gm.FuJia_TuBiao = Sprites("空", "重量", "移速", "攻速", "攻击距离", "自动攻击", "优惠");
        gm.GouMai_ShunXu = new GameManager.FuJia_ZhonLei[4];
        gm.gameObject.AddComponent<PM_DouDon>();
        new GameObject("Sceen").AddComponent<Sceen>();

        GameObject ui = Ui("ShouYe_UI", null);
        KaiShiYX kaiShi = ui.AddComponent<KaiShiYX>();
        Tap("KaiShi", ui, kaiShi.OnKSYX, 0, -600);
        YanShe_QieHuan yanShe = ui.AddComponent<YanShe_QieHuan>();
        yanShe.SY_QieHuan_XSYS = Ui("YanShe_XS", ui, 0, -300).AddComponent<Image>();
        Tap("Zuo", ui, yanShe.YanShe_QieHan_Zuo, -200, -300);
        Tap("You", ui, yanShe.YanShe_QieHan_You, 200, -300);
        ZanZhu_Button zanZhu = ui.AddComponent<ZanZhu_Button>();
        Tap("ZanZhu", ui, zanZhu.OnClick_ZanZhu, -400, 800);
        Tap("JiaQun", ui, zanZhu.OnClick_JiaQun, 400, 800);
        FPSCounter fps = ui.AddComponent<FPSCounter>();
        fps.FPS = Label("FPS", ui, "", -450, 900);
        Ui("XSZQ", null).AddComponent<XSZQ_CS>();
    }

    static void BuildArena()
    {
        GameObject rig = new GameObject("Camera");
        rig.AddComponent<SheXianJi>().PianYi_Pos = new Vector3(0, 12, -9);
        GameObject eye = Obj("Main Camera", rig);
        eye.tag = "MainCamera";
        eye.transform.localRotation = Quaternion.LookRotation(new Vector3(0, -12, 9));
        eye.AddComponent<Camera>();

        Vector3[] places = { new Vector3(0, 0, 0), new Vector3(25, 0, 0), new Vector3(-25, 0, 5), new Vector3(0, 0, 40), new Vector3(20, 0, 30), new Vector3(-20, 0, -25) };
        var wanJia = new GameObject[FighterCount];
        for (int i = 0; i < FighterCount; i++) wanJia[i] = Fighter("WanJia" + i, i == 0 ? "Player" : "Enemy", places[i]);

        GameObject ui = Ui("ZhanDou_UI", null);
        WuTIManager wm = ui.AddComponent<WuTIManager>();
        UISP uisp = ui.AddComponent<UISP>();
        wm.WanJia = wanJia;
        wm.PiPei_Text = Hidden(Ui("PiPei", ui, 0, 300));
        Label("RenShu_Text", wm.PiPei_Text, "");
        wm.KS_DaoJiShi = Label("DaoJiShi", ui, "", 0, 200);
        wm.KS_DaoJiShi.enabled = false;
        wm.ShengYu_RenShu_Text = Label("ShengYu", ui, "", -400, 900);
        wm.JiSha_RenShu_Text = Label("JiSha", ui, "", 0, 900);
        wm.JinBiText = Label("JinBiShu", ui, "", 400, 900);
        wm.SLYanHua = Hidden(Obj("SLYanHua", null));
        wm.SLYanHua.AddComponent<ParticleSystem>();
        wm.ShouShi = Hidden(Ui("ShouShi", ui, 0, -500));
        wm.ShouShi.AddComponent<Animator>().enabled = false;

        GameObject jiShaLan = Ui("JiShaLan", ui, 0, 600);
        wm.JiShaXS_MoBan = Hidden(Ui("JiShaXS", jiShaLan));
        wm.JiShaXS_MoBan.AddComponent<Image>().color = new Vector4(1, 0.4f, 0.4f, 1);
        JiShaXS jiSha = wm.JiShaXS_MoBan.AddComponent<JiShaXS>();
        jiSha.HeJi = wm.JiShaXS_MoBan.AddComponent<GridLayoutGroup>();
        jiSha.BeiLv = uisp;
        jiSha.JiShaZhe_text = Label("JiShaZhe", wm.JiShaXS_MoBan, "", -120, 0);
        jiSha.BeiSha_text = Label("BeiSha", wm.JiShaXS_MoBan, "", 120, 0);

        wm.Name_XS = Ui("Name_XS", ui);
        wm.Name_XS.AddComponent<YinWen_Name>();
        Name_GenShui names = wm.Name_XS.AddComponent<Name_GenShui>();
        names.KeRonTi = Hidden(Label("Name", wm.Name_XS, "").gameObject);

        GameObject di = Ui("YaoGan_Di", ui, 540, 300);
        Ui("YaoGan", di).AddComponent<YaoGan>();

        GameObject zhiShi = Obj("DiRenKeJian", wanJia[0]);
        zhiShi.AddComponent<DiRenKeJian>().JianTou = Hidden(Obj("JianTou", zhiShi));

        foreach (Vector3 at in new[] { new Vector3(0, 0, 5), new Vector3(5, 0, 0), new Vector3(-6, 0, -3) }) Coin(at);
        GameObject puoShui = Obj("PuoShui", null, new Vector3(0, 0, -8));
        puoShui.AddComponent<PuoShui_XiaoShi>();
        puoShui.AddComponent<BoxCollider>().isTrigger = true;
        puoShui.GetComponent<BoxCollider>().size = new Vector3(3, 2, 1);
        puoShui.AddComponent<NavMeshObstacle>();
        for (int i = 0; i < 3; i++)
        {
            GameObject kuai = Obj("Kuai" + i, puoShui, new Vector3(i - 1, 0, 0));
            kuai.tag = "PuoShui";
            kuai.AddComponent<Rigidbody>().isKinematic = true;
            kuai.AddComponent<DieTimer>();
        }

        wm.FuJiaYM = Hidden(Ui("FuJiaYM", ui));
        GameObject jieShuanYM = Hidden(Ui("JieShuanYM", ui));
        FuJia_Shop shop = Ui("FuJia_Shop", wm.FuJiaYM, 0, 200).AddComponent<FuJia_Shop>();
        wm.SPJL = shop;
        shop.FuJia_Shop_Sprite = Sprites("重量", "移速", "攻速", "攻击距离", "自动攻击", "优惠");
        shop.Shop_Button = new GameObject[3];
        shop.JiaGe_Text = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            int zl = i;
            shop.Shop_Button[i] = Tap("GouMai" + i, shop.gameObject, () => shop.OnClick_GouMai(zl), -300 + 300 * i, 0).gameObject;
            shop.JiaGe_Text[i] = Label("JiaGe" + i, shop.Shop_Button[i], "", 0, -80);
        }
        FuJia_Lan lan = Ui("FuJiaLan", wm.FuJiaYM, 0, 500).AddComponent<FuJia_Lan>();
        lan.Lan = new Image[4];
        for (int i = 0; i < lan.Lan.Length; i++) lan.Lan[i] = Ui("Lan" + i, lan.gameObject, -300 + 200 * i, 0).AddComponent<Image>();
        shop.FuJiaLan = lan.gameObject;
        shop.JieShuanYM = jieShuanYM;
        shop.JieGuo_Image = Ui("JieGuo", wm.FuJiaYM, 0, 800).AddComponent<Image>();
        shop.JieJu_sprite = Sprites("ShengLi", "ShiBai");
        GameObject fanBei = Ui("FanBei", wm.FuJiaYM, 0, -300);
        shop.SPFB = Label("SPFB", fanBei, "", 0, 0);
        Tap("ShiPin", fanBei, shop.KSPFB, 0, -100);
        shop.BG_JinBi_Text = Label("BG_JinBi", wm.FuJiaYM, "", 0, -150);
        shop.JuXu_Button = Tap("JiXu", wm.FuJiaYM, shop.onClicl_JieShuan, 0, -700).gameObject;
        shop.JinBiDonHua = Hidden(Ui("JinBiDonHua", wm.FuJiaYM, 0, -150));

        JieShuanYM page = jieShuanYM.AddComponent<JieShuanYM>();
        page.DenJi_BianHua_WZ = new[] { Label("ShengLi_WZ", jieShuanYM, "Level complete", 0, 600).gameObject, Label("ShiBai_WZ", jieShuanYM, "Level failed", 0, 600).gameObject };
        page.GuanQia_TuBiao = new Image[3];
        page.GuanQia_Text = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            page.GuanQia_TuBiao[i] = Ui("TuBiao" + i, jieShuanYM, -300 + 300 * i, 200).AddComponent<Image>();
            page.GuanQia_Text[i] = Label("GuanQia" + i, page.GuanQia_TuBiao[i].gameObject, "").gameObject;
        }
        page.YiWC_TuBiao = Sprites("WeiWanCheng", "YiWanCheng");
        page.JinDuTiao = Ui("JinDuTiao", jieShuanYM, 0, 100).AddComponent<Image>();
        page.XYG_jianTou = Ui("XYG_JianTou", jieShuanYM, -300, 320);
        Tap("HuiShouYe", jieShuanYM, page.JiXu_HuiShouYe, 0, -700);
    }

    /// <summary>A fighter with the parts that the scripts look up: lvke (the fighting body), WuDao (the posing body), JianXue and Name_Pos.</summary>
    static GameObject Fighter(string name, string tag, Vector3 at)
    {
        GameObject f = Obj(name, null, at);
        f.tag = tag;
        ShuXin shuXin = f.AddComponent<ShuXin>();
        KuanBao kuanBao = f.AddComponent<KuanBao>();
        DonZuo_QieHuan donZuo = f.AddComponent<DonZuo_QieHuan>();
        f.AddComponent<ChuQuan>();
        f.AddComponent<JianChe>();
        kuanBao.WanJia_CaiZhi = f.AddComponent<MeshRenderer>();
        f.AddComponent<BoxCollider>();
        GameObject lvke = Obj("lvke", f);
        kuanBao.shoubi_CaiZhi = lvke.AddComponent<MeshRenderer>();
        donZuo.ShengTi = lvke.AddComponent<Animator>();
        donZuo.ZuoShouBi = Obj("ZuoShouBi", lvke).AddComponent<Animator>();
        donZuo.YouShouBi = Obj("YouShouBi", lvke).AddComponent<Animator>();
        GameObject wuDao = Hidden(Obj("WuDao", f));
        wuDao.AddComponent<Animator>();
        kuanBao.WuDao_st_CaiZhi = Obj("st", wuDao).AddComponent<MeshRenderer>();
        kuanBao.WuDao_sb_CaiZhi = Obj("sb", wuDao).AddComponent<MeshRenderer>();
        shuXin.JianXue = Hidden(Obj("JianXue", f));
        shuXin.JianXue.AddComponent<ParticleSystem>();
        shuXin.JianXue.AddComponent<MeshRenderer>();
        Obj("Name_Pos", f, new Vector3(0, 2.5f, 0));
        return f;
    }

    static void Coin(Vector3 at)
    {
        GameObject c = Obj("JinBi", null, at);
        JinBi jinBi = c.AddComponent<JinBi>();
        c.AddComponent<BoxCollider>();
        c.AddComponent<Rigidbody>();
        c.AddComponent<MeshRenderer>();
        jinBi.ChuXian_LiZi = Obj("ChuXian_LiZi", c);
        jinBi.XiaoShi_LiZi = Obj("XiaoShi_LiZi", c);
        jinBi.GenShui_LiZi = Obj("GenShui_LiZi", c);
    }

    static GameObject Obj(string name, GameObject parent, Vector3 at = default, bool ui = false)
    {
        GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = at;
        return go;
    }

    static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0) => Obj(name, parent, new Vector3(x, y, 0), true);

    static Text Label(string name, GameObject parent, string text, float x = 0, float y = 0)
    {
        Text t = Ui(name, parent, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Tap(string name, GameObject parent, Action onClick, float x, float y)
    {
        GameObject go = Ui(name, parent, x, y);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>Blank placeholders for the art, named after what they show.</summary>
    static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, n => new Sprite { name = n });
}
