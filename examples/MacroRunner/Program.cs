// Example of the program that runs user macros: MacroRunner MACRO_FILE TEMPLATE KEY...
// compiles the macro file and prints its output for each key.
using System;
using System.IO;
using System.Linq;
using PandoraBox;

namespace MacroRunner
{
    class Program
    {
        static int Main(string[] args)
        {
            var keys = args.Skip(2).ToArray();
            try
            {
                var macro = UserMacroCompileHelper.Compile(File.ReadAllText(args[0]));
                Console.WriteLine(macro.Name + " " + macro.Level);
                var allKeys = keys.Select((key, i) => new PageInfo { N = i, Name = key }).ToList();
                for (var i = 0; i < keys.Length; i++)
                {
                    Console.WriteLine(macro.Execute(args[1], new PluginMacroArgs { I = i, N = keys.Length, Key = keys[i], AllKeys = allKeys }));
                }
                return 0;
            }
            catch (UserMacroCompileException e)
            {
                foreach (var error in e.Errors) Console.WriteLine(error);
            }
            catch (UserMacroTraceException e)
            {
                Console.WriteLine(e.Message);
            }
            return 1;
        }
    }
}
