/*
 * Drives the console interface: a looping main menu sends each choice to a screen that reads text
 * and keys through Task.Input, runs a Caesar routine and prints the result. Every screen that
 * produces a result stores it in the shared Program.output buffer of 26 strings, which the \s and
 * \w commands later write to disk, so each screen blanks the slots it does not fill. Errors from
 * key parsing or file loading go into Program.errMsg for the error screen. Each screen ends by
 * waiting on Task.Input, so commands can still be typed there before control goes back to the main
 * menu.
 */
using System;
using System.Threading.Tasks;

namespace CaesarShift
{
    class Menu
    {
        /// <summary>
        /// Never returns normally: the loop redraws the menu after each screen returns, and the
        /// program ends only through Environment.Exit, from option 7 or from the \x command inside
        /// Task.Input.
        /// </summary>
        public static void MainMenu()
        {
            while (true)
            {

                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Black;
                Console.BackgroundColor = ConsoleColor.Gray;
                Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
                Console.BackgroundColor = ConsoleColor.DarkGray;
                Console.WriteLine("\t\t\t\t  Main Menu\t\t\t\t\t");
                Console.BackgroundColor = ConsoleColor.Black;
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.WriteLine("Welcome, what would you like to do?");
                Console.ForegroundColor = ConsoleColor.DarkGray;
                Console.WriteLine("Select a number and press enter\n");
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.WriteLine("1. Encrypt");
                Console.WriteLine("2. Decrypt");
                Console.WriteLine("3. Brute force Decrypt");
                Console.WriteLine("4. Frequency Analysis");
                Console.WriteLine("5. Load File");
                Console.WriteLine("6. Help");
                Console.WriteLine("7. Exit");
                // Commands such as \h or \s are handled inside Task.Input, which then returns the
                // command text itself. That text matches no case, so the default branch just
                // redraws the menu. Typing \f returns the loaded file's text, which also falls to
                // default unless it is exactly a digit from 1 to 7.
                string UserInput = Task.Input();

                switch (UserInput)
                {
                    case "1":
                        EncryptMenu();
                        break;
                    case "2":
                        DecryptMenu();
                        break;
                    case "3":
                        BruteDecrypt();
                        break;
                    case "4":
                        FreqMenu();
                        break;
                    case "5":
                        OpenMenu();
                        break;
                    case "6":
                        HelpMenu();
                        break;
                    case "7":
                        Environment.Exit(0);
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Reads plain text and a key, encrypts with Caesar.Encrypt and shows the grouped result.
        /// </summary>
        public static void EncryptMenu()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t\tEncrypt Menu\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the string that you wish to encrypt");
            Console.ForegroundColor = ConsoleColor.Gray;
            // The text is read before the key, so \f here makes the loaded file the text to
            // encrypt. Encrypt drops anything that is not a letter, so a command typed here, such
            // as \s, leaves only its letter.
            string UserInput = Task.Input();
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the key you wish to use");

            int key;
            // Repeats until the line parses as an int. Convert.ToInt32 throws on text such as
            // "abc" or on values beyond int range, and the catch records the exception for \e and
            // asks again. A command like \e typed here runs first and then fails to parse, so the
            // prompt simply repeats. A null line, such as \f before any file is loaded, converts
            // to 0.
            while (true)
            {
                try
                {
                    Console.ForegroundColor = ConsoleColor.Gray;
                    key = Convert.ToInt32(Task.Input());
                }
                catch (Exception e)
                {
                    Console.ForegroundColor = ConsoleColor.DarkGray;
                    Console.WriteLine("Please enter a valid key!");
                    Program.errMsg = Convert.ToString(e);
                    continue;
                }
                break;
            }
            
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.Write("\n\t\t\t\tEncrypted text\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.Gray;
            // Encrypt keeps only the letters a to z, with capitals lowered, shifts each back by
            // the key and puts a space after every fifth letter. For example, "Hello World" with
            // key 3 gives "ebiil tloia". Any int key works, because it is reduced into 0 to 25
            // first, so -3 acts as 23.
            Program.output[0] = Caesar.Encrypt(UserInput, key);
            // Slots 1 to 25 may still hold brute-force results from an earlier screen; blanking
            // them stops \s and \w from saving those next to this result.
            for (int i = 1; i < 26; i++)
            {
                Program.output[i] = "";
            }
            Console.WriteLine("\n" + Program.output[0]);
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Press Enter to continue or type a command...");
            Console.ForegroundColor = ConsoleColor.Gray;
            // The line read here is thrown away, so it only pauses. Commands like \s or \w typed
            // here act on the output just stored, before control goes back to the main menu.
            Task.Input();
        }

        /// <summary>
        /// Works like the encrypt screen but uses Caesar.Decrypt, which shifts letters forward by
        /// the key and drops every non-letter, including the spaces Encrypt put in. For example,
        /// "ebiil tloia" with key 3 gives "helloworld".
        /// </summary>
        public static void DecryptMenu()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t\tDecrypt Menu\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the string that you wish to decrypt");
            Console.ForegroundColor = ConsoleColor.Gray;
            // Typing \f here uses the loaded file as the ciphertext, already joined into one line
            // by Task.Open.
            string UserInput = Task.Input();
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the key you wish to use");
            int key;
            while (true)
            {
                try
                {
                    Console.ForegroundColor = ConsoleColor.Gray;
                    // Any integer is accepted; Decrypt reduces it into 0 to 25, so a key of 29
                    // decrypts like 3 and -1 decrypts like 25.
                    key = Convert.ToInt32(Task.Input());
                }
                catch (Exception e)
                {
                    Console.ForegroundColor = ConsoleColor.DarkGray;
                    Console.WriteLine("Please enter a valid key!");
                    Program.errMsg = Convert.ToString(e);
                    continue;
                }
                break;
            }
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.Write("\n\t\t\t\tDecrypted text\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.Gray;
            Program.output[0] = Caesar.Decrypt(UserInput, key);
            Console.WriteLine("\n" + Program.output[0]);
            for(int i = 1; i < 26; i++)
            {
                Program.output[i] = "";
            }
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Press Enter to continue or type a command...");
            Console.ForegroundColor = ConsoleColor.Gray;
            Task.Input();
        }

        /// <summary>
        /// Tries every key from 0 to 25 on the same text and fills all 26 output slots, one per
        /// key, so nothing needs blanking because every slot is overwritten.
        /// </summary>
        public static void BruteDecrypt()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t\tDecrypt Menu\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the string that you wish to decrypt");
            Console.ForegroundColor = ConsoleColor.Gray;
            // The text is read once and reused for all 26 keys.
            string UserInput = Task.Input();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.Write("\n\t\t\t\tEncrypted text\t\t\t\t\t\n");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.Gray;
            for (int i = 0; i <= 25; i++)
            {
                // Each stored line starts with its key and a tab, so a saved text or web file
                // shows which key gave which text. The console line instead prints the key in red,
                // then the stored text with its first two characters removed by Substring.
                Program.output[i] = i + "\t" + Caesar.Decrypt(UserInput, i);
                Console.ForegroundColor = ConsoleColor.Red;
                Console.Write(i);
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.WriteLine(Program.output[i].Substring(2, Program.output[i].Length - 2));
            }
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\nPress Enter to continue or type a command...");
            Console.ForegroundColor = ConsoleColor.Gray;
            Task.Input();

        }

        /// <summary>
        /// Loads a file's contents into Program.loadFile for later use through \f. Task.Open trims
        /// quotes, joins the lines and waits for Enter itself, so nothing more is done here on
        /// success.
        /// </summary>
        public static void OpenMenu()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t\t  File Load\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the file path name or drag file onto console window");
            Console.ForegroundColor = ConsoleColor.Gray;
            try
            {
                Program.loadFile = Task.Open(Task.Input());
            }
            catch (Exception e)
            {
                // Any failure from Task.Open, such as a missing file, ends up here. loadFile keeps
                // its earlier value because the assignment never ran, and the full exception text
                // is kept for \e.
                Program.errMsg = Convert.ToString(e);
                Console.ForegroundColor = ConsoleColor.DarkGray;
                Console.WriteLine("Could not open file");
                Console.WriteLine("To get a more detailed error message type \"\\e\" and press enter before doing any more Caeser shifts");
                Console.WriteLine("Press any key to continue...");
                Task.Input();
            }            
        }

        /// <summary>
        /// Opened from main menu option 6, and from \h, \? or \help typed at any prompt, because
        /// Task.Input calls it. When opened that way, the prompt that was waiting gets the command
        /// text once help closes. The final Task.Input here can itself run another command, so help
        /// and other screens can nest inside each other.
        /// </summary>
        public static void HelpMenu()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t\t    Help\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("This is an application that can encrypt and decrypt using the\nCaesar shift algorithm.\nCreated by Lansalin Jalmenex\n");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.Write("\t\t\t\t  Commands\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Type one of these commands and press enter to use them at any point\n");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\\h\tHelp");
            Console.WriteLine("\\x\tExit");
            Console.WriteLine("\\s\tSave Output as text file");
            Console.WriteLine("\\w\tSave Output as web page");
            Console.WriteLine("\\f\tUse a loaded file");
            Console.WriteLine("\\e\tAccess error messages");
            Console.WriteLine();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.Write("\t\t\t\t  General\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nEncrypt");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("This allows you to take readable plain text and convert it into encrypted text. This will allow you to make your messages unreadable to anyone who doesn't know how to decrypt them. Note that the Caeser shift method used by this software is not very secure due to the method being widely known and there only being 26 possible keys which makes it very fast to brute force");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nDecrypt");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Providing that you know the key this allows you to convert Caeser shifted nonsense into something readable (provided the source text was readable!)");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nBrute Force Decrypt");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("This will do all 26 possible decryption keys at once to provide you with all 26 possible results, you can then scroll through the results to find whichever one makes the most sense. Note that saving the result to a text file (\\s) and opening it externally might make your life easier.");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nFrequency Analysis");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("This takes the brute force one step further. The software will now look at the frequency of each letter within the text to guess what the correct decryption key is.");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nLoad");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("The load function of this program will allow you to load a text file for use instead of forcing you to type what you want to use into the program. You can either enter the file path or drag the file onto the console window to load a file. Note that you can also drag a file onto this programs executable to load a file while launching the program at the same time.");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nSave");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            // The \s and \w entries describe Task.Save and Task.Web, which write into an output
            // folder beside the executable.
            Console.WriteLine("you can type \\s after something has been output in order to save it. It will be saved to a text file named after the current date and time");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\nSave as WebPage");
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("you can type \\w after something has been output in order to save it. It will be stored as a html file which will allow for a more pleasing output format that is easier to read. the output formatting can be changed easilly by modifying the css file in the programs root folder. Please note that if you want to share the html file you may want to share the css file with it as well. You will need to place the css file one directory above the html file when you share the web page. You can share the html file alone and it will still be formatted in a readable manor, it will just have less formatting.");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("\n\nScroll up for key commands and other information");
            Console.WriteLine("Press Enter to continue...");
            Task.Input();
        }

        /// <summary>
        /// Reached only through the \e command. It prints the last recorded error and moves it into
        /// output slot 0, blanking the other slots, so a following \s saves only the error. errMsg
        /// holds whatever failed last: a full exception text from a bad key, file load or window
        /// resize, or only the message from a failed browser launch. If nothing has failed, it is
        /// null and an empty line is printed.
        /// </summary>
        public static void ErrMenu()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t       Error  Message\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine(Program.errMsg);
            Program.output[0] = Program.errMsg;
            for (int i = 1; i < 26; i++)
            {
                Program.output[i] = "";
            }
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine("Error copied to output buffer, ready to save to file using \\s");
            Console.WriteLine();
            Console.WriteLine("Press any key to continue");
            // As on the other screens, commands typed here still run, so typing \s at once saves
            // the error.
            Task.Input();

        }

        /// <summary>
        /// Guesses the key from letter frequency instead of asking for it. Caesar.FreqAnalysis
        /// lowers the text and finds the most frequent letter; on a tie the one earlier in the
        /// alphabet wins, because only a strictly larger count replaces it. It assumes that letter
        /// was 'e' and decrypts with key (4 - index + 26) % 26. If the top letter is 'h' (index 7),
        /// the key is 23, and each 'h' moves forward 23, past 'z', back round to 'e'.
        /// </summary>
        public static void FreqMenu()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write("\t\t\t\tCaesar Shift\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("\t\t\t     Frequency Analysis\t\t\t\t\t");
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Enter the string that you wish to decrypt");
            Console.ForegroundColor = ConsoleColor.Gray;
            // With empty or letterless input no count rises above zero, so index 0 stays and the
            // key becomes 4.
            Console.WriteLine("\nBest guess at correct decryption\n" + Caesar.FreqAnalysis(Task.Input()));
            // FreqAnalysis has already written its result into slot 0, so only the other slots are
            // blanked here.
            for (int i = 1; i < 26; i++)
            {
                Program.output[i] = "";
            }
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("Press any key to continue");
            Task.Input();
        }

    }
}
