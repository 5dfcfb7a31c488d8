/*
 * Turns user-written C# source into a live IPluginMacro. The source is compiled in memory against
 * core framework assemblies and this program's assembly, with extra references taken from
 * "//#Include:" lines. Compile problems surface as UserMacroCompileException. Tracer lets macro
 * code report a value by throwing UserMacroTraceException with its text.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace PandoraBox
{
    public class UserMacroCompileException : Exception
    {
        public CompilerErrorCollection Errors;
        public UserMacroCompileException(CompilerErrorCollection errors)
        {
            Errors = errors;
        }
    }

    public static class Tracer
    {
        public static void Trace(object variable)
        {
            throw new UserMacroTraceException(variable.ToString());
        }
    }

    public class UserMacroTraceException : Exception
    {
        public UserMacroTraceException(string message) : base(message) { }
    }

    public static class UserMacroCompileHelper
    {
        public static IPluginMacro Compile(string source)
        {
            var compiler = new Microsoft.CSharp.CSharpCodeProvider(new Dictionary<string, string>() { { "CompilerVersion", "v4.0" } });
            var p = new CompilerParameters();
            p.CompilerOptions = "/target:library /optimize+";
            p.GenerateExecutable = false;
            p.GenerateInMemory = true;
            p.IncludeDebugInformation = false;
            p.ReferencedAssemblies.AddRange(new string[] { "mscorlib.dll", "System.dll", "System.Xml.dll", "System.Core.dll", typeof(UserMacroCompileHelper).Assembly.Location });


            // Each "//#Include:" line names an assembly path, which is added as a reference and
            // copied into the working directory under its bare file name.
            foreach (Match match in Regex.Matches(source, @"//#Include:(.*)", RegexOptions.Multiline))
            {
                p.ReferencedAssemblies.Add(match.Groups[1].Value.Trim());
                CopyReferencedFile(match.Groups[1].Value.Trim());
            }

            var r = compiler.CompileAssemblyFromSource(p, source);
            // Any entry in the collection, warnings included, aborts and hands every entry to the
            // caller.
            if (r.Errors.Count > 0)
            {
                throw new UserMacroCompileException(r.Errors);
            }
            // The first type in the compiled assembly must implement IPluginMacro and have a
            // parameterless constructor, or this throws.
            return (IPluginMacro)Activator.CreateInstance(r.CompiledAssembly.GetTypes()[0]);
        }

        static void CopyReferencedFile(string file)
        {
            try
            {
                File.Copy(file, new FileInfo(file).Name, true);
            }
            catch { }
        }
    }
}
