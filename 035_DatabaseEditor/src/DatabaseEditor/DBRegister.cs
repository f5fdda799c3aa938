/*
 * Builds one record from the current row of a data reader, using the DBQuery's ConfigColumns in a
 * fixed order: key, value, then optional timestamp and quality columns. Absent optional columns
 * get the current time and quality 192. Records sort by key in descending order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Xml.Serialization;

namespace DatabaseEditor
{
	public class DBRegister:IComparable<DBRegister>
	{
                public string key;
                public Object value;
                public DateTime timestamp;
                public short quality;

		public DBRegister(System.Data.IDataReader reader,DBQuery q)
		{
			string[] columns=q.ConfigColumns;

			key=Convert.ToString(reader[(columns[0])]).TrimEnd(new char[] {' ','\n','\r'}); //ID category

            int n=reader.GetOrdinal (columns[1]);			//valueColumn
            // A database null becomes a null value rather than DBNull.
            value=(reader.IsDBNull(n)?null:reader.GetValue(n));

            if (q.HasTimeStampCol())
            {
                try
                {
                    n = reader.GetOrdinal(columns[2]);		//timestampColumn
                    if (!reader.IsDBNull(n))
                    {
                        object v = reader.GetValue(n);
                        // Long and decimal values are read as ticks, so 600000000 gives one minute
                        // past midnight on 1 January of year 1. A null cell leaves timestamp at
                        // its default DateTime.
                        if (v is DateTime) 
                            timestamp = (DateTime)v;
                        else if (v is long) 
                            timestamp = new DateTime((long)v);
                        else if (v is decimal) 
                            timestamp = new DateTime(Convert.ToInt64((decimal)v));
                        else 
                            timestamp = Convert.ToDateTime(v);
                    }
                }
                catch (Exception)
                {
                    // Any read or conversion failure falls back to the current time.
                    timestamp = DateTime.Now;
                }
            }
            else
                timestamp = DateTime.Now;

            if (q.HasQualityCol())
            {
                // Looked up outside the try, so an unknown quality column name still throws.
                n = reader.GetOrdinal(columns[3]);
                try
                {
                    if (reader.IsDBNull(n))
                    {
                        quality = 192; //GOOD
                    }
                    else
                    {
                        quality = Convert.ToInt16(reader.GetValue(n));
                    }
                }
                catch (Exception e1)
                {
                    quality = 64;
                }
            }
            else
            {
                quality = 192; //GOOD
            }
		}


        #region IComparable<Register> Membri di

        int IComparable<DBRegister>.CompareTo(DBRegister other)
        {
            return other.key.CompareTo(key);
        }

        #endregion
    }
}
