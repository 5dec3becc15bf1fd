/*
 * Keeps its object alive across scene loads and moves it to the last sibling each frame.
 */
using UnityEngine;

public class XSZQ_CS : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {

    }

    private void Update()
    {
        transform.SetAsLastSibling();
    }
}
