/*
 * Finds which interface languages are installed by treating each subfolder of the startup folder
 * whose name is a culture name as a language, with English always first. The list is built on the
 * first read of INSTALLED_LANGUAGES and then reused for the rest of the process.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PM1406.Utils
{
    public static class Localization
    {
        #region fields

        private static List<CultureInfo> _INSTALLED_LANGUAGES;
        private static readonly string _APPLICATION_STARTUP_PATH = Application.StartupPath +
                                                                   Path.DirectorySeparatorChar;

        #endregion

        #region accessor methods

        public static List<CultureInfo> INSTALLED_LANGUAGES
        {
            get
            {
                if (_INSTALLED_LANGUAGES == null)
                {
                    _READ_LANGUAGES();
                }
                return _INSTALLED_LANGUAGES;
            }
        }

        #endregion

        #region private helper methods

        private static void _READ_LANGUAGES()
        {
            var directories = Directory.GetDirectories(_APPLICATION_STARTUP_PATH);
            _INSTALLED_LANGUAGES = new List<CultureInfo> { new CultureInfo("en") };
            foreach (var dir in directories.Select(directory => new DirectoryInfo(directory)))
            {
                try
                {
                    // A folder name that CultureInfo rejects throws and is skipped, so only
                    // accepted culture names such as de end up in the list.
                    _INSTALLED_LANGUAGES.Add(new CultureInfo(dir.Name));
                }
                catch
                {
                    //ignore path on false direcotry names
                }
            }
        }
        #endregion
    }
}
