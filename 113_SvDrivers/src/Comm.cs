/*
 * Sends an optional request and reads an optional reply over whichever transport object is passed
 * in: a TCP client, a connected UDP client's socket, or a serial port. The single static method
 * picks the transport by exact runtime type, writes nSendSize bytes from msgSend at nSendOffset,
 * then reads up to nReceiveSize bytes into msgReceive at nReceiveOffset. It returns the count
 * read, 0 when nothing was read, or a negative code for an unknown type, a disconnected TCP
 * client, or a socket send that wrote nothing.
 */
namespace SvDrivers
{
    public class Comm
    {
        public static int Send_Receive_Message(object obj, byte[] msgSend, ref byte[] msgReceive, int nSendSize, int nReceiveSize, int nSendOffset, int nReceiveOffset)
        {
            int nRead;

            System.Net.Sockets.TcpClient mTcpClient = null;
            System.Net.Sockets.UdpClient mUdpClient = null;
            System.IO.Ports.SerialPort mSerialPort = null;

            // For sockets nSleep holds 1 or the number of bytes sent; for the serial port it holds
            // the wait in milliseconds.
            int nSleep = 0;

            // The check is an exact type match, so a subclass of TcpClient, UdpClient or
            // SerialPort falls through to -10.
            if (obj.GetType() == typeof(System.Net.Sockets.TcpClient))
            {
                mTcpClient = (System.Net.Sockets.TcpClient)obj;
                mUdpClient = null;
            }
            else if (obj.GetType() == typeof(System.Net.Sockets.UdpClient))
            {
                mUdpClient = (System.Net.Sockets.UdpClient)obj;
                mTcpClient = null;
            }
            else if (obj.GetType() == typeof(System.IO.Ports.SerialPort))
            {
                mSerialPort = (System.IO.Ports.SerialPort)obj;
                mTcpClient = null;
                mUdpClient = null;
            }
            else
            {
                return -10;
            }

            nRead = 0;

            // A negative receive size means the rest of the buffer after the receive offset; for a
            // 512-byte msgReceive and offset 0 it becomes 512.
            if (nReceiveSize < 0)
            {
                nReceiveSize = msgReceive.Length - nReceiveOffset;
            }

            if (mTcpClient != null)
            {
                if (mTcpClient.Connected)
                {
                    // Set to 1 first so that when nSendSize is zero or negative the send is
                    // skipped and the check below still passes, which allows a receive-only call.
                    nSleep = 1;

                    if (nSendSize > 0)
                    {
                        nSleep = mTcpClient.Client.Send(msgSend, nSendOffset, nSendSize, System.Net.Sockets.SocketFlags.None);
                    }

                    if (nSleep <= 0)
                    {
                        return -1;
                    }

                    if (nReceiveSize > 0)
                    {
                        // Receive blocks until data arrives and may return fewer than nReceiveSize
                        // bytes; that count is returned as is.
                        nRead = mTcpClient.Client.Receive(msgReceive, nReceiveOffset, nReceiveSize, System.Net.Sockets.SocketFlags.None);
                    }

                    return nRead;
                }
                else
                {
                    return -2;
                }
            }
            else if (mUdpClient != null)
            {
                // UDP checks the underlying socket's Connected state, so the client must have been
                // connected to a remote endpoint; if it is not, nothing is sent and 0 is returned.
                if (mUdpClient.Client.Connected)
                {
                    nSleep = 1;

                    if (nSendSize > 0)
                    {
                        nSleep = mUdpClient.Client.Send(msgSend, nSendOffset, nSendSize, System.Net.Sockets.SocketFlags.None);
                    }

                    if (nSleep <= 0)
                    {
                        return -3;
                    }

                    if (nReceiveSize > 0)
                    {
                        nRead = mUdpClient.Client.Receive(msgReceive, nReceiveOffset, nReceiveSize, System.Net.Sockets.SocketFlags.None);
                    }

                    return nRead;
                }
                else
                {
                    return nRead;
                }
            }
            else if (mSerialPort != null)
            {
                // The serial write has no connection check and no byte count, so there is no send
                // failure code on this path.
                if (nSendSize > 0)
                {
                    mSerialPort.Write(msgSend, nSendOffset, nSendSize);
                }

                if (nReceiveSize <= 0)
                {
                    return nRead;
                }

                // Waits 3 ms per expected byte above 15 bytes, else a fixed 30 ms: 100 bytes gives
                // 300 ms, 10 bytes gives 30 ms.
                if (nReceiveSize > 15)
                    nSleep = nReceiveSize * 3;
                else
                    nSleep = 30;

                System.Threading.Thread.Sleep(nSleep);

                // Read returns whatever has arrived, up to nReceiveSize bytes, so a slow device
                // can yield a short count.
                nRead = mSerialPort.Read(msgReceive, nReceiveOffset, nReceiveSize);

                return nRead;
            }
            else
            {
                return -4;
            }
        }
    }
}
