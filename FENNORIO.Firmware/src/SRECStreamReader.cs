/*
 * Reads a Motorola S-record file and turns each record into a short text form: 'address|hexdata'
 * for data records, a bare address for termination records, and an empty string for header and
 * count records. ReadFile loads all lines first. It then compares each data record's end address
 * with the next record's address and fills any gap with zero bytes, rewriting records with new
 * counts and checksums. Every line, original or rebuilt, goes through ReadLine(string), which
 * checks length and checksum before ParseInput slices it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FENNORIO.Firmware
{
    public class SRECStreamReader : StreamReader
    {
        public const char OUTPUT_DELIMITER = '|';
        /// <summary>
        /// Ten characters is the shortest line: type, two count digits, a four-digit address and
        /// two checksum digits, as in an S9 record.
        /// </summary>
        private const int MINIMUM_SREC_LINE_SIZE = 10;
        private const char SREC_START_CODE = 'S';
        public SRECStreamReader(string path)
            : base(path)
        {
        }

        public SRECStreamReader(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Lines starting with 'SH' are dropped, and S0 and S8 lines are decoded as they are. Every
        /// other line is read with a six-digit address at positions 4 to 9. Any exception, such as
        /// a bad hex digit or a failed check, makes the whole result null instead of propagating.
        /// </summary>
        public List<string> ReadFile()
        {
            List<string> lineContent = new List<string>();

            try
            {
                string tempHolder;
                List<string> lineHolder = new List<string>();

                // Reads the whole .ptp file and inputs it to a List
                while ((tempHolder = base.ReadLine()) != null)
                {
                    lineHolder.Add(tempHolder);
                }

                // Puts all the lines of the .ptp file in the returning list
                for (int n = 0; n < lineHolder.Count; n++)
                {
                    string String_BC;
                    string String_Address;
                    string String_NextAddress = null;

                    // A line shorter than two characters, a blank one included, makes Substring
                    // throw, so the result becomes null.
                    if (lineHolder[n].Substring(0, 2) == "SH")
                    {

                    }
                    else
                    {
                        if (lineHolder[n].Substring(0, 2) == "S0" || lineHolder[n].Substring(0, 2) == "S8")
                        {
                            lineContent.Add(ReadLine(lineHolder[n]));
                        }
                        else
                        {
                            String_BC = lineHolder[n].Substring(2, 2);
                            String_Address = lineHolder[n].Substring(4, 6);

                            // If at the end of the file, next address = address + byte count - 4
                            string nextType = n + 1 < lineHolder.Count ? lineHolder[n + 1].Substring(0, 2) : null;
                            if (nextType != null && nextType != "S8" && nextType != "S5" && nextType != "S7" && nextType != "S9")
                                String_NextAddress = lineHolder[n + 1].Substring(4, 6);
                            else
                            {
                                // The last record, or one followed by S5, S7, S8 or S9, ends exactly
                                // here, so it is never padded. Count minus 4 is the S2 data length.
                                long tmp = Convert.ToInt64(String_Address, 16) + (Convert.ToInt64(String_BC, 16) - 4);
                                String_NextAddress = tmp.ToString("X2");
                            }
                            if ((String_NextAddress != "") && (String_NextAddress != null))
                            {
                                long LengthInBytes = Convert.ToInt64(String_BC, 16) - 4;
                                long LineAddress = Convert.ToInt64(String_Address, 16);
                                long NextLineAddress = Convert.ToInt64(String_NextAddress, 16);

                                // Adding Extra lines to account for non valid S1 PTP Lines
                                if (LineAddress + LengthInBytes != NextLineAddress)
                                {
                                    long NumExtraBytes = NextLineAddress - (LineAddress + LengthInBytes);

                                    // Copy the data from the original line
                                    string DataCopy = lineHolder[n].Substring(10, lineHolder[n].Length - 12);

                                    // Holder for each rebuilt record, before its checksum
                                    string record = null;

                                    // if the line with the extra bytes holds at most 16 data bytes, pad the existing line
                                    if (NumExtraBytes + LengthInBytes <= 16)
                                    {
                                        // Example: 8 data bytes at 001000 with the next record at
                                        // 001010 need 8 extra bytes. Since 8 + 8 = 16, eight 00
                                        // bytes are appended and the count becomes 0x14.
                                        for (long i = NumExtraBytes; i > 0; i--)
                                        {
                                            DataCopy += 0.ToString("X2");
                                        }
                                        record = lineHolder[n].Substring(0, 2) + (Convert.ToInt32(String_BC, 16) + NumExtraBytes).ToString("X2") + String_Address + DataCopy;
                                        // The record is rebuilt with its checksum and sent through
                                        // ReadLine, so it is validated like any input line.
                                        lineContent.Add(ReadLine(record + calulatePTPChecksum(record)));
                                    }

                                    // otherwise, create as many PTP lines of 16 data bytes as necessary
                                    else
                                    {
                                        // Example: 10 data bytes at 001000 with the next record at
                                        // 001014 need 10 extra bytes. Six zeros bring the count to
                                        // 16, so a record with count 0x14 is emitted at 001000.
                                        // The last four zeros then go into a record with count
                                        // 0x08 at 001010.
                                        int ByteCountFinished = (int)LengthInBytes;
                                        long StartAddress = LineAddress;

                                        for (long i = 0; i < NumExtraBytes; i++)
                                        {
                                            DataCopy += 0.ToString("X2");
                                            ByteCountFinished++;

                                            if (ByteCountFinished >= 16)
                                            {
                                                // The byte count adds 4, for the three address bytes
                                                // and the checksum.
                                                record = lineHolder[n].Substring(0, 2) + (ByteCountFinished + 4).ToString("X2") + StartAddress.ToString("X6") + DataCopy;
                                                lineContent.Add(ReadLine(record + calulatePTPChecksum(record)));
                                                StartAddress += ByteCountFinished;
                                                DataCopy = "";
                                                ByteCountFinished = 0;
                                            }
                                        }

                                        if (ByteCountFinished != 0)
                                        {
                                            record = lineHolder[n].Substring(0, 2) + (ByteCountFinished + 4).ToString("X2") + StartAddress.ToString("X6") + DataCopy;
                                            lineContent.Add(ReadLine(record + calulatePTPChecksum(record)));
                                        }
                                    }
                                }
                                else
                                {
                                    lineContent.Add(ReadLine(lineHolder[n]));
                                }
                            }
                            else
                            {
                                lineContent.Add(ReadLine(lineHolder[n]));
                            }
                        }
                    }
                }

            }
            catch
            {
                lineContent = null;
            }

            return lineContent;
        }
        /// <summary>
        /// Sums each byte pair after the two-character type, takes the ones' complement and keeps
        /// the low byte. Example: 'S205001000AB' sums to 0x05 + 0x10 + 0xAB = 0xC0, giving '3F'.
        /// The record must not yet contain a checksum.
        /// </summary>
        public string calulatePTPChecksum(string record)
        {
            string Checksum = "00";


            long sum = 0;
            for (int i = 2; i < record.Length; i += 2)
            {
                sum += Convert.ToInt64(record.Substring(i, 2), 16);

            }
            // The complement of a non-negative sum is negative, so X2 yields sixteen hex digits;
            // only the last two are returned.
            Checksum = (~(sum)).ToString("X2");

            return Checksum.Substring(Checksum.Length - 2, 2);
        }
        /// <summary>
        /// A null or empty line is returned as is; a failed check throws InvalidDataException.
        /// </summary>
        public string ReadLine(string inputLine)
        {
            if (string.IsNullOrEmpty(inputLine))
                return inputLine;

            if (!ValidateLineLength(inputLine))
                throw new InvalidDataException("Invalid line encountered: " + inputLine);
            if (!ValidateChecksum(inputLine))
                throw new InvalidDataException("Invalid checksum encountered: " + inputLine);

            return ParseInput(inputLine);
        }

        /// <summary>
        /// Hides StreamReader.ReadLine and applies the same checks to the next stream line.
        /// ReadFile calls base.ReadLine to get raw lines instead.
        /// </summary>
        public new string ReadLine()
        {
            string inputLine = base.ReadLine();
            if (string.IsNullOrEmpty(inputLine))
                return inputLine;

            if (!ValidateLineLength(inputLine))
                throw new InvalidDataException("Invalid line encountered: " + inputLine);
            if (!ValidateChecksum(inputLine))
                throw new InvalidDataException("Invalid checksum encountered: " + inputLine);

            return ParseInput(inputLine);
        }

        /// <summary>
        /// S1, S2 and S3 records yield their 4, 6 or 8 address digits, the delimiter, and the data
        /// up to the checksum. S7, S8 and S9 records yield only their address.
        /// </summary>
        private static string ParseInput(string inputLine)
        {
            if (inputLine[0] != SREC_START_CODE)
                throw new InvalidDataException("Invalid line encountered: " + inputLine);

            switch (inputLine[1])
            {
                case '0':
                    return string.Empty;
                case '1':
                    return inputLine.Substring(4, 4) + OUTPUT_DELIMITER + inputLine.Substring(8, inputLine.Length - MINIMUM_SREC_LINE_SIZE);
                case '2':
                    return inputLine.Substring(4, 6) + OUTPUT_DELIMITER + inputLine.Substring(10, inputLine.Length - 12);
                case '3':
                    return inputLine.Substring(4, 8) + OUTPUT_DELIMITER + inputLine.Substring(12, inputLine.Length - 14);
                case '5':
                    return string.Empty;
                case '7':
                    return inputLine.Substring(4, 8);
                case '8':
                    return inputLine.Substring(4, 6);
                case '9':
                    return inputLine.Substring(4, 4);
                default:
                    throw new InvalidDataException("Invalid line encountered: " + inputLine);
            }
        }

        private static bool ValidateChecksum(string inputLine)
        {
            byte expectedChecksum = Convert.ToByte(inputLine.Substring(inputLine.Length - 2, 2), 16);
            // Make this ulong to avoid possible arithmetic overflow exception
            // Can possibly happen if length is long enough with all FF values
            ulong inputLineSum = 0;
            for (int i = 2; i < inputLine.Length - 2; i += 2)
            {
                inputLineSum += Convert.ToByte(inputLine.Substring(i, 2), 16);
            }
            // 255 minus the low byte of the sum is its ones' complement. Example: 'S205001000AB3F'
            // sums to 0xC0, and 0xFF - 0xC0 = 0x3F.
            byte actualChecksum = (byte)((byte.MaxValue) - ((byte)inputLineSum));

            return expectedChecksum == actualChecksum;
        }

        private static bool ValidateLineLength(string inputLine)
        {
            if (inputLine.Length < MINIMUM_SREC_LINE_SIZE || inputLine.Length % 2 != 0)
                return false;

            // The count must equal the byte pairs after it. Example: 'S205001000AB3F' has 14
            // characters, or 7 pairs; minus the type pair and the count pair that leaves 5, which
            // matches 0x05.
            byte expectedLineLength = Convert.ToByte(inputLine.Substring(2, 2), 16);
            int actualLineLength = (inputLine.Length / 2) - 2;

            return expectedLineLength == actualLineLength;
        }
    }
}
