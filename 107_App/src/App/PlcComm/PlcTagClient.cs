/*
 * Keeps a static table, built once by the static constructor, that maps numeric error codes to
 * English messages about connecting, reading and writing PLC tags. A single static object field
 * backs instance access: HasNoInstance checks it for null and GetInstance casts it to
 * PlcTagClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libplctag;
using libplctag.DataTypes;

namespace App.PlcComm;

internal class PlcTagClient
{
	/// <summary>
	/// Codes are sparse, e.g. 4 has no entry; the indexer throws KeyNotFoundException for such
	/// codes.
	/// </summary>
	public static Dictionary<int, string> ErrorMessages;

	private static object instance;

	public PlcTagClient()
	{
	}

	static PlcTagClient()
	{
		ErrorMessages = new Dictionary<int, string>
		{
			{
				1,
				"Unexpected exception on connect."
			},
			{
				2,
				"Unexpected exception on disconnect."
			},
			{
				3,
				"Unexpected exception on read."
			},
			{
				5,
				"It wasn't possible to read the item from the document because it wasn't initialized correctly."
			},
			{
				11,
				"Invalid parameters."
			},
			{
				12,
				"The Address/HOST cannot be null or empty."
			},
			{
				31,
				"You just can read a bit on SINT, INT, USINT and UINT types."
			},
			{
				34,
				"Status from read was not 'OK'."
			},
			{
				35,
				"Tag was not possible to add as tag."
			},
			{
				36,
				"Invalid name to read."
			},
			{
				37,
				"Value return null on read."
			},
			{
				40,
				"Unexpected exception on write."
			},
			{
				41,
				"You just can write a bit on SINT, INT, USINT and UINT types."
			},
			{
				44,
				"Status from write was not 'OK'."
			},
			{
				45,
				"Error when try parse value to write."
			},
			{
				46,
				"Invalid bit position on write."
			},
			{
				50,
				"String type isn't implemented, waiting for updated api."
			}
		};
	}

	internal static bool HasNoInstance()
	{
		return instance == null;
	}

	/// <summary>
	/// Returns null while instance is null; a non-PlcTagClient value makes the cast throw
	/// InvalidCastException.
	/// </summary>
	internal static PlcTagClient GetInstance()
	{
		return (PlcTagClient)instance;
	}
}
