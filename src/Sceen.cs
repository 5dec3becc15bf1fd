/*
 * Sets the static sceen reference and, in Awake, additively loads the scene at build index 1 on
 * top of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Sceen : MonoBehaviour
{
    public static Sceen sceen;

    void Awake()
    {
        sceen = this;

        Application.LoadLevelAdditive(1);
    }

    void Start()
    {

       






    }

    void Update()
    {
        
    }
}
