// Stand-in for java.util.UUID of the Java class library (IKVM), which is not served here: only the
// members LanreVex_Data's DataUtils calls.
namespace java.util
{
    public class UUID
    {
        private readonly long _mostSigBits;
        private readonly long _leastSigBits;

        private UUID(long mostSigBits, long leastSigBits)
        {
            _mostSigBits = mostSigBits;
            _leastSigBits = leastSigBits;
        }

        /// <summary>A random (version 4) UUID, from the 122 random bits of a new Guid.</summary>
        public static UUID randomUUID()
        {
            var bytes = System.Guid.NewGuid().ToByteArray();
            return new UUID(System.BitConverter.ToInt64(bytes, 0), System.BitConverter.ToInt64(bytes, 8));
        }

        public long getMostSignificantBits() => _mostSigBits;

        public long getLeastSignificantBits() => _leastSigBits;
    }
}
