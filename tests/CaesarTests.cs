/*
 * Pins down the cipher's rules: Encrypt shifts letters back by the key and groups its output in
 * fives, Decrypt shifts forward without grouping, and both lowercase A to Z and drop every other
 * character.
 */
using Xunit;

namespace CaesarShift.Tests
{
    /// <summary>The rules of the cipher that every job rests on.</summary>
    public class CaesarTests
    {
        [Fact]
        public void DecryptUndoesEncryptForNegativeAndLargeKeys()
        {
            foreach (int key in new[] { -3, 29, -1000 })
                Assert.Equal("attackatdawn", Caesar.Decrypt(Caesar.Encrypt("attack at dawn", key), key));
            // Keys are taken modulo 26. Since -3 and 23 differ by 26, both give the same shift of
            // "attack".
            Assert.Equal(Caesar.Encrypt("attack", 23), Caesar.Encrypt("attack", -3));
        }

        [Fact]
        public void LettersWrapPastAAndZ()
        {
            Assert.Equal("xyz", Caesar.Encrypt("abc", 3));
            Assert.Equal("abc", Caesar.Decrypt("xyz", 3));
        }

        [Fact]
        public void OnlyLettersAToZAreKeptAndLowercased()
        {
            Assert.Equal("abc", Caesar.Encrypt("A-b 1!c\té", 0));
            Assert.Equal("abc", Caesar.Decrypt("A-b 1!c\té", 0));
        }

        [Fact]
        public void EncryptGroupsByFive()
        {
            Assert.Equal("abcde fghij k", Caesar.Encrypt("abcdefghijk", 0));
        }
    }
}
