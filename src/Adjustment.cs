/*
 * Each frame, shows select exactly while reference is inactive, and hides select whenever this
 * component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Adjustment : MonoBehaviour {

    public GameObject reference;
    public GameObject select;

    // Update is called once per frame
    void Update () {
        if (reference.activeSelf == true)
        {
            select.SetActive(false);
        }
        else
        {
            select.SetActive(true);
        }
	}
    void OnDisable()
    {
        select.SetActive(false);
    }
}
