/*
 * Generates a random password from four character sets, using a cryptographic random source. First
 * it places one character from each required set. Then it adds characters from randomly picked
 * sets until both the length and the count of distinct characters are met.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public static class PasswordGenerator
    {
        public static string Generate(int requiredLength = 8, int requiredUniqueChars = 4, bool requireDigit = true, bool requireLowercase = true, bool requireNonAlphanumeric = false, bool requireUppercase = true)
        {
            string[] randomChars = new string[] {
            "ABCDEFGHJKLMNOPQRSTUVWXYZ",    // uppercase
            "abcdefghijkmnopqrstuvwxyz",    // lowercase
            "0123456789",                   // digits
            "!@$?_-"                        // non-alphanumeric
        };

            // SecureRandom.Next excludes maxValue and returns minValue when the range is empty, so
            // an insert at Next(0, Count) on an empty list uses index 0, and later inserts land
            // anywhere except after the last character.
            SecureRandom rand = new SecureRandom();
            List<char> chars = new List<char>();

            if (requireUppercase)
                chars.Insert(rand.Next(0, chars.Count),
                    randomChars[0][rand.Next(0, randomChars[0].Length)]);

            if (requireLowercase)
                chars.Insert(rand.Next(0, chars.Count),
                    randomChars[1][rand.Next(0, randomChars[1].Length)]);

            if (requireDigit)
                chars.Insert(rand.Next(0, chars.Count),
                    randomChars[2][rand.Next(0, randomChars[2].Length)]);

            if (requireNonAlphanumeric)
                chars.Insert(rand.Next(0, chars.Count),
                    randomChars[3][rand.Next(0, randomChars[3].Length)]);

            // The loop runs while either target is unmet: with the defaults, 3 required characters
            // grow to 8, and more are added if fewer than 4 of them are distinct.
            for (int i = chars.Count; i < requiredLength || chars.Distinct().Count() < requiredUniqueChars; i++)
            {
                string rcs = randomChars[rand.Next(0, randomChars.Length)];
                chars.Insert(rand.Next(0, chars.Count),
                    rcs[rand.Next(0, rcs.Length)]);
            }

            return new string(chars.ToArray());
        }

        private sealed class SecureRandom
        {
            private readonly RandomNumberGenerator generator = RandomNumberGenerator.Create();

            public int Next(int minValue, int maxValue)
            {
                if (maxValue <= minValue)
                    return minValue;

                uint range = (uint)(maxValue - minValue);
                // Values at or above limit are drawn again so that every remainder is equally
                // likely; for range 10, limit is 4,294,967,290 and the top six values are
                // rejected.
                uint limit = uint.MaxValue - (uint.MaxValue % range);
                byte[] buffer = new byte[4];
                uint value;

                do
                {
                    generator.GetBytes(buffer);
                    value = BitConverter.ToUInt32(buffer, 0);
                }
                while (value >= limit);

                return (int)(minValue + (value % range));
            }
        }
    }
}
