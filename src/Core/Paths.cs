using System;
using System.IO;

namespace Core
{
    /// <summary>
    /// The program's folders, each under the program folder and created the first time it is asked
    /// for.
    /// </summary>
    public class Paths
    {
        public string getUpdatePath() { return GetFolder("Updates"); }
        public string getHelpPath() { return GetFolder("Help"); }
        public string getProfilePath() { return GetFolder("Profiles"); }
        public string getDataPath() { return GetFolder("Data"); }
        public string getImagePath() { return GetFolder("Images"); }
        public string getPluginPath() { return GetFolder("Plugins"); }

        private static string GetFolder(string name)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
