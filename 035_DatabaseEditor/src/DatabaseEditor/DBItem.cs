using System;
using Npgsql;
using Kernel.Tag;
using Kernel;
using Kernel.Helpers;
using System.Security.Cryptography;
#if !LINUX
using System.Windows.Controls;
#endif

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
