/*
 * Builds a random password using the cryptographic random number generator. First, one character
 * from each required class is inserted at a random position. Then characters from randomly chosen
 * classes are added until the length and the number of distinct characters both meet their
 * minimums.
 */
using System.Security.Cryptography;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class PasswordGenerator
    {
        public static string Generate(int requiredLength = 12, int requiredUniqueChars = 4, bool requireDigit = true, bool requireLowercase = true, bool requireNonAlphanumeric = false, bool requireUppercase = true)
        {
            string[] randomChars =
            [
                "ABCDEFGHJKLMNOPQRSTUVWXYZ",    // uppercase 
                "abcdefghijkmnopqrstuvwxyz",    // lowercase
                "0123456789",                   // digits
                "!@$?_-"                        // non-alphanumeric
            ];

            List<char> chars = [];

            if (requireUppercase)
                chars.Insert(NextIndex(chars.Count),
                    randomChars[0][NextIndex(randomChars[0].Length)]);

            if (requireLowercase)
                chars.Insert(NextIndex(chars.Count),
                    randomChars[1][NextIndex(randomChars[1].Length)]);

            if (requireDigit)
                chars.Insert(NextIndex(chars.Count),
                    randomChars[2][NextIndex(randomChars[2].Length)]);

            if (requireNonAlphanumeric)
                chars.Insert(NextIndex(chars.Count),
                    randomChars[3][NextIndex(randomChars[3].Length)]);

            // Filling stops only when both conditions hold, and the filler draws from all four
            // sets whatever the flags say. For example, with length 4 and 6 unique characters
            // required, the result has at least 6 characters.
            for (int i = chars.Count; 
                i < requiredLength || chars.Distinct().Count() < requiredUniqueChars; 
                i++)
            {
                string rcs = randomChars[NextIndex(randomChars.Length)];
                chars.Insert(NextIndex(chars.Count), rcs[NextIndex(rcs.Length)]);
            }

            return new string(chars.ToArray());
        }

        /// <summary>
        /// The first Insert runs on an empty list, where Count is 0. GetInt32(0) would throw, so 0
        /// is returned, which appends at index 0.
        /// </summary>
        private static int NextIndex(int maxExclusive)
        {
            return maxExclusive > 0 ? RandomNumberGenerator.GetInt32(maxExclusive) : 0;
        }
    }
}
