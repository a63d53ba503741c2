/*
 * Playback direction whose values are +1 and -1, so it can serve as a step sign.
 */
namespace FENNORIO.Common
{
    public enum LogPlaybackDirections
    {
        Forward = 1,
        Backward = -1,
    }
}
