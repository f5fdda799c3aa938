using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// تعریف ساختار داده ها در درایور های سخت افزاری
    /// توسط کاربر و در فایل نگاشت های بلک باکس
    /// می باشد
    /// </summary>
    public class DriverStructure
    {
        private string _Name;
        /// <summary>
        /// نام ساختار
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                if(_Name != value)
                {
                    _Name = value;
                }
            }
        }

        private string _DataType;
        /// <summary>
        /// نوع داده
        /// </summary>
        public string DataType
        {
            get { return _DataType; }
            set
            {
                if(_DataType != value)
                {
                    _DataType = value;
                }
            }
        }

        private List<DriverStructureItem> _Items = new List<DriverStructureItem>();
        /// <summary>
        /// آیتم های  یک ساختار
        /// </summary>
        public List<DriverStructureItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        /// <summary>
        /// دریافت مجموع طول تمام آیتم های ساختار
        /// </summary>
        public int GetStructureLength()
        {
            int TotalLength = 0;

            // Items can be set to null through the setter or by Dispose, so a null list counts as
            // length zero instead of throwing.
            if (Items == null)
                return TotalLength;

            foreach (var item in Items)
                TotalLength += item.GetItemLength();

            return TotalLength;
        }

        #region Static Functions

        /// <summary>
        /// تبدیل ساختار به یک متن سریالایز شده جیسون
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // All public properties are written, so Name, DataType and the full Items list
            // round-trip through Deserialize.
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// باز کردن یک متن سریالایز شده و تبدیل آن به یک ساختار
        /// </summary>
        /// <param name="json">متن جیسون</param>
        /// <returns></returns>
        public static DriverStructure Deserialize(string json)
        {
            // Null or empty text gives a fresh empty structure rather than null, so callers always
            // get an instance from this path.
            if (string.IsNullOrEmpty(json))
                return new DriverStructure();

            return JsonConvert.DeserializeObject<DriverStructure>(json);
        }

        /// <summary>
        /// کلون کردن یک ساختار و بازگشت یک نمونه همانند
        /// از ساختار فعلی
        /// </summary>
        /// <returns></returns>
        public DriverStructure Clone()
        {
            var structure = new DriverStructure();

            structure.Name = this._Name;
            structure.DataType = this._DataType;
            // Each item is cloned rather than shared, so changing the copy's items leaves this
            // structure untouched; a null item list becomes an empty list in the copy.
            structure.Items = this._Items?.Select(item => item.Clone()).ToList() ?? new List<DriverStructureItem>();

            return structure;
        }

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared here, so this only skips finalization for derived types
            // that add one.
            GC.SuppressFinalize(this);
        }

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// After the first call disposedValue blocks repeats, so items are disposed only once even
        /// if Dispose is called again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _Name = null;
                    _DataType = null;

                    if(_Items != null)
                    {
                        foreach (var item in _Items)
                            item.Dispose();

                        _Items.Clear();

                        // After disposal Items is null, so GetStructureLength returns zero and
                        // Clone yields an empty item list.
                        _Items = null;
                    }
                }

                disposedValue = true;
            }
        }
        #endregion
    }
}
