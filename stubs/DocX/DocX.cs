// Stand-in for Novacode DocX (Word documents): a document is plain text (paragraphs are lines, a page break is a
// form feed), loaded from and saved to UTF-8 text; ReplaceText and InsertDocument work on that text.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Novacode
{
    public enum MatchFormattingOptions
    {
        SubsetMatch
    }

    public class Formatting
    {
    }

    public class Paragraph
    {
        private readonly DocX document;
        private readonly int end;

        internal Paragraph(DocX document, int end)
        {
            this.document = document;
            this.end = end;
        }

        public void InsertPageBreakAfterSelf()
        {
            document.Text.Insert(end, "\f");
        }
    }

    public class DocX : IDisposable
    {
        internal readonly StringBuilder Text = new StringBuilder();

        private DocX()
        {
        }

        /// <summary>New empty document (written only by SaveAs).</summary>
        public static DocX Create(Stream stream)
        {
            return new DocX();
        }

        public static DocX Load(Stream stream)
        {
            DocX doc = new DocX();
            if (stream.CanSeek)
                stream.Position = 0;
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            doc.Text.Append(reader.ReadToEnd());
            return doc;
        }

        /// <summary>Replaces every match of the search pattern with the given text.</summary>
        public void ReplaceText(string searchValue, string newValue, bool trackChanges, RegexOptions options,
            Formatting newFormatting, Formatting matchFormatting, MatchFormattingOptions fo)
        {
            string replaced = Regex.Replace(Text.ToString(), searchValue, m => newValue, options);
            Text.Clear().Append(replaced);
        }

        public Paragraph InsertParagraph()
        {
            Text.Append(Environment.NewLine);
            return new Paragraph(this, Text.Length);
        }

        public void InsertDocument(DocX document)
        {
            Text.Append(document.Text);
        }

        public void SaveAs(string filename)
        {
            File.WriteAllText(filename, Text.ToString(), Encoding.UTF8);
        }

        public void SaveAs(Stream stream)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(Text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
        }
    }
}
