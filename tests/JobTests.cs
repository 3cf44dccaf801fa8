/*
 * Runs each job of the program and checks what it shows, what it leaves in the shared
 * Program.output buffer and Program.loadFile, and the files it writes to output/. Most tests call
 * a menu method in-process through Type, which swaps the console's input for scripted lines and
 * its output for a StringWriter. The two start-up tests instead launch the built program as a
 * child process through Start. Console and Program's fields are process-wide, so each assertion
 * reads what the job just left there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace CaesarShift.Tests
{
    /// <summary>
    /// Each job as the program runs it: typed lines go in through the console, and the menus and
    /// Task.Input are called as the main menu and the prompts call them.
    /// </summary>
    public class JobTests
    {
        static readonly string programFolder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
        // The build makes output/ beside the program; this copy of the program sits in the tests' folder.
        static readonly string outputFolder = Directory.CreateDirectory(Path.Combine(programFolder, "output")).FullName;

        static string Type(Action prompt, params string[] lines)
        {
            StringWriter screen = new StringWriter();
            // Every typed line ends in a newline, the last one too, so each ReadLine the job makes
            // is answered as if Enter were pressed. The console is not restored afterwards.
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(screen);
            prompt();
            return screen.ToString();
        }

        // script gives the program a terminal of its own, as a user's would be.
        static string Start(string file, string typed)
        {
            string command = "mono '" + typeof(Program).Assembly.Location + "' '" + file + "'";
            ProcessStartInfo start = new ProcessStartInfo("script", "-qec \"" + command + "\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["TERM"] = "xterm";
            using (Process program = Process.Start(start))
            {
                program.StandardInput.Write(typed);
                program.StandardInput.Close();
                // Input is written and closed first, and all output is read before WaitForExit, so
                // the child does not block on a full pipe while the test waits for it to exit.
                string screen = program.StandardOutput.ReadToEnd();
                Assert.True(program.WaitForExit(30000));
                Assert.Equal(0, program.ExitCode);
                return screen;
            }
        }

        [Fact]
        public void StartLoadsTheFileBeforeTheMenuAndSevenExits()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "Hello\nWorld\n");

            // The loaded text reaches encryption with key 3: "helloworld" shifted back three and
            // grouped in fives gives "ebiil tloia".
            string screen = Start(file, "\n1\n\\f\n3\n\n7\n");

            Assert.True(screen.IndexOf("File Opened") < screen.IndexOf("Main Menu"));
            Assert.Contains("ebiil tloia", screen);
        }

        [Fact]
        public void StartWithAMissingFileStillOpensTheMenuAndKeepsTheReason()
        {
            // The folder does not exist, so the reason shown is a DirectoryNotFoundException, and
            // the menu still opens after it.
            string screen = Start(Path.Combine(Path.GetTempPath(), "missing", "file.txt"), "\n\\e\n\n7\n");

            Assert.True(screen.IndexOf("Could not open file") < screen.IndexOf("Main Menu"));
            Assert.Contains("DirectoryNotFoundException", screen);
        }

        [Fact]
        public void EncryptAsksAgainForAKeyThatIsNotANumber()
        {
            string screen = Type(Menu.EncryptMenu, "Hello World", "three", "3", "");

            Assert.Contains("Please enter a valid key!", screen);
            Assert.Equal("ebiil tloia", Program.output[0]);
            // Only the first buffer slot is filled, and slot 25 is left empty, so the buffer holds
            // at least 26 lines.
            Assert.Equal("", Program.output[25]);
        }

        [Fact]
        public void DecryptShiftsForward()
        {
            Type(Menu.DecryptMenu, "ebiil tloia", "3", "");

            Assert.Equal("helloworld", Program.output[0]);
        }

        [Fact]
        public void BruteForceFillsTheBufferWithEveryKey()
        {
            // Key 23 shifts each letter forward 23, which is the same as back 3, so "khoor"
            // becomes "hello".
            Type(Menu.BruteDecrypt, "khoor", "");

            for (int key = 0; key < 26; key++)
                Assert.StartsWith(key + "\t", Program.output[key]);
            Assert.Equal("23\thello", Program.output[23]);
        }

        [Fact]
        public void FrequencyAnalysisTakesTheCommonestLetterForE()
        {
            // The letter h occurs eight times, so it is taken for e, which is a shift of three.
            // The result has no spaces.
            string screen = Type(Menu.FreqMenu, "wkh wuhh vhhv wkh ehh", "");

            Assert.Equal("thetreeseesthebee", Program.output[0]);
            Assert.Contains("thetreeseesthebee", screen);
        }

        [Fact]
        public void LoadFileTakesAQuotedPath()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "first line\nsecond line\n");

            Type(Menu.OpenMenu, "\"" + file + "\"", "");

            // The quotes around the path are stripped, and the file's lines are joined with
            // nothing between them.
            Assert.Equal("first linesecond line", Program.loadFile);
        }

        [Fact]
        public void LoadFileWithABadPathTellsWhyOnE()
        {
            string screen = Type(Menu.OpenMenu, "/no/such/folder/file.txt", "\\e", "");

            Assert.Contains("Could not open file", screen);
            Assert.Contains("/no/such/folder/file.txt", Program.output[0]);
            Assert.Contains(Program.output[0], screen);
        }

        [Fact]
        public void HelpOpensFromAnyPrompt()
        {
            string screen = Type(() => Task.Input(), "\\h", "");

            Assert.Contains("\\w\tSave Output as web page", screen);
        }

        [Fact]
        public void SaveWritesTheBufferToATextFileNamedAfterTheTime()
        {
            string[] before = Directory.GetFiles(outputFolder);
            // The name is checked against the time both before and after the job, because the
            // clock may pass a second boundary while the job runs.
            string startTime = DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss");

            Type(Menu.BruteDecrypt, "khoor", "\\s");

            // Single requires this job to have written exactly one new file.
            string saved = Directory.GetFiles(outputFolder).Except(before).Single();
            Assert.Contains(Path.GetFileNameWithoutExtension(saved), new[] { startTime, DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") });
            Assert.Equal(".txt", Path.GetExtension(saved));
            string[] lines = File.ReadAllLines(saved);
            // The file has one line for each key, from 0 to 25.
            Assert.Equal(26, lines.Length);
            Assert.Equal("23\thello", lines[23]);
        }

        [Fact]
        public void WebSavesAPageLinkingTheStylesheet()
        {
            string[] before = Directory.GetFiles(outputFolder);

            Type(Menu.DecryptMenu, "ebiil", "3", "\\w");

            string page = File.ReadAllText(Directory.GetFiles(outputFolder).Except(before).Single());
            Assert.Contains("<p>hello</p>", page);
            Assert.Contains("<link rel=\"stylesheet\" type=\"text/css\" href=\"../mainstyle.css\">", page);
            // The page links a stylesheet one folder up, so that file has to exist beside output/.
            Assert.True(File.Exists(Path.Combine(outputFolder, "..", "mainstyle.css")));
        }
    }
}
