/*
 * Wraps one IPv4 TCP socket and reports each outcome as an integer code, both returned and kept in
 * LastError: 0 for success, 3 for connect failures, 5 for receive failures or timeouts, 7 for send
 * failures. Connect2 must succeed before Receive2 or Send2, because both use the socket field
 * directly. Receive2 polls until the whole requested size is buffered or receiveTimeout passes,
 * then reads once. A failed send, or a receive that reads zero bytes, closes the socket, so
 * IsConnected turns false and the next Connect2 builds a new socket.
 */
#pragma warning disable 0169
#pragma warning disable 1591

using System.Diagnostics.CodeAnalysis;
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SocketTransport
{
    internal class TcpConnection
    {
        private Socket socket;
        private int receiveTimeout;
        private int sendTimeout;
        private int connectTimeout;
        /// <summary>
        /// Code of the most recent operation; each operation resets it to 0 before setting a
        /// failure code.
        /// </summary>
        public int LastError; //result;

        public TcpConnection()
        {
            // Milliseconds that WaitForData keeps polling before Receive2 fails with 5.
            receiveTimeout = 2000; //Set Default Receive Timeout 2000 msecs
            sendTimeout = 2000; //Set Default Send Timeout 2000 msecs
            // Milliseconds that Ping waits on its connect attempt; Connect2 uses a blocking
            // Connect and does not read this value.
            connectTimeout = 1000;
        }

        public void Close()
        {
            if (socket != null)
            {
                socket.Dispose();
                socket = null;
            }
        }

        private void CreateSocket()
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Disables Nagle batching, so small sends go out at once instead of waiting to be
            // combined.
            socket.NoDelay = true;
        }

        private void Ping(string host, int port)
        {
            Socket pingSocket = default;

            LastError = 0;
            pingSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                // BeginConnect returns at once, and waiting on its handle limits the attempt to
                // connectTimeout milliseconds. If the wait times out or the call throws, LastError
                // becomes 3, and the probe socket is closed in either case.
                if (!pingSocket.BeginConnect(host, port, null, null).AsyncWaitHandle.WaitOne(connectTimeout, true))
                {
                    LastError = 3;
                }
            }
            catch
            {
                LastError = 3;
            }

            pingSocket.Close();
        }

        public int Connect2(string host, int port)
        {
            LastError = 0;

            if (!IsConnected)
            {
                try
                {
                    // An existing socket that is no longer connected is disposed first, and a
                    // fresh one is created for the new attempt.
                    Close();
                    CreateSocket();
                    socket.Connect(host, port);
                }
                catch
                {
                    LastError = 3;
                }
            }

            return LastError;
        }

        private int WaitForData(int size, int timeout)
        {
            int start = default;
            bool expired = default;
            int available;

            expired = false;
            start = Environment.TickCount;

            LastError = 0; // reset result

            try
            {
                available = socket.Available;

                // For example, with size 10 and only 4 bytes buffered when 2000 ms have passed,
                // those 4 bytes are read and dropped and the result is 5, so a later read starts
                // with data that arrives after the timeout.
                while (available < size && !expired) // not enough data yet
                {
                    // Wait making busy
                    System.Threading.Thread.Sleep(2);

                    available = socket.Available;
                    expired = Environment.TickCount - start > timeout;

                    // on timeout, drop what has arrived so far
                    if (expired && available > 0)
                    {
                        try
                        {
                            byte[] discard = new byte[available];
                            socket.Receive(discard, 0, available, SocketFlags.None);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                LastError = 5;
            }

            if (expired)
            {
                LastError = 5;
            }

            return LastError;
        }

        public int Receive2(byte[] buffer, int start, int size)
        {
            int bytesRead = default;

            bytesRead = 0;

            LastError = WaitForData(size, receiveTimeout);

            if (LastError == 0)
            {
                try
                {
                    // WaitForData has already confirmed that at least size bytes are buffered, so
                    // this single Receive call is expected to return them.
                    bytesRead = socket.Receive(buffer, start, size, SocketFlags.None);
                }
                catch
                {
                    LastError = 5;
                }

                // Zero bytes means either the peer closed the connection or Receive threw; in both
                // cases the socket is closed and the result is 5.
                if (bytesRead == 0)
                {
                    LastError = 5;
                    Close();
                }
            }

            return LastError;
        }

        public int Send2(byte[] buffer, int size)
        {
            LastError = 0;

            try
            {
                socket.Send(buffer, size, SocketFlags.None);
            }
            catch
            {
                LastError = 7;
                Close();
            }

            return LastError;
        }

        /// <summary>
        /// Socket.Connected reflects the state as of the last completed operation, not a live check
        /// of the link.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (socket == null)
                    return false;
                else
                    return socket.Connected;
            }
        }

        public int ReceiveTimeout
        {
            get
            {
                return receiveTimeout;
            }
            set
            {
                receiveTimeout = value;
            }
        }

        public int SendTimeout
        {
            get
            {
                return sendTimeout;
            }
            set
            {
                sendTimeout = value;
            }
        }

        public int ConnectTimeout
        {
            get
            {
                return connectTimeout;
            }
            set
            {
                connectTimeout = value;
            }
        }
    }
}
