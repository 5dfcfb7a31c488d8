/*
 * Starts ContentBox.exe with the "-pc" argument, then returns without waiting for it.
 */
namespace ContentProxyChecker
{
    class Program
    {

        static void Main()
        {
            System.Diagnostics.Process.Start("ContentBox.exe", "-pc");
        }
    }
}
