using System;

namespace CaesarShift
{
    /// <summary>
    /// Holds state shared by every menu: the loaded file text, the 26-line output buffer that \s
    /// and \w save, and the last error text shown by \e.
    /// </summary>
    class Program
    {
        public static string loadFile;
        public static string[] output = new string[26];
        public static string errMsg;

        static void Main(string[] args)
        {
            try
            {
                Console.SetWindowSize(80, Console.WindowHeight);
                Console.BufferWidth = 80;
            }
            catch (Exception e)
            {
                // A terminal that cannot be resized keeps its size; the reason is kept for \e.
                errMsg = Convert.ToString(e);
            }
            


            if (args.Length == 0)
            {
                Menu.MainMenu();
            }
            else
            {


                // A file path given on the command line is loaded before the menu opens, so \f can
                // use it straight away.
                try
                {
                    loadFile = Task.Open(args[0]);
                }
                catch (Exception e)
                {
                    // As in File Load: the menu still opens, and the reason is kept for \e.
                    errMsg = Convert.ToString(e);
                    Console.ForegroundColor = ConsoleColor.DarkGray;
                    Console.WriteLine("Could not open file");
                    Console.WriteLine("To get a more detailed error message type \"\\e\" and press enter before doing any more Caeser shifts");
                    Console.WriteLine("Press any key to continue...");
                    Task.Input();
                }

                Menu.MainMenu();
            }
        }
    }
}
