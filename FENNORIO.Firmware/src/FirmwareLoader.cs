/*
 * Lets the user pick a .ptp S-record file and turns it into a FirmwareObject. The dialog path can
 * overlay a second file. It reads both files through SRECStreamReader and replaces firmware lines
 * whose address matches a line of the second file. Each resulting 'address|hexdata' line becomes a
 * MemoryBlock, and a lone address becomes the program address. OpenFirmwareFromFile takes a path
 * directly and skips the merge. Errors are shown in a common dialog and give null rather than an
 * exception.
 */
using FENNORIO.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace FENNORIO.Firmware
{
    // Loads firmware files (.ptp)
    public class FirmwareLoader
    {
        public static FirmwareObject LoadFirmwareFromFile()
        {
            FirmwareObject loadedFile = null;

            OpenFileDialog ofd = new OpenFileDialog();

            ofd.DefaultExt = "ptp";
            ofd.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Firmware);
            ofd.Filter = "Firmware Files (*.ptp)|*.ptp|All Files (*.*)|*.*";
            ofd.Title = "Open firmware file";
            
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string FileName = ofd.FileName;
                // This resolves to the private string overload, which offers the merge prompt. The
                // folder is stored as the new default even when loading fails, because
                // SetDefaultPath runs whatever the call returns.
                loadedFile = LoadFirmwareFromFile(FileName);
                RegistryAccess.SetDefaultPath(FileLocations.Firmware, Path.GetDirectoryName(FileName));
            }

            return loadedFile;
        }

        /// <summary>
        /// Loads a known path without the merge prompt. Only a .ptp extension, in any case, is
        /// accepted; anything else reaches the catch as an IOException and yields null.
        /// </summary>
        public static FirmwareObject OpenFirmwareFromFile(string path)
        {
            try
            {
                // The finally block restores the cursor on every exit, including the return from
                // inside the switch.
                Cursor.Current = Cursors.WaitCursor;
                switch (Path.GetExtension(path).ToLower())
                {
                    case ".ptp":
                        return ParseSRECFile(path, null);
                    default:
                        throw new IOException("Unrecognized file extension.");
                }
            }

            catch (Exception ex)
            {
                Functions.ShowCommonExceptionDialog(ex, "Loading Firmware");
                return null;
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private static FirmwareObject LoadFirmwareFromFile(string path)
        {
            string calibrationPath = null;

            // The second file is asked for only after Yes; cancelling that dialog leaves
            // calibrationPath null, so the firmware loads unmerged.
            DialogResult mergeAnswer = MessageBox.Show("Would you like to merge this file with another?\nFor Example: Changing the calibration in the App + Default cal ptp", "Merging Files", MessageBoxButtons.YesNo);
            if (mergeAnswer == DialogResult.Yes)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = "ptp";
                ofd.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Firmware);
                ofd.Filter = "Firmware Files (*.ptp)|*.ptp|All Files (*.*)|*.*";
                ofd.Title = "Open firmware file";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    calibrationPath = ofd.FileName;
                }
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                switch (Path.GetExtension(path).ToLower())
                {
                    case ".ptp":
                        return ParseSRECFile(path, calibrationPath);
                    default:
                        throw new IOException("Unrecognized file extension.");
                }
            }

            catch (Exception ex)
            {
                Functions.ShowCommonExceptionDialog(ex, "Loading Firmware");
                return null;
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Both files are read in full before merging. A null list from ReadFile, which marks any
        /// read failure, makes the foreach throw, and the caller's catch reports it.
        /// </summary>
        private static FirmwareObject ParseSRECFile(string path, string calibrationPath)
        {
            FirmwareObject loadedFile = new FirmwareObject(path);
            List<string> file = new List<string>();
            List<string> calfile = new List<string>();
            List<string> mergedFile = new List<string>();
            
            using (SRECStreamReader reader = new SRECStreamReader(path))
            {
                file = reader.ReadFile();
            }
            
            if (calibrationPath != null && calibrationPath != "")
            {


                using (SRECStreamReader reader = new SRECStreamReader(calibrationPath))
                {
                    calfile = reader.ReadFile();
                }


                mergedFile = MergeCalPTPwithFirmwarePTP(calfile, file);

            }
            else
            {
                mergedFile = file;
            }

            foreach (string line in mergedFile)
            {
                // Header and count records decode to empty strings and carry nothing to store.
                if (String.IsNullOrEmpty(line))
                    continue;
                string[] columns = line.Split(SRECStreamReader.OUTPUT_DELIMITER);

                switch (columns.Length)
                {
                    case 2:
                        // Example: '001000|0AFF' gives address 0x1000 and the bytes 0x0A and 0xFF,
                        // two hex characters per byte.
                        uint address = Convert.ToUInt32(columns[0], 16);
                        List<byte> data = new List<byte>();
                        for (int n = 0; n < columns[1].Length; n += 2)
                        {
                            data.Add(Convert.ToByte(columns[1].Substring(n, 2), 16));
                        }
                        loadedFile.MemoryBlocks.Add(new MemoryBlock(address, data.ToArray()));
                        break;
                    case 1:
                        // If several termination records appear, the last one read sets the
                        // program address.
                        loadedFile.ProgramAddress = Convert.ToUInt32(columns[0], 16);
                        break;
                    default:
                        throw new InvalidDataException("Unexpected SREC decoding encountered.");
                }
            }
            return loadedFile;
        }

        /// <summary>
        /// Walks the firmware lines in order. While calibration lines remain, a firmware line whose
        /// address column equals the current calibration line's is replaced by it, and matching
        /// moves to the next calibration line. Matching only moves forward, so a calibration
        /// address that is never met holds back every later one. Once calIndex reaches
        /// calFile.Count - 1, the remaining firmware lines are copied unchanged.
        /// </summary>
        private static List<string> MergeCalPTPwithFirmwarePTP(List<string> calFile, List<string> firmwareFile)
        {
            List<string> mergedPTP = new List<string>();

            int calIndex = 0;
            bool FileDone = false;
            string[] cal = calFile[calIndex].Split(SRECStreamReader.OUTPUT_DELIMITER);
            string[] fir;
            for (int i = 0; i < firmwareFile.Count; i++)
            {
                if (FileDone == false)
                {
                    fir = firmwareFile[i].Split(SRECStreamReader.OUTPUT_DELIMITER);
                    if (fir[0] == cal[0])
                    {
                        mergedPTP.Add(calFile[calIndex]);
                        calIndex++;
                        if (calIndex < calFile.Count - 1)
                            cal = calFile[calIndex].Split(SRECStreamReader.OUTPUT_DELIMITER);
                        else
                        {
                            FileDone = true;
                        }

                    }
                    else
                    {
                        mergedPTP.Add(firmwareFile[i]);
                    }
                }
                else
                {
                    mergedPTP.Add(firmwareFile[i]);
                }
            }

            return mergedPTP;

        }
    }
}
