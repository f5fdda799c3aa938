using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Editors;
using EventsEditor.EventKernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using System.IO;
using System.Security.Cryptography;

namespace EventsEditor
{

    [DataContract(Name = "EventsList_Contract", Namespace = "EventsEditor")]
    [KnownType(typeof(LogicalUnit))]
    [KnownType(typeof(IEvent))]
    [KnownType(typeof(LogicalExpr))]
    [KnownType(typeof(EventDailyCalendar))]
    [KnownType(typeof(EventMonthlyOnCalendar))]
    [KnownType(typeof(EventTagTrigger))]
    [KnownType(typeof(EventInterval))]
    [KnownType(typeof(EventCalendar))]
    [KnownType(typeof(EventMonthlyCalendar))]
    [KnownType(typeof(EventMonthlyDaysCalendar))]
    [KnownType(typeof(EventCondition))]
    [KnownType(typeof(EventWeeklyCalendar))]
    [KnownType(typeof(EventInterval))]
    public class EventsList_Contract : IDisposable
    {

        public EventsDocument Document { get; set; }

        [DataMember(Name = "EPHC")]
        private string _EPHC;

        [DataMember(Name = "EventsList")]
        public List<IEvent> _eventsSerialization;

        [DataMember(Name = "EventsHeader")]
        EventsHeaderProperties _EventsHeader;

        // Not written to the file: the file keeps only its hash (EPHC).
        string _EngineeringPassword;

        bool disposed = false;

        public EventsList_Contract()
        {
            _eventsSerialization = new List<IEvent>();

            _EventsHeader = new EventsHeaderProperties();
        }

        public void Save(string path)
        {
            Save(path, this);
        }

        private static void Save(string path, EventsList_Contract ev)
        {

            try
            {

                Directory.CreateDirectory(Paths.GetFolderFromPath(path));

                do
                {

                    string temp_filename = System.IO.Path.GetTempFileName();

                    System.IO.FileStream fstream_temp = new System.IO.FileStream(temp_filename, FileMode.Create);
                    try
                    {
                        System.Xml.XmlDictionaryWriter writerTemp =
                            (System.Xml.XmlDictionaryWriter)XmlDictionaryWriter.CreateTextWriter(fstream_temp);
                        DataContractSerializer serializer_temp = new DataContractSerializer(ev.GetType());

                        serializer_temp.WriteObject(writerTemp, ev);

                        writerTemp.Close();
                        writerTemp = null;
                    }
                    finally
                    {
                        fstream_temp.Close();
                        fstream_temp.Dispose();
                    }

                    File.Delete(path);
                    File.Move(temp_filename, path);

                } while (false);

            }
            catch (Exception)
            {
                // EventsDocument.Save logs the failure and leaves the document unsaved.
                throw;
            }

        }

        private static string GetHash(HashAlgorithm hashAlgorithm, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            byte[] data = hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        public bool ValidateEPHC(string compare = null)
        {
            if (EPHC == null)
                return true;
            else if (EngineeringPassword == null && EPHC != "")
            {
                if (string.IsNullOrEmpty(compare))
                    return false;
            }

            // Create a new instance of the MD5 object.
            using MD5 md5Hash = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            string hashedPassword = GetHash(md5Hash, compare ?? EngineeringPassword);


            // Compare the hashes.
            if (EPHC.Equals(hashedPassword))
                return true;
            else
                return false;
        }

        public void UpdateEPHC()
        {

            // Create a new instance of the MD5 object.
            using MD5 md5Hash = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            string hashedPassword = GetHash(md5Hash, EngineeringPassword);

            EPHC = hashedPassword;

        }

        public List<IEvent> EventsSerialization
        {
            get
            {
                return _eventsSerialization;
            }
        }

        public EventsHeaderProperties EventsHeader
        {
            get
            {
                return _EventsHeader;
            }
        }

        public string EngineeringPassword
        {
            get
            {
                return _EngineeringPassword;
            }
            set
            {
                _EngineeringPassword = value;
            }
        }
        public string EPHC
        {
            get
            {
                return _EPHC;
            }
            set
            {
                _EPHC = value;
            }
        }

        [OnDeserialized]
        private void DeserializeDefaultValues(StreamingContext context)
        {
            if (_EventsHeader == null)
            {
                this._EventsHeader = new EventsHeaderProperties();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {

                    Document = null;

                    if (_eventsSerialization != null)
                    {
                        for (int iterator = 0; iterator < this._eventsSerialization.Count; ++iterator)
                        {
                            this._eventsSerialization[iterator]?.Dispose();

                            this._eventsSerialization[iterator] = null;
                        }

                        this._eventsSerialization.Clear();

                        _eventsSerialization = null;
                    }

                    if (_EventsHeader != null)
                    {
                        _EventsHeader.Dispose();
                    }

                }
            }
            // Note disposing has been done.
            disposed = true;
        }
    }
}
