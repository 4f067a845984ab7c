/*
 * Each frame, shows either the TCoins or the TotalGold saved count in this object's UILabel,
 * chosen by SilversCoins.
 */
using UnityEngine;

public class MyTotalSilverGoldcoins : MonoBehaviour {
    
    public bool SilversCoins;
    void Update () {
        if(SilversCoins == true)
        {
            GetComponent<UILabel>().text = PlayerPrefs.GetInt("TCoins").ToString();
        }
        else
        {
            GetComponent<UILabel>().text = PlayerPrefs.GetInt("TotalGold").ToString();
        }
	}
}
