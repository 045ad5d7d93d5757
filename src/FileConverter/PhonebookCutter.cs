using RalneTec.model;
using System;
using System.IO;
using System.Windows;

namespace RalneTec.FileConverter
{
    public class PhonebookCutter
    {
        /// <summary>
        /// Reads a '§'-separated text file, one entry per line.
        /// </summary>
        internal static PhoneEntryCollection ConvertTextFileToPhonebookCollection(string txtPath)
        {
            var collection = new PhoneEntryCollection();

            using (var fileReader = new StreamReader(txtPath))
            {
                int i = 1;
                while (!fileReader.EndOfStream)
                {
                    var line = fileReader.ReadLine();
                    string[] temp = line.Split('§');

                    // Only rows whose eighth field is exactly "Germany" are kept, so a line with
                    // fewer than eight fields, such as a blank one, is skipped. Entries are
                    // placeholders numbered by the source line.
                    if(temp.Length > 7 && temp[7] == "Germany")
                        collection.Add(new PhonebookEntry($"Nachname{i}", $"vorname{i}", $"{i}_Company", $"unit{i}",
                            "", "", "", "", "", "", " ", "", "", "", ""));

                    // The counter advances for skipped lines too, so numbering follows the line
                    // number, with gaps.
                    i++;
                }
            }

            return collection;
        }
    }
}
