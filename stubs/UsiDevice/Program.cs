/*
 * Stand-in for the USI device that devusi reads archives from (hardware, not to be had here): a
 * Modbus RTU slave on a pseudo-terminal, serving archives built from .arh-style files (see Device.cs).
 *
 *   mono UsiDevice.exe --link <port path> [--addr 1] [--trace] archive.arh [more.arh ...]
 *
 * Prints "ready <port path> <pty>" once the port can be opened, then answers until killed. Give the
 * program under test <port path> as its port name, and run it with LD_PRELOAD=<dir>/libptymodem.so
 * (built next to this program from ptymodem.c), because Mono's SerialPort sets DTR/RTS, which a pty refuses.
 * Deleting an archive lasts until the stand-in is started again.
 */
using System;
using System.Collections.Generic;

namespace UsiDevice
{
    public static class Program
    {
        /// <summary>A gap this long with no byte ends a partial frame (the RTU silence between frames).</summary>
        const int FrameGapMs = 100;

        public static int Main(string[] args)
        {
            string link = null;
            byte address = 1;
            bool trace = false;
            List<Archive> archives = new List<Archive>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--link" && i + 1 < args.Length) link = args[++i];
                else if (args[i] == "--addr" && i + 1 < args.Length) address = byte.Parse(args[++i]);
                else if (args[i] == "--trace") trace = true;
                else archives.Add(Archive.Load(args[i]));
            }
            if (link == null)
            {
                Console.Error.WriteLine("usage: UsiDevice.exe --link <port path> [--addr N] [--trace] archive.arh ...");
                return 2;
            }
            ModbusDevice device = new ModbusDevice(address, archives);
            using (Pty pty = new Pty(link))
            {
                Console.CancelKeyPress += (s, e) => pty.Dispose();
                Console.WriteLine("ready {0} {1}", link, pty.SlaveName);
                Console.Out.Flush();
                Serve(pty, device, trace);
            }
            return 0;
        }

        static void Serve(Pty pty, ModbusDevice device, bool trace)
        {
            byte[] chunk = new byte[512];
            List<byte> buf = new List<byte>();
            while (true)
            {
                int n = pty.Read(chunk, FrameGapMs);
                if (n == 0) { buf.Clear(); continue; }
                for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                int length;
                while ((length = ModbusDevice.FrameLength(buf)) != 0 && (length < 0 || buf.Count >= length))
                {
                    if (length < 0) length = buf.Count;
                    byte[] request = buf.GetRange(0, length).ToArray();
                    buf.RemoveRange(0, length);
                    byte[] answer = device.Answer(request);
                    if (trace) Console.WriteLine("{0} -> {1}", BitConverter.ToString(request), answer == null ? "(silence)" : BitConverter.ToString(answer));
                    if (answer != null) pty.Write(answer);
                }
            }
        }
    }
}
