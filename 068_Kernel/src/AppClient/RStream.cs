/*
 * Loads a file from the file service into memory and unpacks it: the file arrives as a series of
 * length-prefixed chunks, which are joined into one gzip stream and decompressed into this
 * MemoryStream. Image files can also be copied into a static cache keyed by file name, ignoring
 * case. Callers check VerifyImagesCache first and fall back to constructing an RStream on a miss.
 * ClearImagesCache turns caching off until the next VerifyImagesCache call re-creates the
 * dictionary. Where no FileServiceClients is passed in, each operation creates its own and closes
 * it when done; a client passed in is left open.
 */
namespace Kernel.AppClient
{
    using Kernel.Clients;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.Loader;

    public class RStream : System.IO.MemoryStream
    {
        /// <summary>
        /// Maps file names to fully decompressed bytes; set to null by ClearImagesCache, which
        /// stops the constructor from adding entries.
        /// </summary>
        private static Dictionary<string, byte[]> _imagesCache = new Dictionary<string, byte[]>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// On a hit, gives a read-only stream over the cached bytes; on a miss, imageStream is null
        /// and the caller must load the file itself.
        /// </summary>
        public static void VerifyImagesCache(string file, out System.IO.Stream imageStream)
        {
            byte[] imageBytes = null;
            // Re-creating the dictionary here turns caching back on after ClearImagesCache.
            if (_imagesCache is null)
                _imagesCache = new Dictionary<string, byte[]>(StringComparer.InvariantCultureIgnoreCase);

            if (!_imagesCache.TryGetValue(file, out imageBytes))
            {
                imageStream = null;
                return;
            }

            // The stream wraps the cached array directly, with writing disabled so callers cannot
            // change the shared bytes.
            imageStream = new System.IO.MemoryStream(imageBytes, false);
        }

        public static void ClearImagesCache()
        {
            if (!(_imagesCache is null))
                _imagesCache.Clear();

            // Leaving the field null rather than empty makes the constructor skip caching until
            // VerifyImagesCache runs again.
            _imagesCache = null;
        }

        /// <summary>
        /// Returns false both when the file is missing and when the service call throws, so the two
        /// cases look the same to callers.
        /// </summary>
        public static bool FileExists(string file, FileServiceClients client = null)
        {
            bool disposeClient = false;
            if (client is null)
            {
                client = new Clients.FileServiceClients();
                disposeClient = true;
            }


            try
            {
                var exits = client.FileExists(file);

                return exits;

            }
            catch
            {
                return false;
            }
            finally
            {
                // Only a client created by this method is closed; a caller's client stays usable.
                if (disposeClient && !(client is null))
                {
                    client.Close();
                    client = null;
                }
            }

        }


        /// <summary>
        /// Reads and decompresses the whole file before returning, with Position reset to 0; a
        /// failed open throws IOException, and any other failure is rethrown after the file and any
        /// locally created client are closed.
        /// </summary>
        public RStream(string file, FileServiceClients client = null, bool isImageStream = false) : base()
        {
            bool disposeClient = false;
            bool fileOpen = false;
            if (client is null)
            {
                client = new Clients.FileServiceClients();
                disposeClient = true;
            }

            try
            {
                if (client.OpenFile(file) == false)
                {
                    throw new IOException("Fail to open file");
                }
                fileOpen = true;

                System.IO.MemoryStream compressedFS = new System.IO.MemoryStream();

                byte[] bytes = client.Read(file);

                int bytes_read;

                // Each Read returns one chunk, and a null or empty array marks the end of the
                // file.
                while (bytes is byte[] && bytes.Length != 0)
                {
                    // The first two bytes hold the payload length, high byte first: bytes 0x01,
                    // 0x2C give 300, so bytes 2 to 301 are copied.
                    int chunkLength = bytes[0] << 8;
                    chunkLength = chunkLength | bytes[1];

                    compressedFS.Write(bytes, 2, chunkLength);

                    bytes = client.Read(file);
                }

                // Cleared before closing so the finally block does not close the file a second
                // time.
                fileOpen = false;
                client.CloseFile(file);

                // Rewinds the buffer so the gzip reader starts at the first compressed byte.
                compressedFS.Position = 0;

                bytes = new byte[16384];

                GZipStream decompressionStream = new GZipStream(compressedFS, CompressionMode.Decompress);

                // Copies the output in 16 KB blocks until Read returns 0, at the end of the gzip
                // data.
                while ((bytes_read = decompressionStream.Read(bytes, 0, 16384)) > 0)
                {
                    this.Write(bytes, 0, bytes_read);
                }

                bytes = null;

                decompressionStream.Close();
                decompressionStream.Dispose();
                decompressionStream = null;

                compressedFS.Close();
                compressedFS.Dispose();
                compressedFS = null;

                // Rewinds so the caller reads from the start of the decompressed data.
                this.Position = 0;

                // Adds only the first load of a file; ToArray takes a copy, so the cache is not
                // tied to this stream.
                if (isImageStream && !(_imagesCache is null) && !_imagesCache.ContainsKey(file))
                    _imagesCache.Add(file, this.ToArray());
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Reached only when a failure happened between opening and the normal close.
                if (fileOpen)
                    client.CloseFile(file);

                if (disposeClient)
                {
                    client.Close();
                    client = null;
                }
            }
        }
    }
}
