// Stand-in for Microsoft.Office.Interop.Outlook (Outlook is a host program, not to be had here).
// A mail item collects its recipients; Display writes them to the trace output instead of
// opening an Outlook window.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public class Application
    {
        public MailItem CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class MailItem
    {
        public Recipients Recipients { get; } = new Recipients();

        public void Display()
        {
            Trace.WriteLine("Outlook mail to: " + string.Join("; ", Recipients.Addresses));
        }
    }

    public class Recipients
    {
        internal List<string> Addresses { get; } = new List<string>();

        public int Count => Addresses.Count;

        public void Add(string name)
        {
            Addresses.Add(name);
        }

        public bool ResolveAll()
        {
            return true;
        }
    }
}
