/*
 * Chains checkpoints. In freestyle mode without DriftCheck the checkpoint starts disabled.
 * Otherwise, when a collider whose root is tagged CAR enters, the next node is enabled and this
 * one turns off.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckpointScript : MonoBehaviour
{
    public GameObject nextnode;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("DriftCheck") == 0 && PlayerPrefs.GetInt("freestyle") == 1)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider carcol)
    {
        Debug.Log(carcol.name + "Box02");
        // The root's tag is checked, not the collider's own, so a wheel or other child collider of
        // the car also counts.
        if (carcol.gameObject.transform.root.tag == "CAR")
        {
            nextnode.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
