/*
 * Tests macro compilation, tracing and Rnd in-process, and runs MacroRunner as a child process in
 * fresh folders to check the sample macro's language and the //#Include line. Macro is a
 * string.Format template whose {0} becomes the body of Execute, so its own braces are doubled.
 */
using System.IO;
using System.Linq;
using PandoraBox;
using Xunit;

namespace Tests
{
    public class PandoraBoxTests
    {
        const string Macro = "public class M : PandoraBox.IPluginMacro {{ public string Name {{ get {{ return \"m\"; }} }} public ushort Level {{ get {{ return 3; }} }} public string Execute(string t, PandoraBox.PluginMacroArgs a) {{ {0} }} }}";

        // MacroRunner copied beside a tuning.txt, as Lang reads it once per process.
        static string RunSample(string tuning)
        {
            var dir = Child.Folder("MacroRunner.exe", "PandoraBox.dll");
            // With null, no tuning.txt is written, and the theory expects English in that case.
            if (tuning != null) File.WriteAllText(Path.Combine(dir, "tuning.txt"), tuning);
            string output;
            Assert.Equal(0, Child.Run(dir, Path.Combine(dir, "MacroRunner.exe"), "\"" + Path.Combine(Child.Base, "SampleMacro.cs") + "\" \"<p>[macro]</p>\" apple pear", out output));
            return output;
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("Locale=ru-RU", false)]
        [InlineData("Locale=uk-UA", false)]
        [InlineData("Other=1\nLocale=de-DE\nLocale=ru-RU", true)]
        [InlineData("Locale=xx-bad", true)]
        public void RunnerExecutesSampleInTheLanguageOfTuning(string tuning, bool isEng)
        {
            // Output is the macro name and level, then one line per key in order: apple, then
            // pear.
            var lines = RunSample(tuning).Split('\n');
            Assert.Equal("Sample 1", lines[0]);
            Assert.StartsWith("<p>pear (", lines[2]);
            // Only apple's line is checked for language; as the first of two keys it reads "(1 of
            // 2)".
            Assert.Equal(isEng, lines[1].StartsWith("<p>apple (1 of 2), see also "));
        }

        [Fact]
        public void IncludeReferencesAssemblyAndCopiesItToWorkingFolder()
        {
            var dir = Child.Folder("MacroRunner.exe", "PandoraBox.dll");
            File.WriteAllText(Path.Combine(dir, "m.cs"), "//#Include: " + Path.Combine(Child.Base, "xunit.abstractions.dll") + "\n" + string.Format(Macro, "return typeof(Xunit.Abstractions.ITest).FullName;"));
            string output;
            Assert.Equal(0, Child.Run(dir, Path.Combine(dir, "MacroRunner.exe"), "m.cs t k", out output));
            Assert.Contains("Xunit.Abstractions.ITest", output);
            // Besides being referenced, the included assembly must end up copied into the working
            // folder.
            Assert.True(File.Exists(Path.Combine(dir, "xunit.abstractions.dll")));
        }

        [Fact]
        public void ErrorOrWarningThrowsWithTheErrors()
        {
            // A missing semicolon is an error, while an unused local (CS0168) is only a warning,
            // yet Compile still throws with it as the single entry.
            var error = Assert.Throws<UserMacroCompileException>(() => UserMacroCompileHelper.Compile(string.Format(Macro, "return t")));
            Assert.False(error.Errors[0].IsWarning);
            var warning = Assert.Throws<UserMacroCompileException>(() => UserMacroCompileHelper.Compile(string.Format(Macro, "int unused; return t;")));
            Assert.Equal("CS0168", warning.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Single().ErrorNumber);
            Assert.True(warning.Errors[0].IsWarning);
        }

        [Fact]
        public void TraceAbortsMacroWithTheValueText()
        {
            var macro = UserMacroCompileHelper.Compile(string.Format(Macro, "PandoraBox.Tracer.Trace(a.N); return t;"));
            // Trace stops Execute by throwing, with the traced value's text, here 42, as the
            // message.
            Assert.Equal("42", Assert.Throws<UserMacroTraceException>(() => macro.Execute("t", new PluginMacroArgs { N = 42 })).Message);
        }

        [Fact]
        public void RndBoundsAreInclusiveAndReversedAsDocumented()
        {
            Assert.Equal(4, Rnd.Next(4, 4));
            // A thousand draws make every value of the small range very likely to appear; Next(5,
            // 2) is expected to give only 3 and 4.
            var range = Enumerable.Range(0, 1000).Select(i => Rnd.Next(1, 3)).Distinct().OrderBy(x => x);
            var reversed = Enumerable.Range(0, 1000).Select(i => Rnd.Next(5, 2)).Distinct().OrderBy(x => x);
            Assert.Equal(new[] { 1, 2, 3 }, range);
            Assert.Equal(new[] { 3, 4 }, reversed);
        }
    }
}
