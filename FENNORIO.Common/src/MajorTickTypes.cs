/*
 * Major tick mode, automatic or custom, numbered from 1 so zero matches neither.
 */
namespace FENNORIO.Common
{
    public enum MajorTickTypes
    {
        Automatic = 1,
        Custom = 2,
    }
}
