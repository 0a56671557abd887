/*
 * Runs the preprocessor executable as a child process and checks its console output and the files
 * it leaves beside the source. Each test instance gets its own temporary folder with a lib
 * subfolder, made in the constructor and deleted in Dispose. Every build or deploy test calls
 * Prepare first. Its first build only writes iRite.settings.json, which Prepare then edits to
 * choose the method and point at the device. Deploy tests start a StandInDevice over TCP or a
 * pseudo-terminal and compare what it received with the lines of the .cod file the build wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using IndicatorStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Preprocessor.Tests
{
    /// <summary>
    /// The iRite preprocessor's jobs, run as the program itself from bin/iRitePreprocessor with the
    /// compiler stand-in as compiler root (bin/iRiteCompiler/1280Compiler/compile.exe) and the indicator
    /// stand-in as the device.
    /// </summary>
    public class PreprocessorTests : IDisposable
    {
        /// <summary>
        /// The parent of the folder holding the test assembly. The preprocessor, the compiler root,
        /// the stubs and the child's working directory are all resolved from it.
        /// </summary>
        private static readonly string Bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PreprocessorTests).Assembly.Location), ".."));
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets a fresh, randomly named
        /// folder.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Worked count: 7 lines here, less the #include line, plus the 3 non-comment lines of
        /// Display gives 9 lines. This is where the tests' cod length of 9 and the last key P0009
        /// come from.
        /// </summary>
        private const string Program =
            "program Hello;\n" +
            "#include lib/display.iri\n" +
            "handler SP1Activate;\n" +
            "begin\n" +
            "  Show(\"Hi\");\n" +
            "end;\n" +
            "end Hello;\n";

        private const string Display =
            "-- display helpers\n" +
            "procedure Show(s : string);\n" +
            "begin\n" +
            "end;\n";

        public PreprocessorTests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "lib"));
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        private string Source => Path.Combine(m_folder, "prog.src");

        /// <summary>
        /// Starts the current process's own executable with the preprocessor exe as its first
        /// argument, then the quoted source path, the compiler root and the operation.
        /// </summary>
        private string Run(string operation, string ldPreload = null)
        {
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                "\"" + Path.Combine(Bin, "iRitePreprocessor", "iRitePreprocessor.exe") + "\" \"" + Source + "\" \"" +
                Path.Combine(Bin, "iRiteCompiler") + "\" " + operation)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Bin
            };
            // Asks Mono to match file paths regardless of case and separator style, so paths
            // written in Windows form resolve.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Only the serial deploy test passes a library to preload into the child.
            if (ldPreload != null)
                start.EnvironmentVariables["LD_PRELOAD"] = ldPreload;
            using (var process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so a full pipe cannot stall
                // the child. A run over two minutes, or a nonzero exit code, fails the test; even
                // a failed compile is expected to exit with 0.
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>Writes the sources, runs the first time (which writes the settings file) and points the settings at the device.</summary>
        private void Prepare(string program, string method = "TCP", int tcpPort = 0, string comPort = null)
        {
            File.WriteAllText(Source, program);
            File.WriteAllText(Path.Combine(m_folder, "lib", "display.iri"), Display);
            // This is the first run in the folder, so it only creates the settings file; the file
            // must exist before it can be read and edited.
            Run("build");
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(m_folder, "iRite.settings.json")));
            settings["Method"] = method;
            settings["TCP"]["ipaddress"] = "127.0.0.1";
            // The port is stored as a string; RS232 tests leave it at 0.
            settings["TCP"]["tcpport"] = tcpPort.ToString();
            // The serial port is overwritten only when given, so TCP tests keep the file's
            // default.
            if (comPort != null)
                settings["RS232"]["comport"] = comPort;
            File.WriteAllText(Path.Combine(m_folder, "iRite.settings.json"), settings.ToString());
        }

        /// <summary>
        /// Uppercase hex of the UTF-8 bytes with BitConverter's dashes removed: "Hi" gives "48-69",
        /// then "4869". This matches the values the .cod lines carry.
        /// </summary>
        private static string Hex(string text) => BitConverter.ToString(Encoding.UTF8.GetBytes(text)).Replace("-", "");

        [Fact]
        public void FirstRunWritesTheSettingsFileAndStops()
        {
            File.WriteAllText(Source, Program);

            var output = Run("build");

            Assert.Contains("Created deployment settings file", output);
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(m_folder, "iRite.settings.json")));
            Assert.Equal("TCP", (string)settings["Method"]);
            Assert.Equal("1280", (string)settings["TCP"]["indicator"]);
            Assert.Equal("COM1", (string)settings["RS232"]["comport"]);
            // No expanded output is written, because the first run stops after creating the
            // settings.
            Assert.False(File.Exists(Path.Combine(m_folder, "prog.src.out")));
        }

        [Fact]
        public void BuildInlinesIncludesAndCompiles()
        {
            Prepare(Program);

            var output = Run("build");

            Assert.Contains("Compile Successful...", output);
            Assert.Contains("*0 error(s)", output);
            // The expanded file starts with a --$START marker naming the source, and each included
            // file gets its own marker. The include path is joined to the folder as written.
            var expanded = File.ReadAllText(Path.Combine(m_folder, "prog.src.out"));
            Assert.StartsWith("--$START  " + Source, expanded);
            Assert.Contains("--$START  " + Path.Combine(m_folder, "lib/display.iri"), expanded);
            Assert.Contains("procedure Show(s : string);", expanded);
            Assert.DoesNotContain("#include", expanded);
            var cod = File.ReadAllLines(Path.Combine(m_folder, "prog.cod"));
            // Each .cod line is "P" plus a four-digit index, "=", and the hex of one program line.
            // The included comment and the #include line do not appear, which leaves 9 lines.
            Assert.Equal("P0001=" + Hex("program Hello;"), cod[0]);
            Assert.Equal("P0002=" + Hex("procedure Show(s : string);"), cod[1]);
            Assert.Equal(9, cod.Length);
            // The compiler's intermediate abc files must not be left in the source folder.
            Assert.False(File.Exists(Path.Combine(m_folder, "abc.src")));
            Assert.False(File.Exists(Path.Combine(m_folder, "abc.cod")));
        }

        [Fact]
        public void IncludeInsideAnIncludedFileIsLeftAndTheCompilerErrorsAreShown()
        {
            Prepare(Program);
            // The included file now starts with its own #include. Only one level is inlined, so
            // the compiler sees the directive and reports it against the included file at 1:1.
            File.WriteAllText(Path.Combine(m_folder, "lib", "display.iri"), "#include more.iri\n" + Display);

            var output = Run("build");

            Assert.Contains(Path.Combine(m_folder, "lib/display.iri") + ":1:1: unknown directive #include", output);
            Assert.Contains("*1 error(s)", output);
            // With a compile error no .cod is produced, and the preprocessor reports that instead
            // of failing.
            Assert.Contains("Intermediate COD file not found...", output);
            Assert.False(File.Exists(Path.Combine(m_folder, "prog.cod")));
        }

        [Fact]
        public void MissingIncludeStopsTheBuildBeforeTheCompiler()
        {
            // Pointing the include at a file that does not exist must stop the run before the
            // compiler is invoked or writes any files.
            Prepare(Program.Replace("lib/display.iri", "lib/absent.iri"));

            var output = Run("build");

            Assert.Contains("*Unable to Process Include File: " + Path.Combine(m_folder, "lib/absent.iri"), output);
            Assert.DoesNotContain("Invoking Compiler", output);
            Assert.False(File.Exists(Path.Combine(m_folder, "abc.src")));
            Assert.False(File.Exists(Path.Combine(m_folder, "ERRORS.txt")));
        }

        [Fact]
        public void DeploySendsTheProgramOverTcp()
        {
            using (var device = new StandInDevice { Echo = true })
            {
                // The port StartTcp returns is the one written into the settings; passing 0 lets
                // the system pick a free port.
                Prepare(Program, "TCP", device.StartTcp(0));
                // Prepare's build only wrote the settings, so this build actually compiles and
                // writes prog.cod for the deploy.
                Run("build");

                var output = Run("deploy");

                Assert.Contains("Compiled output successfully sent.", output);
                var cod = File.ReadAllLines(Path.Combine(m_folder, "prog.cod"));
                // The device must receive KNIX, then PCLR, then every .cod line in order: 2 + 9 =
                // 11 commands.
                Assert.Equal(new[] { "KNIX", "PCLR" }.Concat(cod), device.Commands);
                Assert.Equal(Hex("end Hello;"), device.GetValue("P0009"));
            }
        }

        [Fact]
        public void DeployIsRefusedOutsideSetupMode()
        {
            using (var device = new StandInDevice { Refuse = true })
            {
                Prepare(Program, "TCP", device.StartTcp(0));
                Run("build");

                var output = Run("deploy");

                Assert.Contains("Please place indicator into setup mode or check communication settings.", output);
                // After the device refuses, nothing follows the first command.
                Assert.Equal(new[] { "KNIX" }, device.Commands);
            }
        }

        [Fact]
        public void DeploySendsTheProgramOverRs232()
        {
            // The pseudo-terminal link lives in the test folder, so Dispose removes it with
            // everything else.
            var link = Path.Combine(m_folder, "ttyIND");
            using (var device = new StandInDevice())
            {
                device.StartPty(link);
                Prepare(Program, "RS232", comPort: link);
                Run("build");

                // The serial deploy runs with the preloaded library from bin/stubs.
                var output = Run("deploy", Path.Combine(Bin, "stubs", "libptyshim.so"));

                Assert.Contains("Compiled output successfully sent.", output);
                // The same 11 commands as the TCP deploy: KNIX, PCLR and the 9 program lines.
                Assert.Equal(11, device.Commands.Length);
                Assert.Equal(Hex("program Hello;"), device.GetValue("P0001"));
            }
        }
    }
}
