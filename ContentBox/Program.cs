/*
 * Starts a program from the working directory if it exists; otherwise asks the user in Russian and
 * English whether to open an information web page.
 */
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace ContentBox
{
    static class Program
    {
        public static void Exec(params object[] args)
        {
            // Both the check and the launch use a relative path, resolved against the current
            // working directory.
            if (File.Exists("ContentBox.exe"))
            {
                Process.Start("ContentBox.exe");
            }
            else
            {
                // Only Yes opens the page; No or closing the box does nothing.
                if (MessageBox.Show("Данный плагин продается отдельно. Открыть страницу описания? This plugin is on sale separately. Open the description page?", "ContentBox", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    Process.Start("http://vendor.example/contentbox.php");
                }
            }
        }
    }
}
