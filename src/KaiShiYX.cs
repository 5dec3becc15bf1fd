using UnityEngine;
using UnityEngine.SceneManagement;
public class KaiShiYX : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clears KSYX and YXJS, vibrates, saves, then loads scene 1.
    /// </summary>
    public void OnKSYX()
    {

       

        GameManager.gameManager.KSYX = false;
        GameManager.gameManager.YXJS = false;
        GameManager.gameManager.ZhenDon();
        GameManager.gameManager.SavaGame();
        SceneManager.LoadScene(1);
    }
}
