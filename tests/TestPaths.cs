using System;
using System.IO;

internal static class TestPaths
{
    /// <summary>The folder the tests run from.</summary>
    public static string Bin
    {
        get { return AppDomain.CurrentDomain.BaseDirectory; }
    }

    /// <summary>The repository root, the folder holding src/ and build/.</summary>
    public static string Repo
    {
        get
        {
            string dir = Bin;
            while (!File.Exists(Path.Combine(dir, "src", "Assembly-CSharp.csproj")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
