// Stand-in for the Small Basic library (Microsoft.SmallBasic.Library): written from the calls that
// the program makes, because no registry serves the library. Primitive is the one value type.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    /// <summary>
    /// A value: text, where a number is text in the current culture, or an array, whose text is
    /// "1=a;2=b;" with ; = and \ escaped by a backslash.
    /// </summary>
    public struct Primitive
    {
        private string text;
        private List<KeyValuePair<string, Primitive>> entries;

        private Primitive(string value) { text = value; entries = null; }

        internal Primitive(decimal value) : this(value.ToString("0.############################", CultureInfo.CurrentCulture)) { }

        public static implicit operator Primitive(string value) => new Primitive(value);
        public static implicit operator Primitive(int value) => new Primitive(value);
        public static implicit operator Primitive(double value) => new Primitive((decimal)value);
        public static implicit operator bool(Primitive value) => ConvertToBoolean(value);

        internal string Text => entries == null ? text ?? "" : string.Concat(entries.Select(e => Escape(e.Key) + "=" + Escape(e.Value.Text) + ";"));
        internal decimal Number => IsNumber(out decimal number) ? number : 0;
        internal List<KeyValuePair<string, Primitive>> Entries => entries ?? Parse(text ?? "");

        private bool IsEmpty => entries == null ? string.IsNullOrEmpty(text) : entries.Count == 0;

        public override string ToString() => Text;

        public Primitive this[Primitive index] => GetArrayValue(this, index);

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.Text, "True", System.StringComparison.OrdinalIgnoreCase);

        public static Primitive operator +(Primitive a, Primitive b) => a.IsNumber(out decimal x) && b.IsNumber(out decimal y) ? new Primitive(x + y) : new Primitive(a.Text + b.Text);
        public static Primitive operator -(Primitive a, Primitive b) => new Primitive(a.Number - b.Number);
        public static Primitive operator *(Primitive a, Primitive b) => new Primitive(a.Number * b.Number);
        public static Primitive operator /(Primitive a, Primitive b) => new Primitive(a.Number / b.Number);
        public static Primitive operator ==(Primitive a, Primitive b) => Truth(Compare(a, b) == 0);
        public static Primitive operator !=(Primitive a, Primitive b) => Truth(Compare(a, b) != 0);
        public static Primitive operator <(Primitive a, Primitive b) => Truth(Compare(a, b) < 0);
        public static Primitive operator >(Primitive a, Primitive b) => Truth(Compare(a, b) > 0);
        public static Primitive operator <=(Primitive a, Primitive b) => Truth(Compare(a, b) <= 0);
        public static Primitive operator >=(Primitive a, Primitive b) => Truth(Compare(a, b) >= 0);

        public static Primitive GetArrayValue(Primitive array, Primitive index)
        {
            string key = Key(index);
            return array.Entries.FirstOrDefault(e => e.Key == key).Value;
        }

        /// <summary>Gives the array with the entry set; an empty value removes the entry.</summary>
        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            string key = Key(index);
            var list = new List<KeyValuePair<string, Primitive>>(array.Entries);
            int at = list.FindIndex(e => e.Key == key);
            if (value.IsEmpty)
            {
                if (at >= 0) list.RemoveAt(at);
            }
            else if (at >= 0) list[at] = new KeyValuePair<string, Primitive>(key, value);
            else list.Add(new KeyValuePair<string, Primitive>(key, value));
            return new Primitive { entries = list };
        }

        internal static Primitive FromList(IEnumerable<string> values)
        {
            Primitive array = new Primitive();
            int index = 1;
            foreach (string value in values) array = SetArrayValue(value, array, index++);
            return array;
        }

        private static Primitive Truth(bool value) => new Primitive(value ? "True" : "False");

        private bool IsNumber(out decimal number) => decimal.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);

        private static int Compare(Primitive a, Primitive b) => a.IsNumber(out decimal x) && b.IsNumber(out decimal y) ? x.CompareTo(y) : string.CompareOrdinal(a.Text, b.Text);

        private static string Key(Primitive index) => index.IsNumber(out decimal number) ? new Primitive(number).Text : index.Text;

        private static string Escape(string value) => value.Replace("\\", "\\\\").Replace(";", "\\;").Replace("=", "\\=");

        private static List<KeyValuePair<string, Primitive>> Parse(string value)
        {
            var list = new List<KeyValuePair<string, Primitive>>();
            var part = new StringBuilder();
            string key = null;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && i + 1 < value.Length) part.Append(value[++i]);
                else if (c == '=' && key == null) { key = part.ToString(); part.Clear(); }
                else if (c == ';')
                {
                    if (key != null) list.Add(new KeyValuePair<string, Primitive>(key, part.ToString()));
                    key = null;
                    part.Clear();
                }
                else part.Append(c);
            }
            if (key != null) list.Add(new KeyValuePair<string, Primitive>(key, part.ToString()));
            return list;
        }
    }
}
