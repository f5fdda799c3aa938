/*
 * Holds a function's signature and name, turns the signature into an editor reference, and clears
 * both strings on disposal.
 */
using System;
using Kernel.Messages;
using Kernel.Tag;

namespace FunctionLibrary
{
	public class FunctionLibraryElement : IReferencedObject, IDisposable
	{
		private string _sig;

		private string _functionName;

		private bool _disposed;

		public string Signature
		{
			get
			{
				return _sig;
			}
			set
			{
				_sig = value;
			}
		}

		public string FunctionName
		{
			get
			{
				return _functionName;
			}
			set
			{
				_functionName = value;
			}
		}

		public EditorReference GetEditorReference()
		{
			// Only Signature feeds the reference; after Dispose it passes null.
			return new FunctionLibraryEditorReference(Signature);
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Repeat calls stop here, so clearing runs once.
			if (_disposed)
			{
				return;
			}
			if (disposing)
			{
				_functionName = null;
				_sig = null;
			}
			_disposed = true;
		}
	}
}
