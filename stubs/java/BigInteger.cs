// Stand-in for java.math.BigInteger of the Java class library (IKVM), which is not served here:
// only the members LanreVex_Data's DataUtils calls, computed with System.Numerics.BigInteger.
namespace java.math
{
    public class BigInteger
    {
        public static readonly BigInteger ZERO = new BigInteger(System.Numerics.BigInteger.Zero);

        private readonly System.Numerics.BigInteger _value;

        private BigInteger(System.Numerics.BigInteger value)
        {
            _value = value;
        }

        public BigInteger(string val) : this(System.Numerics.BigInteger.Parse(val, System.Globalization.CultureInfo.InvariantCulture))
        {
        }

        public BigInteger shiftLeft(int n) => new BigInteger(_value << n);

        public BigInteger add(BigInteger val) => new BigInteger(_value + val._value);

        public BigInteger abs() => new BigInteger(System.Numerics.BigInteger.Abs(_value));

        public bool equals(object x) => x is BigInteger other && other._value == _value;

        /// <summary>Quotient first, then remainder (which takes the dividend's sign).</summary>
        public BigInteger[] divideAndRemainder(BigInteger val)
        {
            var quotient = System.Numerics.BigInteger.DivRem(_value, val._value, out var remainder);
            return new[] { new BigInteger(quotient), new BigInteger(remainder) };
        }

        /// <summary>The low 32 bits, as Java's narrowing does.</summary>
        public int intValue() => unchecked((int)(uint)(_value & uint.MaxValue));
    }
}
