/*
 * Two seconds after Start, drains this object's UISprite fill each frame and disables the video
 * button's UIButton once the fill reaches zero.
 */
using UnityEngine;

public class Disable_Fill : MonoBehaviour
{
    public GameObject video_btn;
    bool now;
    void Start()
    {
        Invoke("Go", 2);

    }

    void Go()
    {
        now = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (now)
        {
            // The fill drops 0.007 per frame, so a full fill of 1 empties in about 143 frames,
            // whatever the frame rate.
            GetComponent<UISprite>().fillAmount -= 0.007f;
            if (GetComponent<UISprite>().fillAmount <= 0)
            {
                video_btn.GetComponent<UIButton>().enabled = false;
            }
        }
    }
}
