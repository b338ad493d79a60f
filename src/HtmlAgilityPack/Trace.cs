/*
 * Keeps one lazily created Trace instance in _current. The static WriteLine forwards message and
 * category to WriteLineIntern, whose body is empty, so calls have no effect.
 */
namespace HtmlAgilityPack
{
    internal class Trace
    {
        internal static Trace _current;

        internal static Trace Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new Trace();
                }
                return _current;
            }
        }

        public static void WriteLine(string message, string category)
        {
            Current.WriteLineIntern(message, category);
        }

        private void WriteLineIntern(string message, string category)
        {
        }
    }
}
