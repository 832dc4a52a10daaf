/*
 * Builds zip archives from a list of files or from the files directly inside one folder, and
 * extracts an archive into a folder, using SharpZipLib. Both CreateZip overloads take the same
 * path. They create the archive file and set maximum compression. For each source they add an
 * entry named by its bare file name, stamped with the current local time, and copy the file's
 * bytes in 4096-byte chunks. Then they finish and close the archive. The creating methods report
 * failure through the out message, while ExtractZip lets exceptions reach the caller. The internal
 * methods each wrap one framework or library call, casting their object arguments to the expected
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.CompilerServices;

namespace GeneralLib.FileUtil
{
    public static class CompressUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateZip(string zipFileName, string[] filenames, out string message)
        {
            // Stays empty on success, so callers detect failure only by a non-empty message.
            message = string.Empty;
            try
            {
                // File.Create overwrites any existing file at this path; the zip stream owns the
                // file stream, so closing or disposing it also closes the file.
                ZipOutputStream zipOutputStream = new ZipOutputStream((Stream)CompressUtil.CreateFile(zipFileName));
                try
                {
                    // Level 9 is the top of the deflate range 0 to 9, trading speed for the
                    // smallest output.
                    CompressUtil.SetLevel(zipOutputStream, 9);
                    byte[] buffer1 = new byte[4096];
                    // An empty array still produces a valid archive with no entries; a null array
                    // throws, and the catch below turns that into the message.
                    foreach (string item in filenames)
                    {
                        // Only the part after the last path separator is kept, so no folder
                        // structure is stored in the archive.
                        ZipEntry zipEntry = new ZipEntry((string)CompressUtil.GetFileName(item));
                        // Entries carry the time the archive was built, not the source file's own
                        // timestamp.
                        CompressUtil.SetDateTime(zipEntry, CompressUtil.GetNow());
                        CompressUtil.PutNextEntry(zipOutputStream, zipEntry);
                        FileStream fileStream = (FileStream)CompressUtil.OpenRead(item);
                        try
                        {
                            int count;
                            do
                            {
                                // Read returns 0 only at end of file, which ends the loop; for a
                                // 10,000-byte file the counts are 4096, 4096, 1808, then 0, and
                                // the final zero-length write adds nothing.
                                count = CompressUtil.ReadStream(fileStream, buffer1, 0, buffer1.Length);
                                CompressUtil.WriteStream(zipOutputStream, buffer1, 0, count);
                            }
                            while (count > 0);
                        }
                        finally
                        {
                            if (fileStream != null)
                            {
                                CompressUtil.DisposeObject(fileStream);
                            }
                        }
                    }
                    // Finish writes the archive's central directory and must follow the last
                    // entry; without it the file cannot be opened as a zip.
                    CompressUtil.Finish(zipOutputStream);
                    CompressUtil.CloseStream(zipOutputStream);
                }
                finally
                {
                    if (zipOutputStream != null)
                    {
                        // Runs on both success and failure paths; after a failure the partly
                        // written archive file is left on disk.
                        CompressUtil.DisposeObject(zipOutputStream);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from creating, reading or writing ends up here, so the method
                // itself never throws.
                message = (string)CompressUtil.GetMessage(ex);
            }
        }


        /// <summary>
        /// Same steps as the list overload, but the sources are the files found in one folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateZip(string zipFileName, string dirToBeCompressed, out string message)
        {
            message = string.Empty;
            try
            {
                ZipOutputStream zipOutputStream = new ZipOutputStream((Stream)CompressUtil.CreateFile(zipFileName));
                try
                {
                    CompressUtil.SetLevel(zipOutputStream, 9);
                    byte[] buffer1 = new byte[4096];
                    // Directory.GetFiles returns full paths of files directly in the folder only;
                    // subfolders are skipped, and the order is not guaranteed.
                    string[] files = (string[])CompressUtil.GetFiles(dirToBeCompressed);
                    foreach (string item in files)
                    {
                        ZipEntry zipEntry = new ZipEntry((string)CompressUtil.GetFileName(item));
                        CompressUtil.SetDateTime(zipEntry, CompressUtil.GetNow());
                        CompressUtil.PutNextEntry(zipOutputStream, zipEntry);
                        FileStream fileStream = (FileStream)CompressUtil.OpenRead(item);
                        try
                        {
                            int count;
                            do
                            {
                                count = CompressUtil.ReadStream(fileStream, buffer1, 0, buffer1.Length);
                                CompressUtil.WriteStream(zipOutputStream, buffer1, 0, count);
                            }
                            while (count > 0);
                        }
                        finally
                        {
                            if (fileStream != null)
                            {
                                CompressUtil.DisposeObject(fileStream);
                            }
                        }
                    }
                    CompressUtil.Finish(zipOutputStream);
                    CompressUtil.CloseStream(zipOutputStream);
                }
                finally
                {
                    if (zipOutputStream != null)
                    {
                        CompressUtil.DisposeObject(zipOutputStream);
                    }
                }
            }
            catch (Exception ex)
            {
                message = (string)CompressUtil.GetMessage(ex);
            }
        }


        /// <summary>
        /// Unlike CreateZip, this has no catch, so I/O and archive errors reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExtractZip(string zipFileToBeExtracted, string targetFolder)
        {
            FastZip fastZip = new FastZip();
            // The third argument is FastZip's file filter, read from the resource dictionary under
            // key ERR0009; a missing key throws KeyNotFoundException, and a dictionary of another
            // type makes the as cast null and throws on lookup.
            CompressUtil.RunExtract(fastZip, zipFileToBeExtracted, targetFolder, (GeneralLibResourceManager.GeneralLibMessagesContext.dict2Rev as Dictionary<string, string>)["ERR0009"]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateFile(object path)
        {
            return global::System.IO.File.Create((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLevel(object stream, int level)
        {
            ((ZipOutputStream)stream).SetLevel(level);
        }

        /// <summary>
        /// Returns the path text after the last directory separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileName(object path)
        {
            return global::System.IO.Path.GetFileName((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return global::System.DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDateTime(object entry, DateTime value)
        {
            ((ZipEntry)entry).DateTime = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PutNextEntry(object stream, object entry)
        {
            ((ZipOutputStream)stream).PutNextEntry((ZipEntry)entry);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRead(object path)
        {
            return global::System.IO.File.OpenRead((string)path);
        }

        /// <summary>
        /// Returns the number of bytes actually read, which can be less than count and is 0 at end
        /// of stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStream(object stream, object buffer, int offset, int count)
        {
            return ((Stream)stream).Read((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStream(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }

        /// <summary>
        /// The cast holds because ZipOutputStream derives from DeflaterOutputStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Finish(object stream)
        {
            ((DeflaterOutputStream)stream).Finish();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFiles(object directory)
        {
            return Directory.GetFiles((string)directory);
        }

        /// <summary>
        /// Extracts into targetDirectory, creating it as needed; only entries whose names match
        /// fileFilter are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunExtract(object fastZip, object zipFileName, object targetDirectory, object fileFilter)
        {
            ((FastZip)fastZip).ExtractZip((string)zipFileName, (string)targetDirectory, (string)fileFilter);
        }
    }
}
