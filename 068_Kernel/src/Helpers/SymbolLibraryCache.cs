/*
 * Collects, for each subfolder of the symbol library path, the ToolTip text of every .xaml file,
 * keyed by folder name. PrepareSearchDictionary scans the folders in parallel and calls GetXaml on
 * each file, and AllSymbolsByCategories runs that scan on first access. Warmup separately reads
 * the start of every .xaml file while IsWarming is true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Xml;

namespace Kernel.Helpers;

public class SymbolLibraryCache
{
	private bool _isWarming;

	private Dictionary<string, List<string>>? _allSymbolsByCategories;

	public bool IsWarming
	{
		get
		{
			return _isWarming;
		}
		set
		{
			_isWarming = value;
		}
	}

	/// <summary>
	/// Built on first read; later reads return the same dictionary until PrepareSearchDictionary
	/// replaces it.
	/// </summary>
	public Dictionary<string, List<string>> AllSymbolsByCategories
	{
		get
		{
			if (_allSymbolsByCategories == null)
			{
				PrepareSearchDictionary();
			}
			return _allSymbolsByCategories;
		}
	}

	public void PrepareSearchDictionary()
	{
		string[] directories = Directory.GetDirectories(Paths.SymbolLibraryPath);
		// Created before the parallel loop so every worker locks and fills the same instance.
		_allSymbolsByCategories = new Dictionary<string, List<string>>();
		Parallel.ForEach(directories, delegate(string folder)
		{
			string fileName = Path.GetFileName(folder);
			List<string> list = new List<string>();
			foreach (string path in Directory.GetFiles(folder))
			{
				if (path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
				{
					string xaml = GetXaml(path);
					list.Add(xaml);
				}
			}
			// Dictionary does not support concurrent writes, so each folder's finished list is
			// stored under a lock.
			lock (_allSymbolsByCategories)
			{
				_allSymbolsByCategories[fileName] = list;
			}
		});
	}

	public void Warmup()
	{
		// Reset afterwards even when a read throws, because the catch swallows exceptions.
		IsWarming = true;
		try
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			string[] directories = Directory.GetDirectories(Paths.SymbolLibraryPath);
			int num = 0;
			while (true)
			{
				if (num < directories.Length)
				{
					string[] files = Directory.GetFiles(directories[num]);
					int num2 = 0;
					while (true)
					{
						if (num2 >= files.Length)
						{
							num++;
							break;
						}
						string text = files[num2];
						if (!text.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
						{
							num2++;
							continue;
						}
						using (FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
						{
							// Only the first 1024 bytes of each file are read, then discarded.
							byte[] buffer = new byte[1024];
							fileStream.Read(buffer, 0, buffer.Length);
						}
						num2++;
					}
					continue;
				}
				stopwatch.Stop();
				break;
			}
		}
		catch
		{
		}
		IsWarming = false;
	}

	private string GetXaml(string fileName)
	{
		string text = string.Empty;
		try
		{
			using (XmlReader xmlReader = XmlReader.Create(fileName, new XmlReaderSettings
			{
				IgnoreComments = true,
				IgnoreWhitespace = true
			}))
			{
				// The first element with a non-empty ToolTip wins; for example, a root without one
				// and a child with ToolTip="Pump" gives "Pump".
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					if (xmlReader.HasAttributes)
					{
						text = xmlReader.GetAttribute("ToolTip");
					}
					if (!string.IsNullOrEmpty(text))
					{
						return text;
					}
				}
			}
		}
		catch
		{
		}
		// Reached when no element has a ToolTip or parsing fails, so the entry is an empty string.
		return string.Empty;
	}
}
