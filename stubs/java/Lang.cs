// Stand-in for java.lang.StringBuffer and java.lang.String of the Java class library (IKVM), which
// is not served here: only the members LanreVex_Data's DataUtils calls.
namespace java.lang
{
    public class StringBuffer
    {
        private readonly System.Text.StringBuilder _chars = new System.Text.StringBuilder();

        public StringBuffer append(char c)
        {
            _chars.Append(c);
            return this;
        }

        public StringBuffer reverse()
        {
            var chars = _chars.ToString().ToCharArray();
            System.Array.Reverse(chars);
            _chars.Clear().Append(chars);
            return this;
        }

        public string toString() => _chars.ToString();
    }

    public static class String
    {
        public static string valueOf(int i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
