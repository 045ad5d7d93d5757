using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml;

namespace RalneTec.model
{
    /// <summary>
    /// Static Class die ein File Serializieren und Convertieren kann
    /// </summary>
    public static class Writer
    {
        /// <summary>
        /// Schreibt in "pathToWrite" das convertierete und serialisierte Object von "objectosWrite"
        /// </summary>
        /// <param name="pathToWrite"></param>
        /// <param name="objectToWrite"></param>
        /// <param name="tempName"></param>
        public static void WriteFile(string pathToWrite, object objectToWrite, string tempName)
        {
            // Fixed temp path shared by both write methods: two writes at once would overwrite
            // each other. tempName is not used.
            string path = @"c:\temp\gz.txt";
            using (XmlWriter writer = XmlWriter.Create(path))
            {
                DataContractSerializer serializer = new DataContractSerializer(objectToWrite.GetType());
                serializer.WriteObject(writer, objectToWrite);
            }

            // Compressed next to the temporary file and copied over the target only once that
            // worked, so a failed save leaves the old file as it was.
            FileInfo compressedFile = new FileInfo(path + ".gz");

            using (FileStream originalFileStream = File.OpenRead(path))
            {
                using (FileStream compressedFileStream = compressedFile.Create())
                {
                    // Disposing the GZipStream writes the gzip trailer. It must close before the
                    // file stream, which the nesting ensures.
                    using (GZipStream compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                    {
                        try
                        {
                            originalFileStream.CopyTo(compressionStream);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return;
                        }

                    }
                }
            }

            File.Copy(compressedFile.FullName, pathToWrite, true);
            compressedFile.Delete();
            File.Delete(path);
        }

        /// <summary>
        /// Schreibt in "pathToWrite" die convertierete und serialisierte Collection
        /// </summary>
        /// <param name="pathToWrite"></param>
        /// <param name="collection"></param>
        /// <param name="collectionTypes"></param>
        public static void WriteFileForCollection(string pathToWrite, object collection, object collectionTypes)
        {
            string path = @"c:\temp\gz.txt";
            using (XmlWriter writer = XmlWriter.Create(path))
            {
                DataContractSerializer serializer = new DataContractSerializer(collection.GetType());
                serializer.WriteObject(writer, collection);
            }

            // Compressed next to the temporary file and copied over the target only once that
            // worked, so a failed save leaves the old file as it was.
            FileInfo compressedFile = new FileInfo(path + ".gz");

            using (FileStream originalFileStream = File.OpenRead(path))
            {
                using (FileStream compressedFileStream = compressedFile.Create())
                {
                    using (GZipStream compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                    {
                        try
                        {
                            originalFileStream.CopyTo(compressionStream);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return;
                        }

                    }
                }
            }

            File.Copy(compressedFile.FullName, pathToWrite, true);
            compressedFile.Delete();
            File.Delete(path);
        }
    }
}
