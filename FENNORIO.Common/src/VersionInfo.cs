/*
 * Holds a constant version string; as a const it is compiled into referencing code.
 */
using System;

namespace FENNORIO.Common
{
    public static class VersionInfo
    {
        public const string  Version = "1.2";
    }
}
