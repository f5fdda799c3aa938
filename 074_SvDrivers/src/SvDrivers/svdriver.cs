/*
 * Holds the per-variable record a driver works with and a shared table of error messages.
 * DriverItem is a mutable container for an address, a type name, a bit length, a list of values, a
 * status flag and an SVType string; only the Status setter checks its input. Errors maps integer
 * error codes to readable text through one static dictionary shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TwinCAT.Ads;
using TwinCAT.TypeSystem;
using System.Collections.Generic;
using System.Net.Sockets;
using static System.Net.Mime.MediaTypeNames;
using System.IO.Ports;
using System.Threading; //Per gestire i thread
using System.Security.Cryptography;

//Definisco il namespace
namespace SvDrivers
{
    //Definizione di DriverItem, ovvero l'indirizzo di ogni singola variabile
    public class DriverItem
    {
        private string addrTag;
        //double, float, int32, char
        private string vType;
        private int length;
        /// <summary>
        /// Starts as an empty list, so Values can be read or appended to before any assignment; the
        /// Values setter replaces the whole list reference.
        /// </summary>
        private List<object> values = new List<object>();

        private int status;
        private string svType;
        public string Address
        {
            get { return addrTag; }
            set { addrTag = value; }
        }

        public string Type
        {
            get { return vType; }
            set { vType = value; }
        }

        //Lunghezza in bit del tipo assegnato
        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public List<object> Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>
        /// Status starts at 0 and accepts only 0 or 1; any other value, for example 5, is silently
        /// ignored and the previous status is kept.
        /// </summary>
        public int Status
        {
            get { return status; }
            set
            {
                if (value == 0 || value == 1)
                    status = value;
            }
        }

        public string SVType
        {
            get { return svType; }
            set { svType = value; }
        }
    }

    public class Errors
    {
        /// <summary>
        /// Codes are sparse (1 to 5, then 31, 32 and 41), so an indexer lookup of an unlisted code
        /// such as 6 throws KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<int, String> TableOfErrors = new Dictionary<int, String>{
                                                                            {  1, "Error - Not Connect." },
                                                                            {  2, "Error - Reading." },
                                                                            {  3, "Error - Writing." },
                                                                            {  4, "Error - Disconnecting." },
                                                                            {  5, "Error - On Write data for handles." },
                                                                            { 31, "Error - On read name/address link with this tag doesn't exist." },
                                                                            { 32, "Error - On read data from plc." },
                                                                            { 41, "Error - On write name/address link with this tag doesn't exist." }
                                                                        };
    }
}
