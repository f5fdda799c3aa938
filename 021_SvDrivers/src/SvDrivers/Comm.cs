/*
 * Sends a byte range and then reads a reply over whichever transport the caller passes (a
 * TcpClient, a UdpClient or a SerialPort), chosen by the object's exact runtime type. One static
 * method does all the work. It returns the received byte count, 0 when nothing was read, or a
 * negative code for a rejected object or a failed step.
 */
namespace SvDrivers;
using System;
using System.IO.Ports;

public class Comm
{ 
     public static int Send_Receive_Message(object obj, byte[] msgSend, 
     ref byte[] msgReceive, int nSendSize ,int nReceiveSize,
     int nSendOffset, int nReceiveOffset)
     {
         System.Net.Sockets.TcpClient tcp = null;
         System.Net.Sockets.UdpClient udp = null;
         System.IO.Ports.SerialPort serial = new System.IO.Ports.SerialPort();
         int nResult;
         int nSent;

         // The types are compared exactly, so subclasses of these types are rejected with -10. The
         // SerialPort made above is used here for its type.
         if (obj.GetType() != typeof(System.Net.Sockets.TcpClient) && obj.GetType() != typeof(System.Net.Sockets.UdpClient) && obj.GetType() != serial.GetType())
         {
             return -10;
         }

         if (obj.GetType() == typeof(System.Net.Sockets.TcpClient))
         {
             tcp = (System.Net.Sockets.TcpClient)obj;
             nResult = 0;
             udp = null;
             serial = null;
         }

         else if(obj.GetType() == typeof(System.Net.Sockets.UdpClient))
         {
             udp = (System.Net.Sockets.UdpClient)obj;
             nResult = 0;
             tcp = null;
             serial = null;
         }
         else
         {
             serial = (System.IO.Ports.SerialPort)obj;
             nResult = 0;
             tcp = null;
             udp = null;
         }

         // A negative receive size means the rest of the receive buffer after the receive offset.
         if (nReceiveSize < 0)
             nReceiveSize = msgReceive.Length - nReceiveOffset;

           if (tcp != null)
          {
                 if (tcp.Connected)
                 {
                    // nSent starts at 1, so a zero send size skips sending without tripping the
                    // failure check below.
                    nSent = 1;
                    if (nSendSize > 0)
                    {
                         nSent = tcp.Client.Send(msgSend, nSendOffset, (int)nSendSize, System.Net.Sockets.SocketFlags.None);
                    }

                    if (nSent <= 0)
                        return -1;

                    if (nReceiveSize > 0)
                        nResult = tcp.Client.Receive(msgReceive, nReceiveOffset, (int)nReceiveSize, System.Net.Sockets.SocketFlags.None);
                 }
                 else
                     return -2;
           }
           else if (udp != null)
           {
                 // An unconnected UdpClient returns nResult, which is 0 here rather than a
                 // negative code.
                 if (udp.Client.Connected)
                 {
                    nSent = 1;

                    if (nSendSize > 0)
                    {
                         nSent = udp.Client.Send(msgSend, nSendOffset, (int)nSendSize, System.Net.Sockets.SocketFlags.None);
                    }

                    if (nSent <= 0)
                        return -3;

                    if (nReceiveSize > 0)
                         nResult = udp.Client.Receive(msgReceive, nReceiveOffset, (int)nReceiveSize, System.Net.Sockets.SocketFlags.None);
                 }
                 else
                     return nResult;
           }
           else if (serial != null)
           {
                if (nSendSize > 0)
                {
                     serial.Write(msgSend, nSendOffset, (int)nSendSize);
                }

                if (nReceiveSize <= 0)
                    return nResult;

                int sleepInterval;
                // The wait before reading is 3 ms per expected byte above 15 bytes, so 20 bytes
                // waits 60 ms; 15 or fewer bytes wait a flat 30 ms.
                if (nReceiveSize > 15)
                    sleepInterval = System.Convert.ToInt32(nReceiveSize * 3);
                else
                    sleepInterval = 30;

                System.Threading.Thread.Sleep(sleepInterval);

                // SerialPort.Read returns the bytes already buffered, which may be fewer than
                // nReceiveSize.
                nResult = serial.Read(msgReceive, nReceiveOffset, (int)nReceiveSize);
           }
           else
           {
               return -4;
           }
           return nResult;
    }
}
