// Stand-in for SautinSoft's PdfVision (HTML to PDF) and UseOffice (document to PDF through MS
// Word) renderers: own code written from the callers, not a renderer. Both write a real PDF of the
// item's text with PDFsharp: the text (HTML reduced to what a reader sees; a message file to its
// From/To/Cc/Date/Subject lines and body) set in one TrueType font, wrapped and paginated.
// Both run unlicensed: Serial is only kept. The font comes from the system: DejaVu Sans from
// Debian's fonts-dejavu-core (/usr/share/fonts/truetype/dejavu), else the first .ttf found under
// the usual font folders.
//
// PdfVision: Serial, PageStyle.PageSize.Auto() (A4, or Letter where the region does not use the
//   metric system), int ConvertHtmlStringToPDFFile(string html, string pdfPath) (0 = written).
// UseOffice: Serial, int InitWord() (0 = ready), CloseWord(),
//   int ConvertFile(string sourcePath, string pdfPath) (0 = written, 1 = source missing,
//   2 = renderer not initialised, 3 = conversion failed). Sources: .eml/.msg (RFC 822; a .msg
//   written by the MapiMessage stand-in holds EML), .htm/.html, anything else as plain text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MimeKit;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace SautinSoft
{
    public class PdfVision
    {
        public string Serial { get; set; }

        public PdfVisionPageStyle PageStyle { get; } = new PdfVisionPageStyle();

        /// <summary>Writes the HTML's text to a PDF file; 0 when written, 1 when it failed.</summary>
        public int ConvertHtmlStringToPDFFile(string html, string pdfPath)
        {
            try
            {
                TextPdf.Write(StandIn.HtmlText.ToText(html ?? string.Empty), StandIn.Paths.Native(pdfPath), this.PageStyle.PageSize.Width, this.PageStyle.PageSize.Height);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }

    public class PdfVisionPageStyle
    {
        public PdfVisionPageSize PageSize { get; } = new PdfVisionPageSize();
    }

    /// <summary>Page size in points; A4 until set.</summary>
    public class PdfVisionPageSize
    {
        internal double Width { get; private set; } = TextPdf.A4Width;

        internal double Height { get; private set; } = TextPdf.A4Height;

        /// <summary>Lets the region decide: A4 where it uses the metric system, Letter elsewhere.</summary>
        public void Auto()
        {
            bool metric = true;
            try
            {
                metric = RegionInfo.CurrentRegion.IsMetric;
            }
            catch (ArgumentException)
            {
            }
            this.Width = metric ? TextPdf.A4Width : TextPdf.LetterWidth;
            this.Height = metric ? TextPdf.A4Height : TextPdf.LetterHeight;
        }
    }

    public class UseOffice
    {
        private bool ready;

        public string Serial { get; set; }

        /// <summary>Makes the renderer ready; 0 when it is (it needs no Word here).</summary>
        public int InitWord()
        {
            this.ready = true;
            return 0;
        }

        public void CloseWord()
        {
            this.ready = false;
        }

        public int ConvertFile(string sourcePath, string pdfPath)
        {
            if (!this.ready)
            {
                return 2;
            }
            string source = StandIn.Paths.Native(sourcePath);
            if (!File.Exists(source))
            {
                return 1;
            }
            try
            {
                string extension = Path.GetExtension(source).ToLowerInvariant();
                string text;
                if (extension == ".eml" || extension == ".msg")
                {
                    text = MessageText(MimeMessage.Load(source));
                }
                else if (extension == ".htm" || extension == ".html")
                {
                    text = StandIn.HtmlText.ToText(File.ReadAllText(source));
                }
                else
                {
                    text = File.ReadAllText(source);
                }
                TextPdf.Write(text, StandIn.Paths.Native(pdfPath), TextPdf.A4Width, TextPdf.A4Height);
                return 0;
            }
            catch (Exception)
            {
                return 3;
            }
        }

        private static string MessageText(MimeMessage message)
        {
            var text = new StringBuilder();
            text.Append("From: ").Append(message.From).Append('\n');
            text.Append("To: ").Append(message.To).Append('\n');
            if (message.Cc.Count > 0)
            {
                text.Append("Cc: ").Append(message.Cc).Append('\n');
            }
            if (message.Headers.Contains(HeaderId.Date))
            {
                text.Append("Date: ").Append(message.Date.ToString("yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture)).Append('\n');
            }
            text.Append("Subject: ").Append(message.Subject).Append("\n\n");
            text.Append(message.TextBody ?? StandIn.HtmlText.ToText(message.HtmlBody) ?? string.Empty);
            return text.ToString();
        }
    }

    /// <summary>Sets plain text on PDF pages with PDFsharp.</summary>
    internal static class TextPdf
    {
        public const double A4Width = 595.28;
        public const double A4Height = 841.89;
        public const double LetterWidth = 612;
        public const double LetterHeight = 792;
        private const double Margin = 50;
        private const double FontSize = 10;
        private static readonly object Gate = new object();

        public static void Write(string text, string pdfPath, double pageWidth, double pageHeight)
        {
            lock (Gate)
            {
                SystemFontResolver.Install();
                var font = new XFont(SystemFontResolver.Family, FontSize);
                using (var document = new PdfDocument())
                {
                    double lineHeight = font.GetHeight();
                    double usable = pageWidth - 2 * Margin;
                    XGraphics graphics = null;
                    double y = 0;
                    foreach (string line in Lines(text, font, usable))
                    {
                        if (graphics == null || y + lineHeight > pageHeight - Margin)
                        {
                            graphics?.Dispose();
                            graphics = NewPage(document, pageWidth, pageHeight);
                            y = Margin;
                        }
                        graphics.DrawString(line, font, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                        y += lineHeight;
                    }
                    if (graphics == null)
                    {
                        graphics = NewPage(document, pageWidth, pageHeight);
                    }
                    graphics.Dispose();
                    document.Save(pdfPath);
                }
            }
        }

        private static XGraphics NewPage(PdfDocument document, double width, double height)
        {
            PdfPage page = document.AddPage();
            page.Width = XUnit.FromPoint(width);
            page.Height = XUnit.FromPoint(height);
            return XGraphics.FromPdfPage(page);
        }

        /// <summary>The text broken into lines no wider than the given width, at spaces where it can.</summary>
        private static IEnumerable<string> Lines(string text, XFont font, double width)
        {
            using (var measure = XGraphics.CreateMeasureContext(new XSize(width * 2, 100), XGraphicsUnit.Point, XPageDirection.Downwards))
            {
                foreach (string raw in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
                {
                    string rest = raw.Replace("\t", "    ");
                    if (rest.Length == 0)
                    {
                        yield return string.Empty;
                        continue;
                    }
                    while (rest.Length > 0)
                    {
                        if (measure.MeasureString(rest, font).Width <= width)
                        {
                            yield return rest;
                            break;
                        }
                        int fit = 1;
                        int low = 1;
                        int high = rest.Length;
                        while (low <= high)
                        {
                            int middle = (low + high) / 2;
                            if (measure.MeasureString(rest.Substring(0, middle), font).Width <= width)
                            {
                                fit = middle;
                                low = middle + 1;
                            }
                            else
                            {
                                high = middle - 1;
                            }
                        }
                        int space = rest.LastIndexOf(' ', fit - 1, fit);
                        int cut = space > 0 ? space : fit;
                        yield return rest.Substring(0, cut);
                        rest = rest.Substring(cut).TrimStart(' ');
                    }
                }
            }
        }
    }

    /// <summary>Gives PDFsharp one TrueType face from the system for every font request.</summary>
    internal sealed class SystemFontResolver : IFontResolver
    {
        public const string Family = "DejaVu Sans";
        private const string FaceName = "StandInFace";
        private static bool installed;
        private readonly byte[] face;

        private SystemFontResolver(byte[] face)
        {
            this.face = face;
        }

        public static void Install()
        {
            if (installed)
            {
                return;
            }
            if (GlobalFontSettings.FontResolver == null)
            {
                string file = FindFont();
                if (file == null)
                {
                    throw new InvalidOperationException("No TrueType font found; install fonts-dejavu-core.");
                }
                GlobalFontSettings.FontResolver = new SystemFontResolver(File.ReadAllBytes(file));
            }
            installed = true;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(FaceName, bold, italic);
        }

        public byte[] GetFont(string faceName)
        {
            return this.face;
        }

        private static string FindFont()
        {
            var folders = new List<string>
            {
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
            };
            string first = null;
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories))
                {
                    if (Path.GetFileName(file).Equals("DejaVuSans.ttf", StringComparison.OrdinalIgnoreCase))
                    {
                        return file;
                    }
                    first = first ?? file;
                }
            }
            return first;
        }
    }
}
