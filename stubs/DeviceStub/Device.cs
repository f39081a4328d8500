// Device stand-in: NOT the RFID reader/writer, only a plain replacement for it so that the program
// and its tests run on a machine without one. It listens on 127.0.0.1:7090, serves one client at a
// time, and answers the ASCII commands (ended by '\r') from the state it keeps in memory.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStub
{
    public class Device
    {
        public const int Port = 7090;
        private const int Pages = 17;
        private const int PageBytes = 8;
        private const string DipIp = "192168001200";
        private const string DipSubnet = "255255255000";

        private readonly byte[] memory = new byte[Pages * PageBytes];
        private readonly bool dipSwitch;
        private readonly Random random = new Random();
        private string password = "";
        private string romIp = DipIp;
        private string romSubnet = DipSubnet;
        private int total, success, error;
        private string lastCommand = "";
        private string lastResponse = "00";
        private TcpListener listener;

        public Device(bool dipSwitch)
        {
            this.dipSwitch = dipSwitch;
        }

        public static void Main(string[] args)
        {
            new Device(Array.IndexOf(args, "dip") >= 0).Start();
            Console.WriteLine("Device stand-in listening on 127.0.0.1:" + Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Talk(client.GetStream());
                    }
                    catch (IOException)
                    {
                        // the client went away
                    }
                }
            }
        }

        private void Talk(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                    continue;
                }
                byte[] reply = Encoding.ASCII.GetBytes(Answer(line.ToString()) + "\r");
                stream.Write(reply, 0, reply.Length);
                line.Clear();
            }
        }

        private string Answer(string command)
        {
            lock (memory)
            {
                if (command.StartsWith("0100") || command.StartsWith("0200") || command.StartsWith("0400"))
                {
                    string reply = TagCommand(command);
                    string code = reply.Substring(0, 2);
                    total++;
                    if (code == "00") success++; else error++;
                    lastCommand = command;
                    lastResponse = code;
                    return reply;
                }
                if (command.StartsWith("A1")) return "00" + (command.Substring(2) == password ? "01" : "00");
                if (command.StartsWith("A2"))
                {
                    password = command.Substring(2);
                    return "00";
                }
                if (command.Length == 16 && IsDigits(command.Substring(4)))
                {
                    if (command.StartsWith("A300")) { romIp = command.Substring(4); return "00"; }
                    if (command.StartsWith("A301")) { romSubnet = command.Substring(4); return "00"; }
                }
                switch (command)
                {
                    case "A0": return "00" + (password.Length > 0 ? "01" : "00");
                    case "1401": return "00" + "DEVICE-STUB";
                    case "1402": return "00" + "0102";
                    case "1403": return "00" + "00000000AA01";
                    case "1410": return "00" + (dipSwitch ? "01" : "00");
                    case "1411": return "00" + DipIp;
                    case "1412": return "00" + DipSubnet;
                    case "1413": return "00" + romIp;
                    case "1414": return "00" + romSubnet;
                    case "15": return "00" + lastCommand.Substring(0, Math.Min(4, lastCommand.Length));
                    case "12": return lastResponse;
                    case "16": return "00" + total.ToString("X4") + success.ToString("X4") + error.ToString("X4");
                    case "1420":
                    case "1421": return "00" + "00";
                    case "40": return "00" + random.Next(0, 0x1000).ToString("X4");
                }
                return "14";
            }
        }

        private string TagCommand(string command)
        {
            if (command.StartsWith("0400"))
            {
                byte[] data;
                if (command.Length < 6 || !TryHex(command.Substring(6), out data)) return "14";
                int address = Convert.ToInt32(command.Substring(4, 2), 16);
                if (address + data.Length > memory.Length) return "7B";
                Array.Copy(data, 0, memory, address, data.Length);
                return "00";
            }
            byte[] mask;
            if (command.Length < 12 || !TryHex(command.Substring(4, 8), out mask)) return "14";
            int bits = (mask[0] << 24) | (mask[1] << 16) | (mask[2] << 8) | mask[3];
            int count = 0;
            for (int page = 0; page < Pages; page++)
            {
                if ((bits & (1 << (page + 2))) != 0) count++;
            }
            byte[] write = null;
            if (command.StartsWith("0200") && (!TryHex(command.Substring(12), out write) || write.Length != count * PageBytes)) return "14";
            if (count == 0) return "14";
            StringBuilder read = new StringBuilder("00");
            int used = 0;
            for (int page = 0; page < Pages; page++)
            {
                if ((bits & (1 << (page + 2))) == 0) continue;
                if (write == null)
                {
                    for (int i = 0; i < PageBytes; i++) read.Append(memory[page * PageBytes + i].ToString("X2"));
                }
                else
                {
                    Array.Copy(write, used++ * PageBytes, memory, page * PageBytes, PageBytes);
                }
            }
            return read.ToString();
        }

        private static bool TryHex(string text, out byte[] bytes)
        {
            bytes = new byte[text.Length / 2];
            if (text.Length % 2 != 0) return false;
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(text.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[i])) return false;
            }
            return true;
        }

        private static bool IsDigits(string text)
        {
            foreach (char ch in text)
            {
                if (ch < '0' || ch > '9') return false;
            }
            return true;
        }
    }
}
