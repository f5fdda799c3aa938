/*
 * Tears down the ADS connection and converts PLC TIME and DATE values and structures to and from
 * binary streams. Disconnect calls ReleaseResources, which deletes every pending variable handle,
 * then disconnects and disposes the client, stops the TCP router and drops the configuration. If
 * that throws, Disconnect repeats the client and router teardown itself and clears the pending
 * list. ReadStructure walks a structure definition recursively, reading each field from the shared
 * reader in declared order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.Ads.TcpRouter;
using TwinCAT.PlcOpen;
using TwinCAT.TypeSystem;
using SvDriverStructuresHelper;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns 0 after a normal release and 4 when any exception was caught during it.
        /// </summary>
        public int Disconnect()
        {
            try
            {
                // Copying the handler to a local before the null check keeps a handler cleared
                // between check and call from causing a NullReferenceException.
                SendLogHandler log = logHandler;
                if (log != null)
                    log(MessagesTypes.Debug, "Driver TwinCat-ADS - Disconnecting...");

                ReleaseResources();
                return 0;
            }
            catch (Exception ex)
            {
                SendLogHandler log = logHandler;
                if (log != null)
                    log(MessagesTypes.Error, "Driver Twincat-ADS - Unexpected exception on disconnect: " + ex.Message);

                // After a failure the client is always torn down; it is disconnected only if it
                // still reports a connection.
                if (null != adsClient)
                {
                    if (adsClient.IsConnected)
                        adsClient.Disconnect();
                    adsClient.Close();
                    adsClient.Dispose();
                    adsClient = null;
                }

                // Pending entries are dropped here without deleting their variable handles on the
                // PLC.
                pendingRequests.Clear();

                if (null != tcpRouter)
                {
                    tcpRouter.Stop();
                    tcpRouter = null;
                }
            }
            return 4;
        }

        /// <summary>
        /// Handles are deleted and the structures helper disposed while the client is still
        /// connected, before it is closed; when adsClient is already null, neither step runs.
        /// </summary>
        private void ReleaseResources()
        {
            int i;

            if (null != adsClient)
            {
                if (_structuresHelper != null)
                {
                    _structuresHelper.Dispose();
                    _structuresHelper = null;
                }

                // Each pass removes the current entry and then decrements i, so the loop always
                // works at index 0 and drains the list from the front; with three entries it runs
                // three times.
                for (i = 0; i < pendingRequests.Count; i++)
                {
                    uint handle = pendingRequests[i].Mask;

                    SendLogHandler log = logHandler;
                    if (log != null)
                        log(MessagesTypes.Debug, "Driver TwinCat-ADS - Removing handler for add: " + pendingRequests[i].Name);

                    pendingRequests.Remove(pendingRequests[i]);
                    // The entry is already removed when this call runs, so if it throws, the
                    // exception reaches Disconnect's catch with the remaining entries still
                    // listed.
                    adsClient.DeleteVariableHandle(handle);
                    i--;
                }

                {
                    SendLogHandler log = logHandler;
                    if (log != null)
                        log(MessagesTypes.Debug, "Driver TwinCat-ADS - Dispose ok all handlers");
                }

                adsClient.Disconnect();
                adsClient.Close();
                adsClient.Dispose();
                adsClient = null;
            }

            if (null != tcpRouter)
            {
                SendLogHandler log = logHandler;
                if (log != null)
                    log(MessagesTypes.Debug, "Driver TwinCat-ADS - Stopping router...");

                tcpRouter.Stop();
                tcpRouter = null;
            }

            if (null != configuration)
                configuration = null;
        }

        /// <summary>
        /// Unknown codes give null instead of throwing.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (!Errors.TableOfErrors.ContainsKey(error))
                return null;

            return Errors.TableOfErrors[error];
        }

        private TimeSpan ReadTime(BinaryReader reader)
        {
            byte[] bytes;
            TIME plcTime;


            // Consumes exactly the marshal size of a PLC TIME, so the next field starts right
            // after it.
            bytes = reader.ReadBytes(TimeBase.MarshalSize);
            PrimitiveTypeMarshaler.Default.Unmarshal<TIME>(bytes.AsSpan(), out plcTime);


            return plcTime.Time;
        }

        private DateTime ReadDate(BinaryReader reader)
        {
            byte[] bytes;
            DATE plcTime;


            bytes = reader.ReadBytes(DateBase.MarshalSize);
            PrimitiveTypeMarshaler.Default.Unmarshal<DATE>(bytes.AsSpan(), out plcTime);


            return plcTime.Date;
        }

        private void WriteTime(BinaryWriter writer, TimeSpan t)
        {
            byte[] bytes;

            bytes = new byte[TimeBase.MarshalSize];
            // The buffer has the same width that ReadTime consumes, so written values read back
            // with matching alignment.
            PrimitiveTypeMarshaler.Default.Marshal(t, bytes.AsSpan());
            writer.Write(bytes);
        }

        private void WriteDate(BinaryWriter writer, DateTime t)
        {
            byte[] bytes;

            bytes = new byte[DateBase.MarshalSize];
            PrimitiveTypeMarshaler.Default.Marshal(t, bytes.AsSpan());
            writer.Write(bytes);
        }

        /// <summary>
        /// An unknown structure name adds nothing and leaves the item status untouched. Otherwise
        /// one list of field values is appended, with each nested structure instance held in it as
        /// its own inner list.
        /// </summary>
        private void ReadStructure(string structureName, DriverItem item, List<object> values, ref BinaryReader reader)
        {
            DriverStructure driverStructure = _structuresHelper.GetStructure(structureName);
            if (null == driverStructure)
                return;

            item.Status = DriverItemStatus.Good;

            List<object> devCore = new List<object>(); ;

            foreach (DriverStructureItem structureItem in driverStructure.Items)
            {
                // The uppercased name is used both for the lookup and for the recursive call.
                string typeName = structureItem.PlcType.ToUpper(); ;

                DriverStructure subStructure = _structuresHelper.GetStructure(typeName);


                // Each field is read ArraySize times; a size of zero or less reads nothing for
                // that field.
                for (int i = 0; i < structureItem.ArraySize; i++)
                {
                    if (null != subStructure)
                    {
                        List<object> subStructureObj = new List<object>();

                        ReadStructure(typeName, item, subStructureObj, ref reader);
                        foreach (object o in subStructureObj)
                            devCore.Add(o);
                        continue;
                    }

                    // Null results are not added, so the list can hold fewer values than the
                    // structure has fields.
                    object o2= ReadTypedValue(typeName, structureItem.Length, ref reader);
                    if (o2 != null)
                        devCore.Add(o2);

                }
            }

            values.Add(devCore);

        }

    }


}
