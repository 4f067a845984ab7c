using UnityEngine;
using DG.Tweening;

public class Gameplay_Redirect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Invoke finds wait_ by name, so renaming it stops this call.
        Invoke("wait_", 0.5f);
    }


    void wait_()
    {

    }
}
