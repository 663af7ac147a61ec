// Helpers shared by the stand-ins in this project (Aspose.Email, Chilkat archives, SautinSoft):
// path normalisation and a plain HTML-to-text reduction. Own code, no vendor API.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace StandIn
{
    internal static class Paths
    {
        /// <summary>Turns the callers' Windows separators into this system's separator.</summary>
        public static string Native(string path)
        {
            if (path == null)
            {
                return null;
            }
            if (Path.DirectorySeparatorChar != '\\')
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            }
            return path;
        }
    }

    internal static class HtmlText
    {
        private static readonly Regex Drop = new Regex(@"<(script|style|head)\b.*?</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Pre = new Regex(@"<pre\b[^>]*>(.*?)</pre\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Break = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
        private static readonly Regex Block = new Regex(@"</?(p|div|tr|li|h[1-6]|table|blockquote|ul|ol)\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex Cell = new Regex(@"</t[dh]\s*>", RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex(@"<[^>]*>");
        private static readonly Regex Space = new Regex(@"[ \t\r\n\f]+");

        /// <summary>
        /// The text a reader sees in an HTML document: scripts, styles and tags removed, block
        /// ends and &lt;br&gt; as line breaks, white space collapsed outside &lt;pre&gt;, entities
        /// decoded. Null stays null.
        /// </summary>
        public static string ToText(string html)
        {
            if (html == null)
            {
                return null;
            }
            string text = Drop.Replace(html, string.Empty);
            var kept = new System.Collections.Generic.List<string>();
            text = Pre.Replace(text, m =>
            {
                kept.Add(Tag.Replace(m.Groups[1].Value, string.Empty));
                return "\u0001" + (kept.Count - 1) + "\u0002";
            });
            text = Space.Replace(text, " ");
            text = Break.Replace(text, "\n");
            text = Block.Replace(text, "\n");
            text = Cell.Replace(text, "\t");
            text = Tag.Replace(text, string.Empty);
            text = Regex.Replace(text, " *\n *", "\n").Trim(' ');
            text = Regex.Replace(text, "\u0001(\\d+)\u0002", m => "\n" + kept[int.Parse(m.Groups[1].Value)].Replace("\r\n", "\n") + "\n");
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, "\n{3,}", "\n\n");
            return text.Trim('\n');
        }
    }
}
