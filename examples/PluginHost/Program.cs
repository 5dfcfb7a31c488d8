// Example host: loads the plug-in assembly named on the command line and calls
// ContentBox.Program.Exec by reflection, as the program that loads the plug-in does.
using System.Reflection;

namespace PluginHost
{
    class Program
    {
        static void Main(string[] args)
        {
            Assembly.LoadFrom(args[0]).GetType("ContentBox.Program").GetMethod("Exec").Invoke(null, new object[] { new object[0] });
        }
    }
}
