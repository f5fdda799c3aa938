/*
 * Runs one bootstrap call when this type is first initialized.
 */
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.IO.Compression;

internal sealed class StartupInitializer
{
    static StartupInitializer()
	{
		Bootstrap2.Bootstrapper.WVgOxSUhqlx();
	}
}
