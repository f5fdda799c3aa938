/*
 * Startup entry point whose Initialize method performs no work when called.
 */
using App.PlcComm;
using libplctag;
using libplctag.DataTypes;

namespace App.Startup;

internal class Bootstrapper
{
	internal static void Initialize()
	{
	}
}
