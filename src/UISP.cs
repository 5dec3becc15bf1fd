using UnityEngine;

/// <summary>
/// UI scale: the screen's width over the 1080 that the UI was laid out for.
/// </summary>
public class UISP : MonoBehaviour
{
    public float BeiLv;

    private void Awake()
    {
        BeiLv = Screen.width / 1080f;
    }
}
