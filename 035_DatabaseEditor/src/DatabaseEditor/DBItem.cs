using System;
using Kernel.Serialization;
using Kernel.Encryption;
using Npgsql;
using Kernel.Tag;
using Kernel.Connection;
using Kernel;
using Kernel.Configuration;
using Kernel.Helpers;
using System.Security.Cryptography;
using WPFHelpers.Selectors;
using WPFHelpers.Notes;
using System.Windows.Controls;
using MementoPtr = Kernel.Memento.TagView.MementoPtr;
using MementoData = Kernel.Memento.TagView.MementoData;

namespace DatabaseEditor
{
	public class DBItem : IDisposable
	{
		public string Key;
		public ITag Tag;
		public bool HasChanged;
		public DBQuery Query;
		private bool m_disposed;

		public DBItem(string key, ITag tag, DBQuery query)
			{
			Key = key;
			Tag = tag;
			Query = query;
			}

		#region IDisposable Members

		public void Dispose()
			{
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		protected virtual void Dispose(bool disposing)
			{
			// Repeated Dispose calls return here, so cleanup runs at most once.
			if(m_disposed)
				return;
			// References are cleared only on an explicit Dispose, not during finalization.
			if(disposing)
				{
				Key = null;
				Tag = null;
				Query = null;
				} 
			m_disposed = true; 
			}
		
		#endregion
		}
}
