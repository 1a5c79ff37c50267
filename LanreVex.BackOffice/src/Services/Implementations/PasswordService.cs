using LanreVex.BackOffice.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class PasswordService : IPasswordService
    {
        /// <summary>
        /// Entropy is length times log2 of the pool size. For example, 8 lowercase letters give a
        /// pool of 26, so 8 * log2(26) ≈ 37.6 bits. A null password throws on Length.
        /// </summary>
        public double CheckPasswordEntropy(string password)
        {
            var ps = PoolSize(password);
            return ps > 0 ? (password.Length * Math.Log(ps, 2)) : 0;
        }

        /// <summary>Adds specified keyspace to the total, if the password contains it</summary>
        private static int GetKeyspace(HashSet<char> keys, int space, ref string password)
        {
            // Add keyspace to the current pool if string contains some of its chars
            int result = 0;
            foreach (var k in keys)
            {
                if (password.Contains(k.ToString()))
                {
                    result = space;
                    break;
                }
            }
            // Remove all occurrences of relevant chars from the string for the correct calculation of other chars entropy
            foreach (var k in keys)
            {
                var index = password.IndexOf(k);
                while (index != -1)
                {
                    // Matched characters are removed so each later keyspace, and the final
                    // leftover check, only sees characters not yet counted.
                    password = password.Remove(index, 1);
                    index = password.IndexOf(k);
                }
            }
            return result;
        }

        /// <summary>Guess pool based on password contents</summary>
        private static int PoolSize(string password)
        {
            int result = 0, num = 0;
            num += GetKeyspace(new HashSet<char>("abcdefghijklmnopqrstuvwxyz"), 26, ref password);
            // With no lowercase letters, the uppercase keyspace counts as 52 instead of 26. For
            // example, "ABC" gives 52, while "aB" gives 26 + 26 = 52.
            if (num == 0) // 26 is minimum for the pool
                result = 26;
            num += GetKeyspace(new HashSet<char>("ABCDEFGHIJKLMNOPQRSTUVWXYZ"), 26 + result, ref password);
            num += GetKeyspace(new HashSet<char>("0123456789"), 10, ref password);
            if (password.Length > 0)
                num += 24; // if there's something more in the string, add all other characters
            return num;
        }
    }
}
