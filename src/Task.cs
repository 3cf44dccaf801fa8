/*
 * Reads every console line through Input, which catches backslash commands before handing the text
 * back to the screen that asked. Save and Web write the shared Program.output buffer to disk, as
 * plain text or as an HTML page, in an output folder beside the executable, named after the
 * current date and time to the second. Open reads a text file into one string, which Input hands
 * out again when \f is typed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace CaesarShift
{
    class Task
    {
        /// <summary>
        /// Returns the typed line unchanged unless it is exactly a command. \f returns the loaded
        /// file text instead. \h, \s, \e and \w run their action and then return the command text
        /// itself, which callers treat as ordinary input. \x ends the process before anything is
        /// returned.
        /// </summary>
        public static string Input()
        {
            string UserInput = Console.ReadLine();

            switch (UserInput)
            {
                case "\\x":
                    Environment.Exit(0);
                    break;
                case "\\h":
                case "\\?":
                case "\\help":
                    Menu.HelpMenu();
                    break;
                case "\\s":
                    Save();
                    break;
                case "\\f":
                    UserInput = Program.loadFile;
                    break;
                case "\\e":
                    Menu.ErrMenu();
                    break;
                case "\\w":
                    Web();
                    break;
            }

            return UserInput;
        }

        public static void Save()
        {
            // Writes all 26 buffer slots, including empty ones, to an output folder next to the
            // executable, named after the date and time to the second (24-hour hours).
            File.WriteAllLines(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\output\\" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + ".txt", Program.output);
        }

        /// <summary>
        /// Strips surrounding double quotes, which a file dragged onto the console may carry, then
        /// joins the lines with no separator, so lines "ab" and "cd" become "abcd". The Caesar
        /// routines drop non-letters in any case. The pause line read at the end is thrown away.
        /// </summary>
        public static string Open(string fileLoc)
        {
            fileLoc = fileLoc.Trim('"');
            string[] lines = File.ReadAllLines(fileLoc);
            string strOut = "";
            foreach(string line in lines)
            {
                strOut += line;
            }
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\nFile Opened, when asked for a string type \\f instead to use the loaded file");
            Console.WriteLine("\nPress Enter to continue...");
            Console.ForegroundColor = ConsoleColor.Gray;
            Input();
            return strOut;
        }

        /// <summary>
        /// Builds the page with one paragraph for each non-null output slot, so slots blanked to ""
        /// still give empty paragraphs. The stylesheet link points one folder up from output, to
        /// mainstyle.css beside the executable.
        /// </summary>
        public static void Web()
        {
            string file = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\output\\" + "Web-" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + ".html";
            List<string> html = new List<string>();
            
            html.Add("<!doctype html>");
            html.Add("<html>");
            html.Add("\t<head>");
            html.Add("\t\t<title>\\Web-" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + "</title>");
            html.Add("\t\t<meta charset=\"utf-8\"/>");
            html.Add("\t\t<meta http-equiv=\"Content-type\" content=\"text/html; charset=utf-8\"/>"); 
            html.Add("\t\t<link rel=\"stylesheet\" type=\"text/css\" href=\"../mainstyle.css\">");
            html.Add("\t</head>");
            html.Add("\t<body>");
            html.Add("\t\t<header>");
            html.Add("\t\t\t<h1>Caesar Shift</h1>");
            html.Add("\t\t</header>");
            html.Add("\t\t<div id=\"container\">");
            foreach (string s in Program.output)
            {
                if(s != null)
                    html.Add("\t\t\t<p>" + s + "</p>");
            }
            html.Add("\t\t</div>");
            html.Add("\t</body>");
            html.Add("</html>");

            File.WriteAllLines(file, html);
            try
            {
                // Opens the page with the system's default handler. If that fails, only the
                // exception message, not the full text, is kept for \e.
                System.Diagnostics.Process.Start(file);
            }
            catch (Exception e)
            {
                Console.WriteLine("Unable to open web browser");
                Console.WriteLine("use \\e to view full error message");
                Program.errMsg = e.Message;
                for (int i = 1; i < 26; i++)
                {
                    Program.output[i] = "";
                }
            }

        }

    }
}
