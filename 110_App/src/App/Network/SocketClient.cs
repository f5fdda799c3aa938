/*
 * Wraps a single blocking IPv4 TCP socket behind integer status codes, and every public call
 * leaves its outcome in ErrorCode. Connect first probes the host with a throwaway socket under
 * WaitTimeout, then replaces any old socket and connects for real. Read waits until the requested
 * byte count is buffered within ReceiveTimeout before receiving. A failed Write, an empty receive
 * or a failed receive disposes the socket, so IsConnected turns false and the next Connect starts
 * fresh.
 */
namespace App.Network
{
    using System;
    using System.Net.Sockets;
    using System.Threading;

    internal class SocketClient
    {
        private Socket socket;
        private int connectTimeout;
        private int receiveTimeout;
        private int waitTimeout;
        /// <summary>
        /// Holds the result of the most recent operation: 0 on success, 3 for a failed connect or
        /// probe, 5 for a read timeout or failure, 7 for a failed send.
        /// </summary>
        public int ErrorCode;

        public SocketClient()
        {
            ErrorCode = 0;
            connectTimeout = 2000;
            receiveTimeout = 2000;
            // All three timeouts are in milliseconds, so the probe wait defaults to one second.
            waitTimeout = 0x3e8;
        }

        public int ConnectTimeout
        {
            get
            {
                return this.connectTimeout;
            }
            set
            {
                this.connectTimeout = value;
            }
        }

        public int ReceiveTimeout
        {
            get
            {
                return this.receiveTimeout;
            }
            set
            {
                this.receiveTimeout = value;
            }
        }

        public int WaitTimeout
        {
            get
            {
                return this.waitTimeout;
            }
            set
            {
                this.waitTimeout = value;
            }
        }

        public int Connect(string Host, int Port)
        {
            this.ErrorCode = 0;
            // An already connected client returns 0 right away and does not check host or port.
            if (!this.IsConnected())
            {
                // Times out quickly on an unreachable host, so the blocking connect below is only
                // tried after a probe reached the host in time.
                this.ProbeConnection(Host, Port);
                if (this.ErrorCode == 0)
                {
                    try
                    {
                        // Disposes any stale socket so the fresh one replaces it.
                        this.Disconnect();
                        this.CreateSocket();
                        this.socket.Connect(Host, Port);
                    }
                    catch
                    {
                        this.ErrorCode = 3;
                    }
                }
                return this.ErrorCode;
            }
            return this.ErrorCode;
        }

        private void CreateSocket()
        {
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            this.socket.NoDelay = true;
        }

        public bool IsConnected()
        {
            return ((this.socket != null) && this.socket.Connected);
        }

        public int Write(byte[] Data, int Size)
        {
            this.ErrorCode = 0;
            try
            {
                this.socket.Send(Data, Size, SocketFlags.None);
            }
            catch
            {
                // A missing socket also throws here, so it gives 7 as well.
                this.ErrorCode = 7;
                this.Disconnect();
            }
            return this.ErrorCode;
        }

        private void ProbeConnection(string Host, int Port)
        {
            this.ErrorCode = 0;
            Socket probe = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                if (!probe.BeginConnect(Host, Port, null, null).AsyncWaitHandle.WaitOne(this.waitTimeout, true))
                {
                    this.ErrorCode = 3;
                }
            }
            catch
            {
                this.ErrorCode = 3;
            }
            probe.Close();
        }

        public int Read(byte[] Data, int DataOff, int Lng)
        {
            int received = 0;
            // The timeout passed here is the receive timeout.
            this.ErrorCode = this.WaitForData(Lng, this.receiveTimeout);
            if (this.ErrorCode != 0)
            {
                return this.ErrorCode;
            }
            try
            {
                // Only runs once WaitForData saw at least Lng bytes buffered.
                received = this.socket.Receive(Data, DataOff, Lng, SocketFlags.None);
            }
            catch
            {
                this.ErrorCode = 5;
            }
            // Also true after a caught exception, since received stays 0, so any failed read
            // disconnects.
            if (received == 0)
            {
                this.ErrorCode = 5;
                this.Disconnect();
            }
            return this.ErrorCode;
        }

        /// <summary>
        /// Polls Available every 2 ms until L bytes are buffered or more than `to` ms pass. For
        /// example, with L=10, to=2000 and only 4 bytes arriving, those 4 bytes are read and
        /// discarded after about 2 seconds and the result is 5.
        /// </summary>
        private int WaitForData(int L, int to)
        {
            bool timedOut = false;
            int tickCount = Environment.TickCount;
            this.ErrorCode = 0;
            try
            {
                int available = this.socket.Available;
                while ((available < L) && !timedOut)
                {
                    Thread.Sleep(2);
                    available = this.socket.Available;
                    timedOut = (Environment.TickCount - tickCount) > to;
                    // Drains a partial message on timeout so its bytes are not taken as the start
                    // of a later read.
                    if (timedOut && (available > 0))
                    {
                        byte[] buffer = new byte[available];
                        try
                        {
                            this.socket.Receive(buffer, 0, available, SocketFlags.None);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                this.ErrorCode = 5;
            }
            if (timedOut)
            {
                this.ErrorCode = 5;
            }
            return this.ErrorCode;
        }

        public void Disconnect()
        {
            // Safe to call repeatedly, because the field is cleared after disposal.
            if (this.socket != null)
            {
                this.socket.Dispose();
                this.socket = null;
            }
        }
    }
}
