/*
 * Holds a device's name, several ushort offset values (field, cluster, well, software version, low
 * and high register, read date and time) and free-text identifiers. It also converts the ISA
 * number between its ushort form and a dotted text form. The two static converters are inverses of
 * each other: the last two decimal digits of the number go before the dot and the rest go after
 * it.
 */
using System;

namespace Parser
{
    public class Idd
    {
        ushort isa = 0;
        ushort field_offset = 0;
        ushort cluster_offset = 0;
        ushort well_offset = 0;
        ushort soft_version_offset = 0;
        ushort low_reg_offset = 0;
        ushort hi_reg_offset = 0;
        string device_name = "";

        ushort read_date_offset = 0;
        ushort read_time_offset = 0;

        public ushort ISA { get { return this.isa; } set { this.isa = value; } }
        public string ISA2STR { get { return Idd.ISAtoSTR(this.isa); } }

        /// <summary>
        /// Divides by 100 and prints the remainder before the dot and the quotient after it,
        /// zero-padded to three digits. For example, 1234 gives quotient 12 and remainder 34, so
        /// the result is "34.012", and 5 gives "5.000".
        /// </summary>
        static public string ISAtoSTR(ushort uisa)
        {
            Int64 remainder, quotient;
            quotient = Math.DivRem((Int64)uisa, 100, out remainder);
            return String.Format("{0:D}.{1:D3}", remainder, quotient);
        }

        /// <summary>
        /// Reverses ISAtoSTR: "34.012" parses to 34 and 12, giving 12 * 100 + 34 = 1234. Returns 0
        /// if the trimmed text does not split on '.' into exactly two parts or if either part fails
        /// to parse, so 0 also marks unreadable input.
        /// </summary>
        static public ushort STRtoISA(string isa)
        {
            string[] s = isa.Trim().Split('.');
            if (s.Length != 2)
                return 0;
            ushort result;
            try
            {
                Int32 first = Int32.Parse(s[0]);
                Int32 second = Int32.Parse(s[1]);
                result = (ushort)(second * 100 + first);
            }
            catch (Exception)
            {
                return 0;
            }
            return result;
        }


        public ushort Field { get { return this.field_offset; } set { this.field_offset = value; } }
        public ushort Cluster { get { return this.cluster_offset; } set { this.cluster_offset = value; } }
        public ushort Well { get { return this.well_offset; } set { this.well_offset = value; } }
        public ushort SoftVersion { get { return this.soft_version_offset; } set { this.soft_version_offset = value; } }
        public ushort LowReg { get { return this.low_reg_offset; } set { this.low_reg_offset = value; } }
        public ushort HiReg { get { return this.hi_reg_offset; } set { this.hi_reg_offset = value; } }
        public ushort ReadDate { get { return this.read_date_offset; } set { this.read_date_offset = value; } }
        public ushort ReadTime { get { return this.read_time_offset; } set { this.read_time_offset = value; } }

        public string DeviceName { get { return this.device_name; } set { this.device_name = value; } }

        public string FieldNumber { get; set; }
        public string NodeNumber { get; set; }
        public string HoleNumber { get; set; }
        public string field_ShowOnTheDisplay { get; set; }
    }
}
