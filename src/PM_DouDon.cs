using UnityEngine;

/// <summary>
/// Camera shake. Setting isshakeCamera shakes selfCamera for shakeTime, then puts it back and
/// clears the flag.
/// </summary>
public class PM_DouDon : MonoBehaviour
{
    public Camera selfCamera;
    public bool isshakeCamera;

    public float shakeTime = 0.2f;
    public float shakeLevel = 0.3f;

    private float shakeTimer;
    private Vector3 YuanWeiZhi;

    private void Update()
    {
        if (isshakeCamera == false)
        {
            return;
        }
        if (shakeTimer == 0)
        {
            YuanWeiZhi = selfCamera.transform.localPosition;
        }
        shakeTimer += Time.deltaTime;
        if (shakeTimer < shakeTime)
        {
            selfCamera.transform.localPosition = YuanWeiZhi + new Vector3(Random.Range(-shakeLevel, shakeLevel), Random.Range(-shakeLevel, shakeLevel), 0);
        }
        else
        {
            selfCamera.transform.localPosition = YuanWeiZhi;
            shakeTimer = 0;
            isshakeCamera = false;
        }
    }
}
