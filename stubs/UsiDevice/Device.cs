/*
 * Part of the stand-in for the USI device (see Program.cs): the device itself, a Modbus RTU slave that
 * keeps archives and answers the three functions devusi uses, each answer computed from the request
 * and the archives:
 *   0x03 read registers  0x0000-0x0001 device type (4, 4); 0xFFFA archive status (0xA002 when one is
 *                        selected); 0xFFFB ISA of the selected archive; 0xFFFE number of archives
 *   0x06 write register  0xFFFF <- i selects archive i (none when i is out of range);
 *                        0xFFFE <- 0 deletes the selected archive;
 *                        0xFFFD <- 0 gives block 0 (the settings) of the selected archive back the words
 *                        it was loaded with (its default settings)
 *   0x14 read file record (reference type 6): file k = block k of the selected archive, record = word
 *                        offset; record 0xFFFE gives [0xA002, word count] for a block that exists, [0, 0]
 *                        past the last block
 *   0x15 write file record (reference type 6): words written into block k of the selected archive at the
 *                        record (word offset); the answer echoes the request
 * Unknown function: exception 1; unknown register or record: exception 2; bad value: exception 3; delete
 * with no archive selected: exception 4. Another slave address or a bad CRC: no answer at all.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UsiDevice
{
    /// <summary>One archive: the ISA from the header of an .arh-style file and its data blocks.</summary>
    public class Archive
    {
        public ushort Isa;
        public List<ushort[]> Blocks = new List<ushort[]>();
        /// <summary>Block 0 as loaded: the settings a write of the default settings restores.</summary>
        public ushort[] DefaultSettings;

        /// <summary>Reads "A0-isa-...:hex.:hex." as the viewer does: 15 dash fields before the first ':',
        /// then every ':'...'.' span is a block of 4-hex-digit words; line breaks between spans are ignored.</summary>
        public static Archive Load(string path)
        {
            string text = File.ReadAllText(path);
            int colon = text.IndexOf(':');
            if (colon < 0) throw new FormatException(path + ": no data block");
            string[] head = text.Substring(0, colon).Trim().Split('-');
            if (head.Length != 15 || head[0] != "A0") throw new FormatException(path + ": header is not A0 with 15 fields");
            Archive archive = new Archive { Isa = Convert.ToUInt16(head[1].Trim(), 16) };
            for (int start = colon; start >= 0; start = text.IndexOf(':', start + 1))
            {
                int end = text.IndexOf('.', start);
                if (end < 0) throw new FormatException(path + ": block without '.'");
                string hex = text.Substring(start + 1, end - start - 1);
                if (hex.Length % 4 != 0) throw new FormatException(path + ": block length is not whole words");
                ushort[] block = new ushort[hex.Length / 4];
                for (int i = 0; i < block.Length; i++)
                    block[i] = ushort.Parse(hex.Substring(4 * i, 4), NumberStyles.HexNumber);
                archive.Blocks.Add(block);
            }
            archive.DefaultSettings = (ushort[])archive.Blocks[0].Clone();
            return archive;
        }
    }

    public class ModbusDevice
    {
        const ushort BlockPresent = 0xA002;

        readonly byte address;
        readonly List<Archive> archives;
        int selected = -1;

        public ModbusDevice(byte address, List<Archive> archives)
        {
            this.address = address;
            this.archives = archives;
        }

        /// <summary>Length of the request frame at the start of buf, 0 while too few bytes tell it, -1 for an unknown function.</summary>
        public static int FrameLength(List<byte> buf)
        {
            if (buf.Count < 2) return 0;
            switch (buf[1])
            {
                case 0x03:
                case 0x06: return 8;
                case 0x14:
                case 0x15: return buf.Count < 3 ? 0 : 5 + buf[2];
                default: return -1;
            }
        }

        /// <summary>The answer to one request frame, or null when the device keeps silent.</summary>
        public byte[] Answer(byte[] req)
        {
            if (req.Length < 4 || req[0] != address) return null;
            ushort crc = Crc16(req, req.Length - 2);
            if (req[req.Length - 2] != (byte)crc || req[req.Length - 1] != (byte)(crc >> 8)) return null;
            List<byte> ans = new List<byte> { req[0], req[1] };
            byte error;
            switch (req[1])
            {
                case 0x03: error = ReadRegisters(req, ans); break;
                case 0x06: error = WriteRegister(req, ans); break;
                case 0x14: error = ReadFileRecords(req, ans); break;
                case 0x15: error = WriteFileRecords(req, ans); break;
                default: error = 1; break;
            }
            if (error != 0) ans = new List<byte> { req[0], (byte)(req[1] | 0x80), error };
            crc = Crc16(ans.ToArray(), ans.Count);
            ans.Add((byte)crc);
            ans.Add((byte)(crc >> 8));
            return ans.ToArray();
        }

        byte ReadRegisters(byte[] req, List<byte> ans)
        {
            int start = Word(req, 2), count = Word(req, 4);
            if (count < 1 || count > 125) return 3;
            ans.Add((byte)(2 * count));
            for (int i = 0; i < count; i++)
            {
                int value;
                switch ((start + i) & 0xFFFF)
                {
                    case 0x0000:
                    case 0x0001: value = 4; break;
                    case 0xFFFA: value = selected >= 0 ? BlockPresent : 0; break;
                    case 0xFFFB: value = selected >= 0 ? archives[selected].Isa : 0; break;
                    case 0xFFFE: value = archives.Count; break;
                    default: return 2;
                }
                AddWord(ans, value);
            }
            return 0;
        }

        byte WriteRegister(byte[] req, List<byte> ans)
        {
            int register = Word(req, 2), value = Word(req, 4);
            if (register == 0xFFFF)
                selected = value < archives.Count ? value : -1;
            else if (register == 0xFFFE)
            {
                if (value != 0) return 3;
                if (selected < 0) return 4;
                archives.RemoveAt(selected);
                selected = -1;
            }
            else if (register == 0xFFFD)
            {
                if (value != 0) return 3;
                if (selected < 0) return 4;
                archives[selected].Blocks[0] = (ushort[])archives[selected].DefaultSettings.Clone();
            }
            else return 2;
            for (int i = 2; i < 6; i++) ans.Add(req[i]);
            return 0;
        }

        byte ReadFileRecords(byte[] req, List<byte> ans)
        {
            int size = req[2];
            if (size < 7 || size % 7 != 0) return 3;
            List<byte> data = new List<byte>();
            for (int at = 3; at < 3 + size; at += 7)
            {
                if (req[at] != 6) return 2;
                int file = Word(req, at + 1), record = Word(req, at + 3), length = Word(req, at + 5);
                ushort[] block = selected >= 0 && file < archives[selected].Blocks.Count ? archives[selected].Blocks[file] : null;
                ushort[] words = new ushort[length];
                if (record == 0xFFFE)
                {
                    if (block != null && length > 0) words[0] = BlockPresent;
                    if (block != null && length > 1) words[1] = (ushort)block.Length;
                }
                else
                {
                    if (block == null || record >= block.Length) return 2;
                    Array.Copy(block, record, words, 0, Math.Min(length, block.Length - record));
                }
                data.Add((byte)(2 * length + 1));
                data.Add(6);
                foreach (ushort w in words) AddWord(data, w);
            }
            if (data.Count > 250) return 3;
            ans.Add((byte)data.Count);
            ans.AddRange(data);
            return 0;
        }

        byte WriteFileRecords(byte[] req, List<byte> ans)
        {
            int size = req[2];
            if (size < 9 || req.Length != size + 5) return 3;
            for (int at = 3; at < 3 + size; )
            {
                if (req[at] != 6 || at + 7 > 3 + size) return 2;
                int file = Word(req, at + 1), record = Word(req, at + 3), length = Word(req, at + 5);
                if (at + 7 + 2 * length > 3 + size) return 3;
                ushort[] block = selected >= 0 && file < archives[selected].Blocks.Count ? archives[selected].Blocks[file] : null;
                if (block == null || record + length > block.Length) return 2;
                for (int i = 0; i < length; i++) block[record + i] = (ushort)Word(req, at + 7 + 2 * i);
                at += 7 + 2 * length;
            }
            for (int i = 2; i < req.Length - 2; i++) ans.Add(req[i]);
            return 0;
        }

        static int Word(byte[] b, int at) { return b[at] << 8 | b[at + 1]; }

        static void AddWord(List<byte> b, int value) { b.Add((byte)(value >> 8)); b.Add((byte)value); }

        /// <summary>Modbus CRC-16: init 0xFFFF, polynomial 0xA001 (reflected); sent low byte first.</summary>
        public static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
