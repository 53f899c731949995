/*
 * Converts trace lines in both directions between an ASC text format, whose timestamps, channel
 * number, ID and d/r frame flag come first, and a log format with absolute and delta times, a
 * "CANn" channel token, Tx/Rx direction and Data/Remote keywords. Both directions split a line
 * into tokens with strDecomp and rebuild it with fixed-width String.Format templates; any
 * exception yields an empty string. asc2log relies on static state set beforehand: message names
 * and IDs loaded by readMsgList, the number base chosen by baseCheck, and OldTime, which each
 * converted frame updates so the next delta is measured from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace ViCSiM
{
    public class LogConvert
    {
        /// <summary>
        /// Parallel lists filled by readMsgList: the name at index j belongs to the ID at index j.
        /// Both only grow until Clear is called.
        /// </summary>
        private static List<string> MsgNameList = new List<string>();
        private static List<UInt32> IdList = new List<uint>();
        /// <summary>
        /// Time of the previous converted ASC frame in milliseconds; asc2log's delta column is
        /// measured from it.
        /// </summary>
        private static long OldTime = 0;
        /// <summary>
        /// Chosen by baseCheck and read by IntData and HexStr; keeps its last value when a file has
        /// no "base" line.
        /// </summary>
        private static bool IfBaseHex = true;

        /// <summary>
        /// Empties only the name table; OldTime and IfBaseHex keep their values.
        /// </summary>
        public static void Clear()
        {
            IdList.Clear();
            MsgNameList.Clear();
        }

        public static void setOldTime(long value)
        {
            OldTime = value;
        }

        public static long getOldTime()
        {
            return OldTime;
        }

        /// <summary>
        /// Adds every line of four or more tokens whose first token is "BO_": token 1 is read as a
        /// decimal UInt32 and token 2 as the name, with a trailing ':' already removed by
        /// strDecomp. A token that is not a number throws out of this method. Duplicate names are
        /// kept, but getIdWithName stops at the first one.
        /// </summary>
        public static void readMsgList(StreamReader dbStream)
        {
            while (!dbStream.EndOfStream)
            {
                string stemp = dbStream.ReadLine();
                string[] strbuf = new string[30];
                if (strDecomp(stemp, strbuf) > 3)
                {
                    if (strbuf[0].Equals("BO_"))
                    {
                        IdList.Add(UInt32.Parse(strbuf[1]));
                        MsgNameList.Add(strbuf[2]);
                    }
                }
            }
        }

        /// <summary>
        /// Stops at the first line whose first token is "base". "dec" selects decimal and any other
        /// second token selects hex. Returns false when no such line exists.
        /// </summary>
        public static bool baseCheck(string srcpath)
        {
            bool retBool = false;
            
            StreamReader sr = new StreamReader(srcpath);
            using (sr)
            {
                while (sr.Peek() >= 0)
                {
                    string stemp = sr.ReadLine(); 
                    string[] strbuf = new string[30];
                    if (strDecomp(stemp, strbuf) > 1)
                    {
                        if (strbuf[0].Equals("base"))
                        {
                            if (strbuf[1].Equals("dec"))
                            {
                                IfBaseHex = false;
                            }
                            else
                            {
                                IfBaseHex = true;
                            }
                            retBool = true;
                            break;
                        }
                    }
                }
            }

            return retBool;
        }

        /// <summary>
        /// Handles only lines of five or more tokens whose fifth token is "d" or "r"; other lines
        /// return "" with idOk still true. idOk is false only when the ID or name in token 2 cannot
        /// be resolved.
        /// </summary>
        public static string asc2log(string src, out bool idOk)
        {
            idOk = true;

            string retStr = "";
            string[] strbuf = new string[100];
            string stemp = "";
            int dlc, i;

            try
            {
                if (strDecomp(src, strbuf) >= 5)
                {
                    if (strbuf[4].Equals("d") || strbuf[4].Equals("r"))
                    {
                        // ASC times always have a period, whatever the machine's culture.
                        double nowT = Double.Parse(strbuf[0], CultureInfo.InvariantCulture);
                        // Truncates to whole milliseconds. Example: time 1.2345 gives 1234; with
                        // OldTime 1000 the delta is 0.234 s.
                        Int64 nowTIME = (Int64)(nowT * 1000); // ms
                        double subT = (double)(nowTIME - OldTime) / 1000.0;   // s
                        string s1 = String.Format("{0:F3}", nowT);
                        string s2 = String.Format("{0:F3}", subT);

                        if (strbuf[4].Equals("d"))
                        {
                            bool isExt;
                            int id = getIdWithName(strbuf[2], out isExt);
                            if (id < 0)
                            {
                                idOk = false;
                                return "";
                            }

                            stemp = strbuf[5];
                            bool flg;
                            // Token 5 is the data length, read in the current base, and the loop
                            // takes that many byte tokens from token 6 onward. The length is
                            // written unchanged in front of the bytes.
                            dlc = IntData(stemp, out flg);
                            for (i = 0; i < dlc; i++)
                            {
                                stemp += " " + HexStr(strbuf[6 + i]);
                            }
                            // Extended IDs are padded to eight hex digits and standard IDs to
                            // three; 0x1A becomes "01A".
                            if (isExt)
                            {
                                retStr = String.Format("  " + "{0,10}" + "   " + "{1,10}" +" CAN{2} {3} Data {4:X8} {5}", s1, s2, strbuf[1], strbuf[3], id, stemp);
                            }
                            else
                            {
                                retStr = String.Format("  " + "{0,10}" + "   " + "{1,10}" + " CAN{2} {3} Data {4:X3} {5}", s1, s2, strbuf[1], strbuf[3], id, stemp);
                            }
                        }
                        else
                        {   // Remote
                            bool isExt;
                            int id = getIdWithName(strbuf[2], out isExt);
                            if (id < 0)
                            {
                                idOk = false;
                                return "";
                            }
                            if (isExt)
                            {
                                retStr = String.Format("  " + "{0,10}" + "   " + "{1,10}" + " CAN{2} {3} Remote {4:X8} 0", s1, s2, strbuf[1], strbuf[3], id);
                            }
                            else
                            {
                                retStr = String.Format("  " + "{0,10}" + "   " + "{1,10}" + " CAN{2} {3} Remote {4:X3} 0", s1, s2, strbuf[1], strbuf[3], id);
                            }
                        }

                        // Updated only after a frame is converted, so skipped lines do not shift
                        // the next delta.
                        OldTime = nowTIME;
                    }
                }
            }
            catch
            {
                retStr = "";
            }

            return retStr;
        }

        /// <summary>
        /// Expects tokens in this order: time, delta, CANn, Tx/Rx, Data/Remote, hex ID, length,
        /// then the bytes. Any other direction or frame keyword returns "".
        /// </summary>
        public static string log2asc(string src)
        {
            string retStr = "";
            string[] strbuf = new string[100];

            int dlc, i;

            try
            {
                if (strDecomp(src, strbuf) >= 4)
                {
                    // The log's time has the culture's decimal separator; ASC has a period.
                    strbuf[0] = strbuf[0].Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                    // Takes the single character after "CAN", so a channel number of two digits
                    // keeps only its first digit.
                    string chStr = strbuf[2].Substring(3, 1);   // only 0-9
                    if (strbuf[3].Equals("Tx") || strbuf[3].Equals("Rx"))
                    {
                        string idx = strbuf[5];
                        uint id;
                        // A failed hex parse leaves id at 0, and the line is still written.
                        UInt32.TryParse(idx, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out id);
                        if (strbuf[4].Equals("Data"))
                        {
                            string str = strbuf[6];
                            // The length is read as decimal and capped at 8 bytes. The byte tokens
                            // are copied as they are, with no change of base.
                            dlc = int.Parse(strbuf[6]);
                            if (dlc > 8)
                            {
                                dlc = 8;
                            }
                            for (i=0; i< dlc; i++)
                            {
                                str += " " + strbuf[7 + i];
                            }
                            // A hex ID longer than three characters counts as extended and is
                            // written with a trailing 'x', the same marker getIdWithName reads.
                            if (idx.Length > 3)
                            {
                                retStr = String.Format("  {0,6} {1}  {2:X}x                          {3}   d {4}", strbuf[0], chStr, id, strbuf[3], str);
                            }
                            else
                            {
                                retStr = String.Format("  {0,6} {1}  {2:X}                           {3}   d {4}", strbuf[0], chStr, id,  strbuf[3], str);
                            }
                        }
                        else if (strbuf[4].Equals("Remote"))
                        {
                            if (idx.Length > 3)
                            {
                                retStr = String.Format("  {0,6} {1}  {2:X}x                          {3}   r", strbuf[0], chStr, id,  strbuf[3]);
                            }
                            else
                            {
                                retStr = String.Format("  {0,6} {1}  {2:X}                           {3}   r", strbuf[0], chStr, id, strbuf[3]);
                            }
                        }
                    }
                }
            }
            catch
            {
                retStr = "";
            }

            return retStr;
        }

        /// <summary>
        /// A trailing 'x' marks an extended ID. The text is first parsed as a number in the current
        /// base, so a name that is also a valid hex or decimal number is taken as an ID. Only when
        /// that parse fails are the loaded names searched. Returns -1 when nothing matches, and
        /// also for an empty string, whose index lookup throws.
        /// </summary>
        private static int getIdWithName(string str, out bool flg)
        {
            int retInt = -1;
            flg = false;
            try
            {
                bool ifOk;
                int strLen = str.Length;
                if (str[strLen - 1].Equals('x'))
                {
                    retInt = IntData(str.Substring(0, strLen - 1), out ifOk);
                    flg = true;
                }
                else
                {
                    retInt = IntData(str, out ifOk);
                }

                if (!ifOk)
                {
                    retInt = -1;
                    for (int j = 0; j < MsgNameList.Count; j++)
                    {
                        if (str.Equals(MsgNameList[j]))
                        {
                            // Bit 31 of a loaded ID marks an extended frame. Subtracting
                            // int.MinValue from the wrapped int clears that bit: 0x80000123 gives
                            // 0x123.
                            if (IdList[j] >= (uint)0x80000000)
                            {
                                retInt = (int)IdList[j] - int.MinValue;
                                flg = true;
                            }
                            else
                            {
                                retInt = (int)IdList[j];
                            }
                            break;
                        }
                    }
                }
            }
            catch
            {
                retInt = -1;
            }

            return retInt;

        }

        /// <summary>
        /// Splits only on spaces. Each piece then has spaces, colons and tabs trimmed from its
        /// ends, so "1.5:" becomes "1.5", but a tab inside a piece does not split it. Empty pieces
        /// are dropped and splitting stops once dst is full. Returns the number of tokens stored.
        /// </summary>
        private static int strDecomp(string srcstr, string[] dst)
        {
            int dlc = 0;
            char[] delimiter = new char[] { ' ', ':', '\t' };
            foreach (string s1 in srcstr.TrimStart(' ').Split(' '))
            {
                string s = s1.Trim(delimiter);
                if (!s.Equals(String.Empty))
                {
                    if (dlc >= dst.Length)
                    {
                        break;
                    }
                    dst[dlc++] = s;
                }
            }

            return dlc;
        }

        /// <summary>
        /// In decimal mode each byte is written as two hex digits, so "255" gives "FF" and text
        /// that does not parse gives "00".
        /// </summary>
        private static string HexStr(string src)
        {
            string retStr = "";

            if (IfBaseHex)
            {
                retStr = src;
            }
            else
            {
                int id = 0;
                Int32.TryParse(src, out id);
                retStr = String.Format("{0:X2}", id);
            }

            return retStr;
        }

        /// <summary>
        /// Returns 0 with res false when parsing fails. Hex parsing accepts no "0x" prefix.
        /// </summary>
        private static int IntData(string src, out bool res)
        {
            int ret = 0;
           
            if (IfBaseHex)
            {
                res = Int32.TryParse(src, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ret);
            }
            else
            {
                res = Int32.TryParse(src, NumberStyles.Integer, CultureInfo.InvariantCulture, out ret);
            }

            return ret;
        }

    }
}
