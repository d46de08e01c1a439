using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    /// <summary>
    /// Auto-reset named event shared by every process of the machine, as ApplicationLauncher uses it.
    /// On Windows it is the EventWaitHandle of that name. Mono shares named events only within one
    /// process, so elsewhere the event is a listening Unix socket in Linux's abstract namespace
    /// (released with the process): created = bound, Set = a connection, WaitOne = accepting one.
    /// </summary>
    public sealed class NamedEvent
    {
        readonly EventWaitHandle eventWaitHandle;
        readonly Socket listeningSocket;
        readonly UnixAbstractEndPoint endPoint;

        public NamedEvent(string name, out bool createdNew)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, name, out createdNew);
                return;
            }

            endPoint = new UnixAbstractEndPoint(name);
            listeningSocket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            try
            {
                listeningSocket.Bind(endPoint);
                listeningSocket.Listen(8);
                createdNew = true;
            }
            catch (SocketException)
            {
                // The name is bound by another process.
                createdNew = false;
            }
        }

        public void Set()
        {
            if (eventWaitHandle != null)
            {
                eventWaitHandle.Set();
                return;
            }

            try
            {
                using (Socket socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified))
                {
                    socket.Connect(endPoint);
                }
            }
            catch (SocketException)
            {
                // The owner has ended meanwhile: nobody is left to wake.
            }
        }

        /// <summary>
        /// Outside Windows the wait has no time limit (the only use is WaitOne(-1)).
        /// </summary>
        public bool WaitOne(int millisecondsTimeout)
        {
            if (eventWaitHandle != null)
            {
                return eventWaitHandle.WaitOne(millisecondsTimeout);
            }

            listeningSocket.Accept().Close();
            return true;
        }

        public void Close()
        {
            if (eventWaitHandle != null)
            {
                eventWaitHandle.Close();
            }
            if (listeningSocket != null)
            {
                listeningSocket.Close();
            }
        }

        /// <summary>
        /// Address of a Unix socket in the abstract namespace: family, then a zero byte and the name.
        /// </summary>
        class UnixAbstractEndPoint : EndPoint
        {
            readonly byte[] nameBytes;

            public UnixAbstractEndPoint(string name)
            {
                nameBytes = Encoding.UTF8.GetBytes("\0" + name);
            }

            public override AddressFamily AddressFamily
            {
                get { return AddressFamily.Unix; }
            }

            public override SocketAddress Serialize()
            {
                SocketAddress socketAddress = new SocketAddress(AddressFamily.Unix, 2 + nameBytes.Length);
                for (int i = 0; i < nameBytes.Length; i++)
                {
                    socketAddress[2 + i] = nameBytes[i];
                }
                return socketAddress;
            }
        }
    }
}
