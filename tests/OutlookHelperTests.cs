/*
 * Checks OutlookHelper.PrepareMailWithRecipients by capturing trace output. The mail item's
 * Display method writes the recipient addresses there, joined by "; ", so the captured text shows
 * which mail would open and who receives it.
 */
using RalneTec.model;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RalneTec.Tests
{
    public class OutlookHelperTests
    {
        private static string MailsShownFor(params ALTAVELMember[] members)
        {
            var shown = new StringWriter();
            var listener = new TextWriterTraceListener(shown);
            Trace.Listeners.Add(listener);
            try
            {
                OutlookHelper.PrepareMailWithRecipients(members);
            }
            finally
            {
                // The listener is removed in finally so that a throwing call does not leave it
                // attached to the process-wide Trace.Listeners collection, where it would collect
                // later tests' output.
                Trace.Listeners.Remove(listener);
            }
            return shown.ToString();
        }

        [Fact]
        public void AMailToTheSelectedMembersIsShown()
        {
            string shown = MailsShownFor(
                new ALTAVELMember("Muster", "Eva", "1", "eva.muster@example.org", ALTAVELUnit.Meldestelle),
                new ALTAVELMember("Beispiel", "Tom", "2", "tom.beispiel@example.org"));

            Assert.Contains("eva.muster@example.org; tom.beispiel@example.org", shown);
        }

        [Fact]
        public void WithoutMembersNoMailIsShown()
        {
            // Empty output shows that with no members, no mail item is displayed at all.
            Assert.Equal("", MailsShownFor());
        }
    }
}
