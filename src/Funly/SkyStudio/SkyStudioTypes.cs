/*
 * Declares the contract for sky modules updated by time of day, along with the curve and direction
 * options for interpolation.
 */
namespace Funly.SkyStudio
{
    public interface ISkyModule
    {
        void UpdateForTimeOfDay(SkyProfile skyProfile, float timeOfDay);
    }

    public enum InterpolationCurve
    {
        Linear = 0,
        EaseInEaseOut = 1,
    }

    public enum InterpolationDirection
    {
        Auto = 0,
        Foward = 1,
        Reverse = 2,
        ShortestPath = 3,
    }
}
