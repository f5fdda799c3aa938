/*
 * WCF data contracts for tag service messages: a security and session snapshot, a grid of up to
 * three sizes, a multi-tag viewer layout made of rows of tag paths, and a change-state message
 * carrying ChangedItem entries. The viewer layout owns its row objects and StateInfo owns its
 * ChangedItem entries, so their Dispose methods dispose each non-null element and then drop the
 * array. A disposed flag makes repeated Dispose calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

using ServiceCommonTypes.Tags;

namespace ServiceCommonTypes.Tags
{
	[DataContract(Name = "CheckSecurityWeb", Namespace = "ServiceCommonTypes.Tags")]
	public class CheckSecurityWeb
	{
		[DataMember(Name = "CheckProject")]
		public bool CheckProject;

		[DataMember(Name = "CanOpenGraphic")]
		public int CanOpenGraphic;

		[DataMember(Name = "ObjectsIsEnabled")]
		public Dictionary<string, string[]> ObjectsIsEnabled;

		[DataMember(Name = "CurrentUser")]
		public string CurrentUser;

		[DataMember(Name = "ActivatedTime")]
		public string ActivatedTime;

		[DataMember(Name = "CanLogoff")]
		public bool CanLogoff;

		[DataMember(Name = "IsDisconnected")]
		public bool IsDisconnected;
	}

	[DataContract(Name = "MatrixGridConfig", Namespace = "ServiceCommonTypes.Tags")]
	public class MatrixGridConfig
	{
		/// <summary>
		/// The data contract serializer writes members in ascending Order, so the wire order is
		/// Dimension, then Size1, Size2 and Size3.
		/// </summary>
		[DataMember(Name = "Dimension", Order = 0)]
		public int Dimension;

		[DataMember(Name = "Size1", Order = 1)]
		public int Size1;

		[DataMember(Name = "Size2", Order = 2)]
		public int Size2;

		[DataMember(Name = "Size3", Order = 3)]
		public int Size3;

		/// <summary>
		/// A parameterless instance has every value at zero.
		/// </summary>
		public MatrixGridConfig()
		{
			Dimension = 0;
			Size1 = 0;
			Size2 = 0;
			Size3 = 0;
		}

		public MatrixGridConfig(int _dimension, int _size1, int _size2, int _size3)
		{
			Dimension = _dimension;
			Size1 = _size1;
			Size2 = _size2;
			Size3 = _size3;
		}
	}

	[Serializable]
	[DataContract(Name = "MultiTagViewerRowConfig", Namespace = "ServiceCommonTypes.Tags")]
	public class MultiTagViewerRowConfig : IDisposable
	{
		private bool disposed = false;

		[DataMember(Name = "Index", Order = 1)]
		public int Index;

		[DataMember(Name = "ColumnsTagPath", Order = 2)]
		public string[] ColumnsTagPath;

		/// <summary>
		/// The path array has columnsCount slots, all null until the caller fills them; a negative
		/// count throws.
		/// </summary>
		public MultiTagViewerRowConfig(int index, int columnsCount)
		{
			Index = index;
			ColumnsTagPath = new string[columnsCount];
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing false, only the flag is set and the paths are left in place.
		/// </summary>
		public void Dispose(bool disposing)
		{
			if (disposed)
				return;

			if (disposing)
			{
				if (this.ColumnsTagPath != null)
				{
					for (int i = 0; i < this.ColumnsTagPath.Length; i++)
					{
						if (this.ColumnsTagPath[i] != null)
						{
							this.ColumnsTagPath[i] = null;
						}
					}
					this.ColumnsTagPath = null;
				}
			}
			// Note disposing has been done.
			disposed = true;
		}
	}

	[Serializable]
	[DataContract(Name = "MultiTagViewerConfig", Namespace = "ServiceCommonTypes.Tags")]
	public class MultiTagViewerConfig
	{
		private bool disposed = false;

		[DataMember(Name = "TotalRows", Order = 0)]
		public int TotalRows;

		[DataMember(Name = "LastIndex", Order = 1)]
		public int LastIndex;

		/// <summary>
		/// This array is serialized under the name ColumnsTagPath, not RowsConfig, so the wire name
		/// differs from the field name.
		/// </summary>
		[DataMember(Name = "ColumnsTagPath", Order = 2)]
		public MultiTagViewerRowConfig[] RowsConfig;

		/// <summary>
		/// TotalRows is stored apart from the array length, so TotalRows 10 with rowCount 4 gives
		/// four null slots. LastIndex stays zero.
		/// </summary>
		public MultiTagViewerConfig(int totalRows, int rowCount)
		{
			TotalRows = totalRows;
			RowsConfig = new MultiTagViewerRowConfig[rowCount];
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		public void Dispose(bool disposing)
		{
			if (disposed)
				return;

			if (disposing)
			{
				if (RowsConfig != null)
				{
					for (int i = 0; i < RowsConfig.Length; i++)
					{
						if (RowsConfig[i] != null)
						{
							// Each row clears its own paths before its slot is set to null.
							RowsConfig[i].Dispose();
							RowsConfig[i] = null;
						}
					}
					RowsConfig = null;
				}
			}
			// Note disposing has been done.
			disposed = true;
		}
	}

	[DataContract(Name = "StateInfo", Namespace = "ServiceCommonTypes.Tags")]
	public class StateInfo : IDisposable
	{
		private bool _needsReload;
		private ChangedItem[] _tagsData;
		private int _action;

		/// <summary>
		/// The lock is static and shared by every StateInfo, so Dispose calls on different
		/// instances also wait for each other.
		/// </summary>
		private static readonly object disposeLock = new object();

		private bool _disposed;

		[DataMember(Name = "NeedsReload")]
		public bool NeedsReload { get { return _needsReload; } set { _needsReload = value; } }

		[DataMember(Name = "TagsData")]
		public ChangedItem[] TagsData { get { return _tagsData; } set { _tagsData = value; } }

		[DataMember(Name = "Action")]
		public int Action { get { return _action; } set { _action = value; } }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Dispose(bool disposing)
		{
			lock (disposeLock)
			{
				// The check runs inside the lock, so two threads disposing the same instance
				// release the entries only once.
				if (!_disposed)
				{
					if (disposing)
					{
						if (_tagsData != null)
						{
							for (int i = 0; i < _tagsData.Length; i++)
							{
								if (_tagsData[i] != null)
								{
									_tagsData[i].Dispose();
									_tagsData[i] = null;
								}
							}
							_tagsData = null;
						}
					}
					_disposed = true;
				}
			}
		}
	}
}
