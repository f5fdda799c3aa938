/*
 * Watches one JSON file and raises JsonPropertyChanged when the value selected by a JSON path
 * changes. The constructor reads the starting value and creates the watcher only if that read
 * succeeds. Each write or size change re-reads the value, compares it with the last one, and
 * raises the event with the old and new text.
 */
using System;
using System.IO;
using WPFHelpers.CustomEventArgs;

namespace WPFHelpers.Json
{
    public class JsonPropertyMonitor : IDisposable
	{
		private readonly FileSystemWatcher watcher;
		private readonly string jsonFilePath;
		private readonly string jsonProperty;
		private string lastValue;
		private bool disposed;

		public JsonPropertyMonitor(string jsonFilePath, string jsonProperty)
		{
			this.jsonFilePath = jsonFilePath;
			this.jsonProperty = jsonProperty;

			// A missing file, blank path or path that selects nothing leaves no watcher, so the
			// event never fires.
			if (TryGetPropertyValue(out lastValue))
			{
				watcher = new FileSystemWatcher
				{
					Path = Path.GetDirectoryName(Path.GetFullPath(jsonFilePath)),
					Filter = Path.GetFileName(jsonFilePath),
					NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size,
					EnableRaisingEvents = true
				};
				watcher.Changed += OnFileChanged;
			}
		}

		private void OnFileChanged(object sender, FileSystemEventArgs e)
		{
			// Runs on a thread-pool thread; the short pause gives the writer time to finish before
			// the file is read.
			System.Threading.Thread.Sleep(100);
			// A failed re-read, such as a locked file or invalid JSON, is ignored and lastValue is
			// kept.
			if (TryGetPropertyValue(out string newValue))
			{
				if (lastValue != newValue)
				{
					string oldValue = lastValue;
					lastValue = newValue;
					var eventToRaise = new ValueChangedEventArgs<string>(oldValue, newValue);
					JsonPropertyChanged?.Invoke(this, eventToRaise);
				}
			}
		}

		private bool TryGetPropertyValue(out string value)
		{
			value = null;
			bool ret;
			try
			{
				if (File.Exists(jsonFilePath)
                && !string.IsNullOrWhiteSpace(jsonProperty))
				{
					var token = Newtonsoft.Json.Linq.JToken.Parse(File.ReadAllText(jsonFilePath))
											   .SelectToken(jsonProperty);
					if (token != null)
					{
						value = token.ToString();
						ret = true;
					}
					else
					{
						ret = false;
					}
				}
				else
				{
					ret = false;
				}
			}
			catch
			{
				// Any exception while reading or parsing counts as no value.
				ret = false;
			}
			return ret;
		}

		public event EventHandler<ValueChangedEventArgs<string>> JsonPropertyChanged;

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The flag makes repeated calls harmless; with no finalizer, disposing is always true
		/// here.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					watcher?.Dispose();
				}
				disposed = true;
			}
		}
		#endregion
	}
}
