/*
 * Visual style names with implicit values from 0, so Unknown is the default.
 */
namespace FENNORIO.Common
{
    public enum VisualStyles
    {
        Unknown,
        Blue,
        Black,
        Silver,
    }
}
