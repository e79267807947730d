using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace DevuvuzelatorUI.Tests
{
    public class ProgramTests
    {
        private static readonly Assembly Program = typeof(Settings).Assembly;

        //Starts the built program with one switch, a HOME of its own and no display, and returns the
        //Debug value that it stored there (Mono keeps HKCU as files under $HOME/.mono/registry)
        private static string StartWithSwitch(string Home, string Switch)
        {
            ProcessStartInfo Start = new ProcessStartInfo("mono", "\"" + Program.Location + "\" " + Switch);
            Start.UseShellExecute = false;
            Start.EnvironmentVariables["HOME"] = Home;
            Start.EnvironmentVariables.Remove("DISPLAY");
            using (Process Run = Process.Start(Start))
            {
                Assert.True(Run.WaitForExit(60000));
                Assert.Equal(0, Run.ExitCode);
            }
            string Values = Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "devuvuzelator", "values.xml");
            return XDocument.Load(Values).Root.Elements("value").Single(Value => (string)Value.Attribute("name") == "Debug").Value;
        }

        [Fact]
        public void DebugSwitchesStoreTheSettingAndExitWithoutAWindow()
        {
            string Home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Home);
            Assert.Equal("1", StartWithSwitch(Home, "/enabledebug"));
            Assert.Equal("0", StartWithSwitch(Home, "/disabledebug"));
            Directory.Delete(Home, true);
        }

        [Fact]
        public void ExtractionWritesTheEmbeddedDllAndReportsAFailedWrite()
        {
            MethodInfo Extract = Program.GetType("DevuvuzelatorUI.Program").GetMethod("ExtractDllPayload", BindingFlags.NonPublic | BindingFlags.Static);
            string OutputFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");

            Assert.True((bool)Extract.Invoke(null, new object[] { OutputFile }));
            MemoryStream Embedded = new MemoryStream();
            Program.GetManifestResourceStream("DevuvuzelatorUI.Devuvuzelator.dll").CopyTo(Embedded);
            Assert.Equal(Embedded.ToArray(), File.ReadAllBytes(OutputFile));
            File.Delete(OutputFile);

            Assert.False((bool)Extract.Invoke(null, new object[] { Path.Combine(OutputFile, "missing", "Devuvuzelator.dll") }));
        }
    }
}
