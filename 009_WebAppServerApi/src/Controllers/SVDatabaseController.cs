/*
 * Exposes the static SVDatabase library as HTTP POST endpoints under the SVDatabase route, each
 * action reading a JSON body model and passing its fields straight through. The controller holds
 * no state of its own. Query actions pick an SVDatabase overload by whether a provider string was
 * sent. Results come back as JSON text, plain strings, integers or flags.
 */
using Microsoft.AspNetCore.Mvc;
using ZentaDex.Libs;
using System;
using System.Collections.Generic;
using System.Linq;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
	[ApiController]
	[Route("[controller]")]
	public class SVDatabaseController : ControllerBase
	{
		[HttpPost("Select")]
		public string Select([FromBody] SVDatabaseModel model)
		{
			List<List<string>> res = null;

			// A null or empty ProvString selects the overload without a provider, so callers may
			// omit the field.
			if (string.IsNullOrEmpty(model.ProvString))
			{
				res = SVDatabase.Select(model.ConnString, model.CmdString);
			}
			else
            {
				res = SVDatabase.Select(model.ProvString, model.ConnString, model.CmdString);
			}

			// A null result becomes an empty string instead of JSON, so clients must handle an
			// empty body apart from a serialized row list.
			if (res == null)
			{
				return "";
			}
			else
			{
				return JsonHelper.ConvertToJsonString(res);
			}
		}

		[HttpPost("Insert")]
		public int Insert([FromBody] SVDatabaseModel model)
		{
			// Returns SVDatabase's integer unchanged; the same ProvString rule as Select picks the
			// overload, as in Delete and Update.
			if (string.IsNullOrEmpty(model.ProvString))
			{
				return SVDatabase.Insert(model.ConnString, model.CmdString);
			}
			else
			{
				return SVDatabase.Insert(model.ProvString, model.ConnString, model.CmdString);
			}
		}

		[HttpPost("Delete")]
		public int Delete([FromBody] SVDatabaseModel model)
		{
			if (string.IsNullOrEmpty(model.ProvString))
			{
				return SVDatabase.Delete(model.ConnString, model.CmdString);
			}
			else
			{
				return SVDatabase.Delete(model.ProvString, model.ConnString, model.CmdString);
			}
		}

		[HttpPost("Update")]
		public int Update([FromBody] SVDatabaseModel model)
		{
			if (string.IsNullOrEmpty(model.ProvString))
			{
				return SVDatabase.Update(model.ConnString, model.CmdString);
			}
			else
			{
				return SVDatabase.Update(model.ProvString, model.ConnString, model.CmdString);
			}
		}

		[HttpPost("CreateDatabase")]
		public bool CreateDatabase([FromBody] CreateDatabaseModel model)
		{
			return SVDatabase.CreateDatabase(model.ChannelName, model.DocName, model.ConnectionItem, model.Action, model.RetryInterval, model.Timeout);
		}

		[HttpPost("CreateTableQuery")]
		public bool CreateTableQuery([FromBody] CreateTableQueryModel model)
		{
			return SVDatabase.CreateTableQuery(model.DocName, model.QueryName, model.TableName, model.Key, model.Value, model.Ts, model.Quality);
		}

		[HttpPost("ConvertTicksToDateTime")]
		public string ConvertTicksToDateTime([FromBody] ConvertTicksToDateTimeModel model)
		{
			// DateTime.ToString() formats with the server's current culture, so the text layout
			// depends on host settings.
			return SVDatabase.ConvertTicksToDateTime(model.Ticks).ToString();
		}

		[HttpPost("ConvertTicksToDateTime2")]
		public string ConvertTicksToDateTime2([FromBody] ConvertTicksToDateTimeModel model)
		{
			// IsUTC reaches only this overload; the action above binds the same model but ignores
			// the field.
			DateTime dt = SVDatabase.ConvertTicksToDateTime(model.Ticks, model.IsUTC);

			return dt.ToString();
		}

		[HttpPost("AppendTagsToDatabase")]
		public void AppendTagsToDatabase([FromBody] AppendTagsDatabaseModel model)
		{
			SVDatabase.AppendTagsToDatabase(model.DocName, model.Tags);
		}

		[HttpPost("AppendTagsToDatabase1")]
		public bool AppendTagsToDatabase1([FromBody] AppendTagsDatabaseModel model)
		{
			bool result = false;
			// Out parameters must be assigned by the call, so the false start value is always
			// replaced by SVDatabase's flag.
			SVDatabase.AppendTagsToDatabase(model.DocName, model.Tags, out result);
			return result;
		}

		[HttpPost("RemoveTagsFromDatabase")]
		public void RemoveTagsFromDatabase([FromBody] RemoveTagsFromDatabaseModel model)
		{
			SVDatabase.RemoveTagsFromDatabase(model.DocName, model.Tags);
		}

		[HttpPost("RemoveTagsFromDatabase1")]
		public bool RemoveTagsFromDatabase1([FromBody] RemoveTagsFromDatabaseModel model)
		{
			var ret = false;

			SVDatabase.RemoveTagsFromDatabase(model.DocName, model.Tags, out ret);

			return ret;
		}

		[HttpPost("OpenDBConnections")]
		public void OpenDBConnections()
		{
			SVDatabase.OpenDBConnections();
		}

		[HttpPost("GetDBConnections")]
		public string GetDBConnections()
		{
			var res = SVDatabase.GetDBConnections();

			// Same null-to-empty-string rule as Select.
			if (res == null)
			{
				return "";
			}
			else
			{
				return JsonHelper.ConvertToJsonString(res);
			}
		}
	}
}
