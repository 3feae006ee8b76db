// Stand-in for the USB gateway and the NMEA 2000 bus behind it (see Api.cs). A handle opened
// on a port joins that port's bus: what the PC writes goes to the bus's nodes (Nodes.cs), the
// gateway's own node and the rudder sensor, and what the nodes send is queued for each open
// handle and announced, frame by frame, on the handle's own thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace ActisenseComms.API
{
    internal static class Gateway
    {
        private static readonly Dictionary<int, Handle> Handles = new Dictionary<int, Handle>();

        public static int Create()
        {
            lock (Handles)
            {
                int id = Handles.Count + 1;
                Handles[id] = new Handle();
                return id;
            }
        }

        /// <summary>
        /// An unknown handle gets a handle that was never opened, so every call on it fails.
        /// </summary>
        public static Handle Get(int id)
        {
            lock (Handles)
            {
                Handle handle;
                return Handles.TryGetValue(id, out handle) ? handle : new Handle();
            }
        }
    }

    internal sealed class Handle
    {
        private sealed class Session
        {
            public Bus Bus;
            public readonly Queue<NMEA2K.N2KMsg_s> Frames = new Queue<NMEA2K.N2KMsg_s>();
            public readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
            public volatile bool Closed;
        }

        private readonly object sync = new object();
        private Session session;
        private Callback rxCallback;
        private IntPtr rxUserData;
        private Decode.Callback decodeCallback;
        private IntPtr decodeUserData;

        public string LogFile { get; set; }

        public ARLErrorCodes_t OpenStatus
        {
            get { return session != null ? ARLErrorCodes_t.ARL_OK : ARLErrorCodes_t.ARL_ERROR; }
        }

        public ARLErrorCodes_t Open(Bus bus)
        {
            Session opened = new Session { Bus = bus };
            lock (sync)
            {
                if (session != null)
                    return ARLErrorCodes_t.ARL_ERROR;
                session = opened;
            }
            Thread thread = new Thread(() =>
            {
                foreach (Action work in opened.Work.GetConsumingEnumerable())
                    if (!opened.Closed)
                        work();
            });
            thread.IsBackground = true;
            thread.Name = "Gateway stand-in";
            thread.Start();
            // The gateway reports that it has started.
            opened.Work.Add(() =>
            {
                Decode.Callback callback = decodeCallback;
                if (callback != null)
                    callback(decodeUserData, DecodeData_t.StartupStatus, DecodeReason_t.OK);
            });
            bus.Attach(this);
            return ARLErrorCodes_t.ARL_OK;
        }

        public ARLErrorCodes_t Close()
        {
            Session closed;
            lock (sync)
            {
                closed = session;
                session = null;
            }
            if (closed == null)
                return ARLErrorCodes_t.ARL_ERROR;
            closed.Bus.Detach(this);
            closed.Closed = true;
            closed.Work.CompleteAdding();
            return ARLErrorCodes_t.ARL_OK;
        }

        public void SetRxCallback(Callback callback, IntPtr userData)
        {
            rxUserData = userData;
            rxCallback = callback;
        }

        public void SetDecodeCallback(Decode.Callback callback, IntPtr userData)
        {
            decodeUserData = userData;
            decodeCallback = callback;
        }

        public ARLErrorCodes_t Write(NMEA2K.N2KMsg_s msg)
        {
            Session current = session;
            if (current == null)
                return ARLErrorCodes_t.ARL_ERROR;
            NMEA2K.N2KMsg_s frame = msg;
            frame.Data = msg.Data.Take((int)msg.Size).ToArray();
            WriteLog("TX", frame);
            current.Bus.FromPc(frame);
            return ARLErrorCodes_t.ARL_OK;
        }

        public ARLErrorCodes_t Read(ref NMEA2K.N2KMsg_s msg)
        {
            lock (sync)
            {
                if (session == null || session.Frames.Count == 0)
                    return ARLErrorCodes_t.ARL_ERROR;
                NMEA2K.N2KMsg_s frame = session.Frames.Dequeue();
                msg = frame;
                msg.Data = new byte[223];
                Array.Copy(frame.Data, msg.Data, frame.Data.Length);
                return ARLErrorCodes_t.ARL_OK;
            }
        }

        /// <summary>
        /// A frame that the bus carries to the PC: queued, logged, and announced once.
        /// </summary>
        public void Receive(NMEA2K.N2KMsg_s frame)
        {
            Session current;
            lock (sync)
            {
                current = session;
                if (current == null)
                    return;
                current.Frames.Enqueue(frame);
            }
            WriteLog("RX", frame);
            current.Work.Add(() =>
            {
                Callback callback = rxCallback;
                if (callback != null)
                    callback(rxUserData);
            });
        }

        private void WriteLog(string direction, NMEA2K.N2KMsg_s frame)
        {
            string file = LogFile;
            if (file == null)
                return;
            string line = string.Format("{0:HH:mm:ss.fff} {1} PGN {2} SRC {3} DST {4} {5}", DateTime.Now, direction,
                frame.PGN, frame.Src, frame.Dest, BitConverter.ToString(frame.Data).Replace('-', ' '));
            lock (typeof(Handle))
                File.AppendAllText(file, line + Environment.NewLine);
        }
    }

    internal sealed class Bus
    {
        private static readonly Dictionary<uint, Bus> Buses = new Dictionary<uint, Bus>();

        private readonly List<Handle> handles = new List<Handle>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly Node[] nodes;

        private Bus()
        {
            nodes = new Node[] { new Node(this, 0, 273, 25, 130, "NGT-1"), new RudderSensor(this) };
        }

        public bool HasListeners
        {
            get
            {
                lock (handles)
                    return handles.Count > 0;
            }
        }

        public static Bus ForPort(uint port)
        {
            lock (Buses)
            {
                Bus bus;
                if (!Buses.TryGetValue(port, out bus))
                    Buses[port] = bus = new Bus();
                return bus;
            }
        }

        public void Attach(Handle handle)
        {
            lock (handles)
                handles.Add(handle);
        }

        public void Detach(Handle handle)
        {
            lock (handles)
                handles.Remove(handle);
        }

        public void FromPc(NMEA2K.N2KMsg_s frame)
        {
            foreach (Node node in nodes)
                node.Hear(frame);
        }

        /// <summary>
        /// Carries a frame that a node sends to every handle open on this bus.
        /// </summary>
        public void ToPc(NMEA2K.N2KMsg_s frame)
        {
            frame.Timestamp = (uint)clock.ElapsedMilliseconds;
            Handle[] listeners;
            lock (handles)
                listeners = handles.ToArray();
            foreach (Handle handle in listeners)
                handle.Receive(frame);
        }
    }
}
