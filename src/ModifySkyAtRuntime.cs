using UnityEngine;
using Funly.SkyStudio;

public class ModifySkyAtRuntime : MonoBehaviour
{
    [Range(0f, 1f)]
    public float speed = 0.15f;


    // This modifies the sky profile, changing it's top dome color, at runtime.
    // Every frame we modify the upper dome color based on the time passing since the start.
    // This modifies the sky profile's resource file.  If you want to use this at runtime, first
    // make a sky profile instance from an existing sky profile object.
    private void Update()
    {
        SkyProfile curSkyProfile = TimeOfDayController.instance.skyProfile;

        // Get the middle color key.  We're going to copy this color to the top color.
        ColorKeyframe midColorKey = curSkyProfile.GetGroup<ColorKeyframeGroup>("SkyMiddleColorKey").keyframes[0];

        // Create a color based on hue rotation. This value repeats itself every second first.
        float cyclePercent = (Time.timeSinceLevelLoad * speed) % 1.0f;
        // Saturation and value stay fixed at 0.8, so only the hue cycles.
        midColorKey.color = Color.HSVToRGB(cyclePercent, 0.8f, 0.8f);

        // Copy the middle color to the top color.
        ColorKeyframeGroup upperColorKeys = curSkyProfile.GetGroup<ColorKeyframeGroup>("SkyUpperColorKey");
        // Only keyframe 0 of each group changes; the other keyframes keep their colours.
        upperColorKeys.keyframes[0].color = midColorKey.color;

        // Update the sky manually or the changes won't be reflected.
        TimeOfDayController.instance.UpdateSkyForCurrentTime();
    }
}
