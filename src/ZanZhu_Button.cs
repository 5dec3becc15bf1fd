/*
 * Preloads a full-screen video ad on Start for OnClick_ZanZhu to show, and opens an external link
 * from another button.
 */
using UnityEngine;

public class ZanZhu_Button : MonoBehaviour
{
    private void Start()
    {
        Example.GuanGao.LoadFullScreenVideoAd();
    }

    private void Update()
    {

    }

    public void OnClick_ZanZhu()
    {
        // Relies on the ad loaded in Start having finished loading by the time of the click.
        Example.GuanGao.ShowFullScreenVideoAd();
    }

    public void OnClick_JiaQun()
    {
        Application.OpenURL("https://jq.qq.com/?_wv=1027&k=GROUP_KEY");
    }
}
