using UnityEngine;

public class Gameplayneonlightchange : MonoBehaviour
{
    public bool lensflareaccess;
    int colorIndex;
    // Use this for initialization
    void Start()
    {
        Invoke("ColorChange", 0.3f);
    }


    /// <summary>
    /// Cycles colorIndex through 0..9 every 0.2 s, so Allneonlightcolors needs at least ten entries; the
    /// first call uses index 1.
    /// </summary>
    void ColorChange()
    {
        if (colorIndex < 9)
        {
            colorIndex++;
        }
        else
        {
            colorIndex = 0;
        }


        // lensflareaccess picks which component takes the colour: the projector material or the
        // lens flare.
        if (!lensflareaccess)
        {
            gameObject.GetComponent<Projector>().material.color = GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Store_car_assets>().Allneonlightcolors[colorIndex];
        }
        else
        {
            gameObject.GetComponent<LensFlare>().color = GameObject.FindGameObjectWithTag("RaceManager").GetComponent<Store_car_assets>().Allneonlightcolors[colorIndex];
        }


       
        Invoke("ColorChange", 0.2f);
    }
}
