/*
 * Fetches a file through a FileServiceClients connection as length-prefixed chunks, gunzips the
 * joined payload into this memory stream, and rewinds it for reading. A static dictionary, keyed
 * by file name without regard to case, keeps the decompressed bytes of files loaded as images, so
 * VerifyImagesCache can hand out streams without fetching again. ClearImagesCache sets that
 * dictionary to null, so each user recreates it when needed. Methods with an optional client
 * create and close their own client when none is passed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Kernel.Clients;

namespace Kernel.AppClient;

public class RStream : MemoryStream
{
	private static Dictionary<string, byte[]> _globalImageCache = new Dictionary<string, byte[]>(StringComparer.InvariantCultureIgnoreCase);
	
	public static void VerifyImagesCache(string file, out Stream imageStream)
	{
		imageStream = null;
		
		// Needed because ClearImagesCache leaves the field null.
		if (_globalImageCache == null)
		{
			_globalImageCache = new Dictionary<string, byte[]>(StringComparer.InvariantCultureIgnoreCase);
		}
		
		if (_globalImageCache.TryGetValue(file, out var data))
		{
			// The stream is read-only, so callers cannot change the cached bytes through it.
			imageStream = new MemoryStream(data, false);
		}
	}
	
	public static void ClearImagesCache()
	{
		if (_globalImageCache != null)
		{
			_globalImageCache.Clear();
			_globalImageCache = null;
		}
	}

	/// <summary>
	/// Any exception from the service yields false, so false means either a missing file or a
	/// failed call.
	/// </summary>
	public static bool FileExists(string file, FileServiceClients client = null)
	{
		bool dispose;
		if (client == null)
		{
			client = CreateClient();
			dispose = true;
		}
		else
		{
			dispose = false;
		}

		try
		{
			bool result = client.FileExists(file);
			return result;
		}
		catch
		{
			return false;
		}
		finally
		{
			if (dispose)
			{
				DisposeClient(client);
			}
		}
	}

	private static FileServiceClients CreateClient()
	{
		return new FileServiceClients();
	}

	private static void DisposeClient(object client)
	{
		((FileServiceClients)client).Close();
		client = null;
	}

	public RStream(string file, FileServiceClients client = null, bool isImageStream = false)
	{
		bool dispose;
		bool fileOpen = false;
		if (client == null)
		{
			client = CreateClient();
			dispose = true;
		}
		else
		{
			dispose = false;
		}

		try
		{
			if (client.OpenFile(file))
			{
				// Tells the finally block that the file still needs closing if reading or
				// decompression throws.
				fileOpen = true;
				MemoryStream memoryStream = new MemoryStream();
				byte[] b = client.Read(file);
				while (b != null && b.Length != 0)
				{
					// Each chunk starts with a 2-byte big-endian length; e.g. bytes 0x01,0x2C give
					// 300 payload bytes written from offset 2. A chunk shorter than 2 + that
					// length throws and is passed on to the caller.
					int num = (b[0] << 8) | b[1];
					memoryStream.Write(b, 2, num);
					b = client.Read(file);
				}

				// Cleared before the normal close so the finally block does not close the file a
				// second time.
				fileOpen = false;
				client.CloseFile(file);
				memoryStream.Position = 0L;

				byte[] buffer = new byte[16384];
				using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
				{
					int num2;
					while ((num2 = gZipStream.Read(buffer, 0, 16384)) > 0)
					{
						Write(buffer, 0, num2);
					}

					buffer = null;
					gZipStream.Close();
				}

				memoryStream.Close();
				memoryStream.Dispose();
				memoryStream = null;
				// Rewound so callers read the decompressed data from its start.
				Position = 0L;

				if (isImageStream)
				{
					if (_globalImageCache == null)
					{
						_globalImageCache = new Dictionary<string, byte[]>(StringComparer.InvariantCultureIgnoreCase);
					}
					// The first load of a name wins, and later loads never replace its cached
					// bytes.
					if (!_globalImageCache.ContainsKey(file))
					{
						_globalImageCache.Add(file, ToArray());
					}
				}
			}
			else
			{
				throw new IOException("Fail to open file");
			}
		}
		catch (Exception)
		{
			throw;
		}
		finally
		{
			if (fileOpen)
			{
				client.CloseFile(file);
			}
			if (dispose)
			{
				DisposeClient(client);
			}
		}
	}
}
