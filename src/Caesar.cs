using System;

namespace CaesarShift
{
    class Caesar
    {
        /// <summary>
        /// Encrypts a string by shifting it back, a-z shift by 2 would become y-x
        /// </summary>
        /// <param name="UserInp">String to be encrypted</param>
        /// <param name="shiftValue">Integer, how many characters to shift by</param>
        /// <returns></returns>
        public static string Encrypt(string UserInp, int shiftValue)
        {
            string output = "";    //Output of the encryption method
            int count = 0;    // used to track how many characters have been outputted, for alienation purposes, 5 at a time
            // Brings any key, negative ones too, into 0..25; e.g. -3 gives ((-3 % 26) + 26) % 26 =
            // 23.
            shiftValue = ((shiftValue % 26) + 26) % 26;    //Keep the key within the 26 letters
            foreach (char c in UserInp)
            {
                char letter;    //Used to store the output before concatonating to output
                // Letters are lowercased. Anything outside a to z, such as spaces, digits and
                // punctuation, is dropped from the output.
                int chary = Convert.ToInt32(Char.ToLower(c));    //Convert the character to ascii so it can be processed
                if (chary <= 122 && chary >= 97) //if chary is a letter
                {
                    // This encrypts by shifting back, so Decrypt must shift forward by the same
                    // key. Example: 'b' with key 3 gives 98 - 3 = 95, plus 26 = 121 = 'y'.
                    chary -= shiftValue; //Apply Caesar shift

                    if (chary < 97)     //If the character goes beyond 'a' then loop it back round to 'z'
                    {
                        chary += 26;
                    }

                    letter = Convert.ToChar(chary);

                    // Groups the output in blocks of 5 letters. Decrypt drops the spaces again
                    // because they are not letters.
                    if (count == 5)     // Add a space every 5 characters
                    {
                        output = output + ' ' + letter;
                        count = 1;
                    }
                    else
                    {
                        output += letter;
                        count++;
                    }
                }
            }
            return output;
        }

        
        /// <summary>
        /// Decrypts a string by shifting it forward, a-z shift by 2 would become c-b
        /// </summary>
        /// <param name="userInp">String to be decrypted</param>
        /// <param name="shiftValue">key, how many characters were shifted to encrypt it</param>
        /// <returns></returns>
        public static string Decrypt(string userInp, int shiftValue)
        {
            string output = "";    
            // Same 0..25 reduction as Encrypt, so that a single wrap of 26 is always enough.
            shiftValue = ((shiftValue % 26) + 26) % 26;
            foreach (char c in userInp)
            {
                char letter;    
                int chary = Convert.ToInt32(Char.ToLower(c));
                if (chary <= 122 && chary >= 97)
                {
                    // Example: 'y' (121) with key 3 gives 124, minus 26 = 98 = 'b'.
                    chary += shiftValue;

                    if (chary > 122)
                    {
                        chary -= 26;
                    }

                    letter = Convert.ToChar(chary);
                    output += letter;
                    
                }
            }
            return output;
        }

        /// <summary>
        /// Takes a string and analyses to guess how it has been shifted, provides a decrypted version of the string
        /// </summary>
        /// <param name="input">String to be analysed</param>
        /// <returns></returns>
        public static string FreqAnalysis(string input)
        {
            int[] cnt = new int[26];    //array of counts
            int ltrMax = 0;             //Letter which appears most
            int cntMax = 0;             //Amount of times that letter has appeared

            input = input.ToLower();    //just incase there are any capitals

            for (int i = 0; i < 26; i++)    //Go through the alphabet
            {
                // Counting by split: text with n copies of the letter splits into n + 1 pieces.
                // This scans the whole text once for each of the 26 letters.
                cnt[i] = input.Split(Convert.ToChar(i + 97)).Length - 1;    //Split the string by the letter, subtract one to find the frequency of the letter
                // A strict > means ties keep the earlier letter. Text with no letters keeps ltrMax
                // at 0 ('a').
                if (cnt[i] > cntMax)    //if this is the most frequent letter
                {
                    ltrMax = i;
                    cntMax = cnt[i];
                }
            }
            int decKey;
            // Decrypt shifts forward, so the key moves the top letter onto 'e' (index 4). Example:
            // if 'h' (7) is most common, the key is (4 - 7 + 26) % 26 = 23, and 7 + 23 - 26 = 4.
            decKey = (4 - ltrMax + 26) % 26;    //assume the most frequent letter is 'e' and pick the key that shifts it back to 'e'
            // Stores the guess in slot 0 so \s and \w can save it.
            Program.output[0] = Decrypt(input, decKey);
            return Program.output[0];
        }
    }
}
