/*
 * Decides the interface language on first use of Lang: a "Locale=" line in tuning.txt beside the
 * executable may replace the thread culture, and IsEng is false only for ru-RU or uk-UA.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace PandoraBox
{
    public static class Lang
    {
        public static bool IsEng;

        static Lang()
        {
            IsEng = true;
            var curCulture = Thread.CurrentThread.CurrentCulture;

            // A missing file or an unknown culture name is swallowed, which keeps the current
            // culture.
            try
            {
                var locStr = File.ReadAllLines(Path.Combine(Application.StartupPath, "tuning.txt")).FirstOrDefault(x => x.StartsWith("Locale="));
                if (locStr != null)
                {
                    curCulture = CultureInfo.GetCultureInfo(locStr.Replace("Locale=", ""));
                    Thread.CurrentThread.CurrentCulture = curCulture;
                    Thread.CurrentThread.CurrentUICulture = curCulture;
                }
            }
            catch { }

            if (curCulture.Name == "ru-RU" || curCulture.Name == "uk-UA") IsEng = false;

        }
    }
}
