/*
 * The program's numbered string tables. The texts are not part of this source: every accessor
 * answers with the entry's number, which keeps distinct entries distinct. All accessors share one
 * id space and one table, Strings.
 */
namespace TelraNix
{
    internal static class Strings
    {
        // Entries the code uses as a file dialog's filter answer in a filter's shape.
        public static string Get(int id)
        {
            return id == 18729 ? id + "|*.*" : id.ToString();
        }
    }

    internal static class EncodedStrings
    {
        public static string Decode(int id)
        {
            return Strings.Get(id);
        }
    }

    internal sealed class StringTable
    {
        public static StringTable Instance { get; } = new StringTable();

        public string Get(int id)
        {
            return Strings.Get(id);
        }
    }

    internal static class qlist
    {
        public static readonly Table qlist_list = new Table();

        public sealed class Table
        {
            public string this[int id] => Strings.Get(id);
        }
    }

    internal static class CueCubeDll
    {
        internal static class Resources
        {
            internal static class Application
            {
                internal static class Words
                {
                    internal static string GetStringTableEntry(int id)
                    {
                        return Strings.Get(id);
                    }
                }
            }
        }
    }
}
