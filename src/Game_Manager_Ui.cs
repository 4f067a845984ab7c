/*
 * Button handler that hides the main panel and shows the loading panel.
 */
using UnityEngine;
public class Game_Manager_Ui : MonoBehaviour
{
    public GameObject main;
    public GameObject load;
    public void career_fun()
    {
        main.SetActive(false);
        load.SetActive(true);
    }
}
