using Microsoft.Office.Interop.Outlook;
using System.Collections;
using System.Collections.Generic;

namespace RalneTec.model
{
    /// <summary>
    /// Static Class, um klars mit Mails zu arbeiten
    /// </summary>
    public static class OutlookHelper
    {
        /// <summary>
        /// Function, die neuen Mailitem mit ausgewählten Empfängern auf Basis einer Collection zur logischen aufbereitung an Kollegen erstellt
        /// </summary>
        /// <param name="members"></param>
        internal static void PrepareMailWithRecipients(IEnumerable<ALTAVELMember> members)
        {
            // Each call creates a new Outlook Application COM object. If Outlook is not installed
            // or registered, this throws to the caller.
            Application outlook = new Application();

            MailItem mail = outlook.CreateItem(OlItemType.olMailItem);
            foreach (ALTAVELMember member in members)
            {
                // Members are added in enumeration order. Duplicates and null addresses are not
                // filtered.
                mail.Recipients.Add(member.Mail);
            }

            // With no members no mail is shown, and the created item is simply dropped.
            if (mail.Recipients.Count > 0)
            {
                // Resolution happens before the mail is displayed, so the user sees matched
                // address book entries.
                mail.Recipients.ResolveAll();
                mail.Display();
            }
        }

        /// <summary>
        /// Überladung um eine Mail an eine einzelne Adresse zu öffnen
        /// </summary>
        /// <param name="mailadress"></param>
        internal static void PrepareMailWithRecipients(string mailadress)
        {
            Application outlook = new Application();
            MailItem mail = outlook.CreateItem(OlItemType.olMailItem);
            // A single address always adds one recipient, so the count check below only guards
            // against Add failing silently.
            mail.Recipients.Add(mailadress);

            if (mail.Recipients.Count > 0)
            {
                mail.Recipients.ResolveAll();
                mail.Display();
            }
        }
    }
}
