/*
 * Reads the full contents of one named ZIP entry into a byte array.
 */
using global::System.Linq;
using global::System.IO;
using global::System.IO.Compression;

namespace ZipEntryReader;

static class ZipExtensions
{
    public static byte[] ExtractEntry(this object archive, object entryName)
    {
        // Single throws unless exactly one entry has this full name.
        return ((ZipArchive)archive).Entries.Where(entry => entry.FullName == (string)entryName)
            .Select(entry => entry.ReadEntry())
            .Single();
    }

    static byte[] ReadEntry(this object e)
    {
        using (var o = ((ZipArchiveEntry)e).Open())
        {
            return o.ReadBytes(((ZipArchiveEntry)e).Length);
        }
    }

    static byte[] ReadBytes(this object e, long o)
    {
        var r = new byte[o];

        int total = 0;
        // Stream.Read may return fewer bytes than asked for, so this loops. At end of stream it
        // stops early and leaves the remaining bytes zero.
        while (total < (int)o)
        {
            int read = ((Stream)e).Read(r, total, (int)o - total);
            if (read <= 0)
            {
                break;
            }
            total += read;
        }

        return r;
    }
}
