/*
 * Wraps one IPv4 TCP socket and reports outcomes through the public ResultCode field instead of
 * exceptions: 0 for success, 3 for a failed connect, 5 for a failed or timed-out receive and 7 for
 * a failed send. Connect disposes any old socket and opens a fresh one, which Send and Receive
 * then use. Send and Receive disconnect on failure or a closed peer, so the next Connect starts
 * over. Receive first polls until enough bytes are buffered, so its read does not block
 * indefinitely waiting for data.
 */
using System;
using System.Net.Sockets;

namespace Networking
{
    internal class TcpTransport
    {
        public TcpTransport()
        {
            // Timeouts are in milliseconds; the property setters below accept any value unchecked.
            receiveTimeout = 2000;
            sendTimeout = 2000;
            connectTimeout = 1000;
        }

        /// <summary>
        /// déoonnecte du serveur TCP
        /// </summary>
        public void Disconnect()
        {
            if (tcpSocket != null)
            {
                ((Socket)tcpSocket).Dispose();
                // Clearing the field makes IsConnected false and lets Disconnect be called again
                // harmlessly.
                tcpSocket = null;
            }
        }

        private void CreateSocket()
        {
            // NoDelay turns off Nagle batching so small writes are sent at once.
            tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            ((Socket)tcpSocket).NoDelay = true;
        }
        private void TestConnection(string host, int port)
        {
            ResultCode = 0;
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // Code 3 is set when the connect attempt does not complete within connectTimeout
                // or throws; the probe socket is closed in finally in every case.
                if (!socket.BeginConnect(host, port, null, null).AsyncWaitHandle.WaitOne(connectTimeout, true))
                {
                    ResultCode = 3;
                }
                return;
            }
            catch
            {
                ResultCode = 3;
                return;
            }
            finally
            {
                socket.Close();
            }
        }

        /// <summary>
        /// connexion au serveur TCP
        /// </summary>
        public int Connect(string host, int port)
        {
            ResultCode = 0;
            // When already connected, returns 0 and leaves the existing socket untouched.
            if (IsConnected)
            {
                return ResultCode;
            }
            if (ResultCode == 0)
            {
                try
                {
                    // Each attempt replaces any old socket with a new one; an exception from
                    // resolving or connecting becomes code 3.
                    Disconnect();
                    CreateSocket();
                    ((Socket)tcpSocket).Connect(host, port);
                }
                catch
                {
                    ResultCode = 3;
                }
            }
            return ResultCode;
        }
        private int WaitForData(int size, int timeout)
        {
            bool expired = false;
            // Elapsed time is a TickCount difference; int subtraction wraps, so the difference
            // stays correct across a TickCount rollover.
            int start = Environment.TickCount;
            ResultCode = 0;

            try
            {
                int available = ((Socket)tcpSocket).Available;

                // Polls Available every 2 ms until size bytes are buffered or the timeout passes.
                // Example: size 10, timeout 2000, only 4 bytes arrive: after about 2000 ms expired
                // becomes true, those 4 bytes are read and dropped, and 5 is returned.
                while (available < size)
                {
                    if (expired)
                        break;

                    System.Threading.Thread.Sleep(2);
                    available = ((Socket)tcpSocket).Available;
                    expired = ((Environment.TickCount - start) > timeout);

                    // Draining partial data on expiry keeps stale bytes from being read as the
                    // start of the next message.
                    if (expired && available > 0)
                    {
                        try
                        {
                            byte[] discarded = new byte[available];
                            ((Socket)tcpSocket).Receive(discarded, 0, available, SocketFlags.None);
                        }
                        catch { }
                    }
                }
            }
            catch
            {
                ResultCode = 5;
            }

            if (expired)
                ResultCode = 5;

            return ResultCode;
        }

        /// <summary>
        /// lire des données reçues du serveur
        /// </summary>
        public int Receive(byte[] buffer, int start, int size)
        {
            int received = 0;
            // The wait ensures at least size bytes are buffered, so the Receive below finds them
            // ready.
            ResultCode = WaitForData(size, receiveTimeout);

            if (ResultCode == 0)
            {
                try
                {
                    received = ((Socket)tcpSocket).Receive(buffer, start, size, SocketFlags.None);
                }
                catch
                {
                    ResultCode = 5;
                }

                // Zero bytes from a blocking Receive means the peer closed the connection, so the
                // socket is dropped and 5 returned.
                if (received == 0)
                {
                    ResultCode = 5;
                    Disconnect();
                }
            }

            return ResultCode;
        }

        /// <summary>
        /// envoyer des données au serveur
        /// </summary>
        public int Send(byte[] buffer, int size)
        {
            // Send ignores sendTimeout; any failure disconnects so the next Connect builds a
            // fresh socket.
            ResultCode = 0;
            // With no socket, the call on the null field throws and is caught as well, giving code
            // 7.
            try
            {
                ((Socket)tcpSocket).Send(buffer, size, SocketFlags.None);
            }
            catch
            {
                ResultCode = 7;
                Disconnect();
            }

            return ResultCode;
        }

        /// <summary>
        /// obtenir l'état de la connexion
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Socket.Connected reflects the state as of the last operation, not a live check.
                if (tcpSocket != null)
                    return ((Socket)tcpSocket).Connected;

                return false;
            }
        }
        public int ReceiveTimeout
        {
            get { return receiveTimeout; }
            set { receiveTimeout = value; }
        }
        public int SendTimeout
        {
            get { return sendTimeout; }
            set { sendTimeout = value; }
        }
        public int ConnectTimeout
        {
            get { return connectTimeout; }
            set { connectTimeout = value; }
        }

        /// <summary>
        /// Null whenever not connected; held as object and cast at each use.
        /// </summary>
        private object tcpSocket;

        private int receiveTimeout;

        private int sendTimeout;

        private int connectTimeout;

        public int ResultCode;
    }
}
