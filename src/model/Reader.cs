using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml;

namespace RalneTec.model
{
    /// <summary>
    /// Static Class, die komprimierte Files einliest und deserialisiert
    /// </summary>
    public static class Reader
    {
        /// <summary>
        /// Öffnet das File, um Deserialisieren und Convertieren
        /// </summary>
        /// <param name="pathToRead"></param>
        /// <param name="objectToRead"></param>
        /// <param name="tempName"></param>
        /// <returns></returns>
        public static object ReadFile(string pathToRead, object objectToRead, string tempName)
        {
            // Decompresses to a temporary file, then deserialises from that file. Returns an
            // object of the runtime type of objectToRead.
            object obj;
            using (FileStream file = File.OpenRead(pathToRead))
            {
                // The temp name keeps concurrent reads of different files apart. The c:\temp
                // folder is made by StartUpChecker at start.
                string decompressedFile = $@"c:\temp\decomp{tempName}.txt";

                using (FileStream decompressFile = File.Create(decompressedFile))
                {
                    using (GZipStream decompressionStream = new GZipStream(file, CompressionMode.Decompress))
                    {
                        try
                        {
                            decompressionStream.CopyTo(decompressFile);
                        }
                        catch (Exception e)
                        {
                            // A copy failure shows a message and is passed on, so the partial
                            // file is never deserialised.
                            MessageBox.Show(e.Message);
                            throw;
                        }
                    }
                }

                using (XmlReader reader = XmlReader.Create(decompressedFile))
                {
                    // objectToRead only supplies the type; its contents are never read.
                    var serializer = new DataContractSerializer(objectToRead.GetType());
                    obj = serializer.ReadObject(reader);
                }
                // The temp file is deleted only on success. If ReadObject throws, it stays on
                // disk.
                File.Delete(decompressedFile);
            }
            return obj;
        }
    }
}
