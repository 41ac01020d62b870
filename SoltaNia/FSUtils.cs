/*
 * Builds file-system paths relative to the folder of the running assembly, both for the plug-in
 * DLLs that getDllList finds and for family files under a Families subfolder.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SoltaNia
{
    public class FSUtils
    {
        public static string getAssemblyPath() {
            // The trailing separator lets callers append subfolder and file names directly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
        }

        public static List<string> getDllList() {
            string dllSubDir = getAssemblyPath() + _getDllsSubDir();
            // The DLL subfolder is empty, so the search covers the assembly folder and every
            // folder below it for names matching hwl*.dll.
            List<string> dllFiles = new List<string>(Directory.EnumerateFiles(dllSubDir, "hwl*.dll", SearchOption.AllDirectories));
            return dllFiles;
        }

        public static string getFamilyFullPath(string familyFileName) {
            return getAssemblyPath() + _getFamiliesSubDir() + familyFileName;
        }

        private static string _getFamiliesSubDir() {
            return "Families" + Path.DirectorySeparatorChar;
        }

        private static string _getDllsSubDir() {
            return "";
        }
    }

}
