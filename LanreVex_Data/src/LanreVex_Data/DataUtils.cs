/*
 * Builds an identifier from the site id followed by a random UUID written in base 62, using the 62
 * characters of c as digits, so the digit part has at most 22 characters.
 */
using System;
using java.lang;
using java.math;
using java.util;
using Math = System.Math;

namespace LanreVex_Data
{
    public static class DataUtils
    {
        public static string GetNewUid(int siteId)
        {
            var c = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

            var uuid = UUID.randomUUID();
            var low = new BigInteger(uuid.getLeastSignificantBits().ToString());
            var high = new BigInteger(uuid.getMostSignificantBits().ToString());

            // The two halves are signed, so this sum is not the unsigned 128-bit UUID value, and
            // abs keeps the number non-negative for the division loop.
            high = high.shiftLeft(64); // shl
            var createdBigInt = low.add(high).abs();
            var memo = new StringBuffer();
            // Each pass takes the lowest base-62 digit, so digits come out least significant first
            // and reverse puts them in normal order; a zero value leaves only the site id.
            while (!createdBigInt.equals(BigInteger.ZERO))
            {
                var remainder = createdBigInt.divideAndRemainder(new BigInteger(java.lang.String.valueOf(c.Length)));
                createdBigInt = remainder[0];
                memo.append(c[remainder[1].intValue()]);
            }

            memo.reverse();
            return siteId.ToString() + memo.toString();
        }
    }
}
