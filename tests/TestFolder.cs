using System;
using System.IO;

namespace Extensions.Tests
{
    /// <summary>Folders and files the tests write for the code under test.</summary>
    internal static class TestFolder
    {
        public static string New()
        {
            string folder = Path.Combine(Path.GetTempPath(), "extensions-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The code joins Windows paths (projectPath + "\\Views\\..."), which Mono maps to folders
        // under MONO_IOMAP=all, as CI runs it (.ci/run); the test writes the file the same way.
        public static string WriteProjectFile(string projectPath, string relativePath, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(projectPath, relativePath.Replace('\\', Path.DirectorySeparatorChar))));
            string file = projectPath + "\\" + relativePath;
            File.WriteAllText(file, content);
            return file;
        }
    }
}
