/*
 * Helpers of a partial class that turn type codes into type names, give byte sizes for those
 * names, pull a number out of a slash-separated address, and finish a driver item. GetTypeSize
 * accepts the names NormalizeDataType returns. NotifyItemFinished hands the item to whichever read
 * or write callback is set.
 */
using System.Collections.Generic;

namespace SvDrivers {
  public partial class Runtime {
    /// <summary>
    /// Maps a one-digit code '0' to '9', or "10" to "12", to a type name. Any other text comes back
    /// unchanged, including a name that is already normalized, and null returns null.
    /// </summary>
    private string NormalizeDataType(string o) {
      if ( null == o )  return o;
      if ( o.Length == 1 ) {
        switch ( (o[0]) ) {
          case '0':
            return "BOOL";
          case '1':
            return "SINT";
          case '2':
            return "INT";
          case '3':
            return "DINT";
          case '4':
            return "REAL";
          case '5':
            return "STRING";
          case '6':
            return "LINT";
          case '7':
            return "USINT";
          case '8':
            return "UINT";
          case '9':
            return "UDINT";
        }
        return o;
      }
      if( o == "10" )  return "ULINT";
      if( o == "11" )  return "LREAL";
      if( o == "12" )  return "DWORD";
      return o;
    }

    /// <summary>
    /// Only BOOL depends on t and u. With t 0 it is 4 when u is true and 2 otherwise, with t 1 it
    /// is 1, and any other t gives 2. Names not listed, such as INT, UINT and STRING, fall through
    /// to 2.
    /// </summary>
    private int GetTypeSize(string o, int t, bool u) {
      switch ( (o) ) {
        case "BOOL": 
          if ( t == 0 )  return u ? 4 : 2;
          if ( t == 1 )  return 1;
          return 2;
        case "SINT": 
        case "USINT": 
          return 1;
        case "REAL": 
        case "DINT": 
        case "UDINT": 
        case "DWORD": 
          return 4;
        case "LINT": 
        case "LREAL": 
        case "ULINT": 
          return 8;
      }
      return 2;
    }

    /// <summary>
    /// Returns the number after the last slash, so "N7:0/5" gives 5. If that segment is not
    /// numeric, the address's first letter (T, C or R, in any case) picks a table of two-letter
    /// suffixes, and an unknown suffix gives -1.
    /// </summary>
    private int ParseTimerAddress(string o) {
      int t = 0;
      if ( (null == o) || !o.Contains("/") )  return t;
      var w = o.Split('/');
      string u = w[w.Length - 1];
      // TryParse leaves t at 0 when it fails. That is why an address with no slash, a null
      // address, or one starting with another letter returns 0.
      if ( int.TryParse(u, out t) )  return t;
      string v;
      if ( o.ToUpper().StartsWith("T") ) {
        v = u.ToUpper();
        switch ( (v) ) {
          case "EN": 
            t = 15;
            break;
          case "TT": 
            t = 14;
            break;
          case "DN": 
            t = 13;
            break;
          default: 
            t = -1;
            break;
        }
        return t;
      }
      if ( o.ToUpper().StartsWith("C") ) {
        v = u.ToUpper();
        switch ( (v) ) {
          case "CU": 
            t = 15;
            break;
          case "CD": 
            t = 14;
            break;
          case "DN": 
            t = 13;
            break;
          case "OV": 
            t = 12;
            break;
          case "UN": 
            t = 11;
            break;
          case "UA": 
            t = 10;
            break;
          default: 
            t = -1;
            break;
        }
        return t;
      }
      if ( o.ToUpper().StartsWith("R") ) {
        v = u.ToUpper();
        switch ( (v) ) {
          case "EN": 
            t = 15;
            break;
          case "EU": 
            t = 14;
            break;
          case "DN": 
            t = 13;
            break;
          case "EM": 
            t = 12;
            break;
          case "ER": 
            t = 11;
            break;
          case "UL": 
            t = 10;
            break;
          case "IN": 
            t = 9;
            break;
          case "FD": 
            t = 8;
            break;
          default: 
            t = -1;
            break;
        }
        return t;
      }
      return t;
    }

    /// <summary>
    /// Does nothing for a null item. Otherwise it sets the status and replaces Values with an empty
    /// list before any callback sees the item. It then calls the read handler when u is true and
    /// the write handler otherwise, skipping whichever is unset.
    /// </summary>
    private void NotifyItemFinished(DriverItem o, int t, bool u) {
      if ( null == o )  return;
      o.Status = t;
      o.Values = new List<object>();
      if ( u ) {
        if ( readFinishHandler != null )  readFinishHandler(o);
      } else {
        if ( writeFinishHandler != null )  writeFinishHandler(o);
      }
    }
  }
}
