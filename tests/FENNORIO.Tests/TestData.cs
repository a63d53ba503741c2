using System;
using System.IO;

namespace FENNORIO.Tests
{
    internal static class TestData
    {
        /// <summary>
        /// The path of a file in the repository's data/ folder.
        /// </summary>
        public static string Path(string name)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(System.IO.Path.Combine(folder, "data")))
                folder = System.IO.Path.GetDirectoryName(folder.TrimEnd(System.IO.Path.DirectorySeparatorChar));
            return System.IO.Path.Combine(folder, "data", name);
        }
    }
}
