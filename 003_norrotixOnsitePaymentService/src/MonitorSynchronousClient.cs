/*
 * Sends status text to a separate local monitor program over TCP on the loopback address.
 * DisplayMessageOnMonitor finds the monitor's process id by its executable name, starting the
 * program if none is running. It then finds the port that process owns by reading the Windows TCP
 * table through GetExtendedTcpTable, and caches both values in monitorProcessId and
 * Program.monitorPort. Next it sends a length-prefixed JSON message and expects a reply that
 * contains a success marker. It tries up to three times and looks up the process and port again
 * before each retry. Failures are logged or returned as false instead of being thrown to the
 * caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using Serilog;
using System.Web;
using System.Threading;
using OPS;
using System.Net.Http.Headers;

namespace norrotix.OnsitePaymentService
{
    public class MonitorSynchronousClient
    {
        #region Structures
        /// <summary>
        /// Mirrors one row of the native owner-PID TCP table. The port fields hold the port in
        /// network byte order in their first two bytes, so LocalPort and RemotePort swap those two
        /// bytes. For example, bytes 0x1F,0x90 give 8080 on a little-endian machine.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIB_TCPROW_OWNER_PID
        {
            public uint state;
            public uint localAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] localPort;
            public uint remoteAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] remotePort;
            public uint owningPid;

            public uint ProcessId
            {
                get { return owningPid; }
            }

            public IPAddress LocalAddress
            {
                get { return new IPAddress(localAddr); }
            }

            public ushort LocalPort
            {
                get { return BitConverter.ToUInt16(new byte[2] { localPort[1], localPort[0] }, 0); }
            }

            public IPAddress RemoteAddress
            {
                get { return new IPAddress(remoteAddr); }
            }

            public ushort RemotePort
            {
                get { return BitConverter.ToUInt16(new byte[2] { remotePort[1], remotePort[0] }, 0); }
            }
        }

        /// <summary>
        /// Only the row count is read through this struct. The array is declared with one element,
        /// so GetTCPConnections walks the rows by pointer arithmetic instead.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIB_TCPTABLE_OWNER_PID
        {
            public uint dwNumEntries;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]
            public MIB_TCPROW_OWNER_PID[] table;
        }

        public enum TCP_TABLE_CLASS
        {
            TCP_TABLE_BASIC_LISTENER,
            TCP_TABLE_BASIC_CONNECTIONS,
            TCP_TABLE_BASIC_ALL,
            TCP_TABLE_OWNER_PID_LISTENER,
            TCP_TABLE_OWNER_PID_CONNECTIONS,
            TCP_TABLE_OWNER_PID_ALL,
            TCP_TABLE_OWNER_MODULE_LISTENER,
            TCP_TABLE_OWNER_MODULE_CONNECTIONS,
            TCP_TABLE_OWNER_MODULE_ALL
        }

        #endregion
        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern uint GetExtendedTcpTable(IntPtr pTcpTable, ref int dwOutBufLen, bool sort, int ipVersion, TCP_TABLE_CLASS tblClass, uint reserved = 0);

        /// <summary>
        /// Cached process id of the monitor. Zero means it still has to be looked up.
        /// DisplayMessageOnMonitor resets it to zero before each retry.
        /// </summary>
        static int monitorProcessId;


        /// <summary>
        /// Finds the first TCP row, in any state, owned by iPID and returns its local address and
        /// port through the ref arguments. Returns false if the table can't be read or if no row
        /// matches. The native call is made twice: first with a null buffer to learn the needed
        /// size in buffSize, then with a buffer of that size.
        /// </summary>
        private static bool GetTCPConnections(int ipVersion, int iPID, ref IPAddress myIpAddress, ref UInt16 myPort)
        {
            //IPVersion  IPv4 = 2, IPv6 = 23
            bool isTCPConnection = false;

            int buffSize = 0;
            FieldInfo fi = typeof(MIB_TCPTABLE_OWNER_PID).GetField("dwNumEntries");

            //make hole to store list of process
            uint ret = GetExtendedTcpTable(IntPtr.Zero, ref buffSize, true, ipVersion, TCP_TABLE_CLASS.TCP_TABLE_OWNER_PID_ALL);

            IntPtr buffTable = Marshal.AllocHGlobal(buffSize);
            try
            {
                //fill the empty hole with the list of process/ports
                ret = GetExtendedTcpTable(buffTable, ref buffSize, true, ipVersion, TCP_TABLE_CLASS.TCP_TABLE_OWNER_PID_ALL);

                if (ret != 0)
                {
                    return false;
                }
                MIB_TCPTABLE_OWNER_PID tab = (MIB_TCPTABLE_OWNER_PID)Marshal.PtrToStructure(buffTable, typeof(MIB_TCPTABLE_OWNER_PID));
                int rowStructSize = Marshal.SizeOf(typeof(MIB_TCPROW_OWNER_PID));
                UInt32 numEntries = (UInt32)fi.GetValue(tab);

                // Rows start right after the 4-byte dwNumEntries count, so the first row is at the
                // buffer start plus 4.
                IntPtr rowPtr = (IntPtr)((Int64)buffTable + 4);
                for (int i = 0; i < numEntries; i++)
                {
                    MIB_TCPROW_OWNER_PID tcpRow = (MIB_TCPROW_OWNER_PID)Marshal.PtrToStructure(rowPtr, typeof(MIB_TCPROW_OWNER_PID));
                    uint pid = tcpRow.ProcessId;

                    if (pid == iPID)
                    {
                        myIpAddress = tcpRow.LocalAddress;
                        myPort = tcpRow.LocalPort;

                        Program.logger.Information("Monitor running on port " + myPort.ToString());
                        isTCPConnection = true;
                        break;
                    }

                    // Advances by one marshalled row size per entry, which keeps the pointer
                    // aligned with the native row layout.
                    rowPtr = (IntPtr)((Int64)rowPtr + rowStructSize);   //next entry
                }
            }
            finally
            {
                // Freed in finally, so the unmanaged buffer is released on the early return and on
                // any exception.
                Marshal.FreeHGlobal(buffTable);
            }

            return isTCPConnection;
        }

        /// <summary>
        /// function names the action the monitor should run, and isFinalResponse is sent as the
        /// text True or False. Returns without sending if the monitor process or its port can't be
        /// found.
        /// </summary>
        public static void DisplayMessageOnMonitor(string dataString, string function = "DisplayStatus", bool isFinalResponse = false)
        {
            if ((monitorProcessId == 0) && (!GetMonitorProcessId(out monitorProcessId)))
                return;
            if ((Program.monitorPort == 0) && (!GetMonitorPort(monitorProcessId, out Program.monitorPort)))
                return;

            // The JSON uses single quotes. dataString is escaped for a JavaScript string literal,
            // while function is inserted as given.
            string jsonString = 
$@"{{
'func':'{function}',
'HtmlText':'{System.Web.HttpUtility.JavaScriptStringEncode(dataString)}',
'isFinalResponse':'{isFinalResponse}'}}";

            // Only the first reply read is checked, up to 2048 bytes.
            byte[] bytes = new byte[2048];

            for (int i = 0; i < 3; i++)
            {
                try
                {
                    // Each retry waits one second and clears both cached values so the process and
                    // port are looked up again, for example after the monitor has restarted on
                    // another port. If either lookup fails, the loop ends with no further
                    // attempts.
                    if (i > 0)
                    {
                        Thread.Sleep(1000);

                        monitorProcessId = 0;
                        Program.monitorPort = 0;

                        if ((monitorProcessId == 0) && (!GetMonitorProcessId(out monitorProcessId)))
                            break;
                        if ((Program.monitorPort == 0) && (!GetMonitorPort(monitorProcessId, out Program.monitorPort)))
                            break;
                    }

                    // The message is the decimal length of the JSON text followed directly by the
                    // text, so a 60-character message is sent as "60{...". It is encoded as ASCII,
                    // which turns characters outside ASCII into '?'.
                    IPAddress remoteIpAddress = IPAddress.Parse("127.0.0.1");
                    IPEndPoint remoteEP = new IPEndPoint(remoteIpAddress, Program.monitorPort);

                    // Create a TCP/IP socket.
                    Socket sender = new Socket(remoteIpAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                    // Connect the socket to the remote endpoint.
                    sender.Connect(remoteEP);
                    Program.logger.Information("Socket connected to {0}", sender.RemoteEndPoint.ToString());

                    // Encode the data string into a byte array.
                    byte[] msg = Encoding.ASCII.GetBytes(jsonString.Length.ToString() + jsonString);

                    // Send the data through the socket.
                    int bytesSent = sender.Send(msg);

                    // Receive the response from the remote device.
                    int bytesRec = sender.Receive(bytes);

                    string responseData = Encoding.ASCII.GetString(bytes, 0, bytesRec);
                    Program.logger.Information("Response received from monitor = {0}", responseData);

                    // The reply must contain the exact text "ReturnValue": "success", with one
                    // space after the colon. Anything else counts as a failure and goes to the
                    // retry path.
                    if (!responseData.Contains("\"ReturnValue\": \"success\""))
                        throw new Exception("Received unexpected message from Onsite Payment Client");

                    // Release the socket.
                    sender.Shutdown(SocketShutdown.Both);
                    sender.Close();
                }
                catch (ArgumentNullException anex)
                {
                    Program.logger.Error("ArgumentNullException : {0}", anex.ToString());
                    continue;
                }
                catch (SocketException sex)
                {
                    Program.logger.Error("SocketException : {0}", sex.ToString());
                    continue;
                }
                catch (Exception ex)
                {
                    Program.logger.Error("Unexpected exception : {0}", ex.ToString());
                    continue;
                }

                // Reached only after the send and the reply check succeed, and ends the retry
                // loop.
                break;
            }
        }

        /// <summary>
        /// Looks up the monitor by the file name of Program.monitorUtility with ".exe" removed. If
        /// no such process is running, it starts that program once and looks again. It succeeds
        /// only when exactly one process matches, and processId stays -1 on any failure.
        /// </summary>
        public static bool GetMonitorProcessId(out int processId)
        {
            processId = -1;

            string monitorProcessName = Path.GetFileName(Program.monitorUtility);
            monitorProcessName = monitorProcessName.Replace(".exe", "");

            try
            {
                var processes = Process.GetProcessesByName(monitorProcessName);

                if (processes.Length == 0)
                {
                    //If nothing found, try launching:
                    Process BasicRdrcClient = new Process();
                    BasicRdrcClient.StartInfo = new ProcessStartInfo(Program.monitorUtility);
                    BasicRdrcClient.StartInfo.RedirectStandardOutput = false;
                    BasicRdrcClient.StartInfo.RedirectStandardError = true;
                    BasicRdrcClient.StartInfo.UseShellExecute = false;
                    BasicRdrcClient.StartInfo.CreateNoWindow = false;
                    BasicRdrcClient.Start();

                    // No wait happens between Start and this second lookup.
                    processes = Process.GetProcessesByName(monitorProcessName);

                    if (processes.Length == 0)
                    {
                        return false;
                    }
                }

                // Two or more matches are refused because the port lookup needs a single process
                // id.
                if (processes.Length > 1)
                {
                    Program.logger.Error("More than one instance of " + monitorProcessName + " is running.");
                    return false;
                }

                Process process = processes[0];
                processId = process.Id;
            }
            catch (Exception ex)
            {
                Program.logger.Error(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches only IPv4 rows for the process. The local address found is discarded and only
        /// the port is returned, which stays 0 when the lookup fails or the system isn't Windows.
        /// </summary>
        public static bool GetMonitorPort(int processId, out ushort port)
        {
            port = 0;
            int ipVersion = 2; // IPv4           
            IPAddress myAddess = IPAddress.Parse("127.0.0.1");

            // The port table comes from iphlpapi.dll, which only Windows has.
            if (!OperatingSystem.IsWindows() || !GetTCPConnections(ipVersion, processId, ref myAddess, ref port))
                return false;

            return true;
        }
    }
}
