/*
 * Exposes a PropertyWrapper's ContentValue as one editable Content property. Each change
 * notification from the wrapper, whatever property it names, is re-raised here as a change of
 * Content. Disposing releases the wrapper.
 */
using System;
using System.ComponentModel;

namespace Editors
{
    public class PropertySetter : INotifyPropertyChanged
    {
        private PropertyWrapper _PropertyForEdit;

    public PropertySetter(PropertyWrapper wrapper)
    {
      this._PropertyForEdit = wrapper;
      this._PropertyForEdit.PropertyChanged += new PropertyChangedEventHandler(this._PropertyForEdit_PropertyChanged);
    }

    public object Content
    {
      get
      {
        return this._PropertyForEdit.ContentValue;
      }
      set
      {
        try
        {
          this._PropertyForEdit.ContentValue = value;
        }
        catch (Exception)
        {
          // If the wrapper throws on the new value, the exception is swallowed and Content is
          // announced as changed, so listeners read it again from the wrapper.
          if (this.PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs("Content"));
        }
      }
    }

    private void _PropertyForEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this.PropertyChanged == null)
        return;
      this.PropertyChanged(this, new PropertyChangedEventArgs("Content"));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected bool _disposed = false;
    public virtual void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (_disposed)
        return;

      // _disposed is set only in this branch, so a call with disposing false can be followed by a
      // full dispose later.
      if (disposing)
      {
        // Free any other managed objects here.
        if (_PropertyForEdit != null)
        {
          this._PropertyForEdit.Dispose();
          _PropertyForEdit = null;
        }

        _disposed = true;
      }
    }
  }
}
