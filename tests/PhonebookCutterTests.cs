/*
 * Checks that PhonebookCutter reads '§'-separated lines from a file and keeps only rows of at
 * least eight fields whose eighth field is "Germany". It fills each kept entry with placeholder
 * values numbered by the row's 1-based line, such as "Nachname3" and "3_Company".
 */
using RalneTec.FileConverter;
using RalneTec.model;
using System.IO;
using System.Linq;
using Xunit;

namespace RalneTec.Tests
{
    public class PhonebookCutterTests
    {
        private static string WriteLines(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void OnlyGermanRowsAreKeptNumberedByTheirLine()
        {
            string path = WriteLines(
                "a§b§c§d§e§f§g§Germany",
                "a§b§c§d§e§f§g§Austria",
                "a§b§c§d§e§f§g§Germany§more");

            PhoneEntryCollection entries = PhonebookCutter.ConvertTextFileToPhonebookCollection(path);

            Assert.Equal(new[] { "Nachname1", "Nachname3" }, entries.Select(e => e.Lastname));
            Assert.Equal("3_Company", entries[1].Company);
        }

        [Fact]
        public void ShortAndBlankLinesAreSkipped()
        {
            string path = WriteLines("a§b§c", "a§b§c§d§e§f§g§Germany", "");

            PhoneEntryCollection entries = PhonebookCutter.ConvertTextFileToPhonebookCollection(path);

            // "a§b§c" has only three fields and the blank line has none, so only the line-2 row
            // remains.
            Assert.Equal(new[] { "Nachname2" }, entries.Select(e => e.Lastname));
        }
    }
}
