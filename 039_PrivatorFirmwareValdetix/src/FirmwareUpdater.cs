using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Privator.Firmware.Valdetix {
    public partial class FirmwareUpdater {
        public class Header {
            public UInt16 HeaderByteLength;
            public string ProductVersion;
            public byte ProductType;
            public string Revision;
            public string FirmwareType;
            public string FirmwareVersion;
            public int FirmwareLength;
            public byte EncryptionPaddingLength;
        }

        public enum UpdateStatus {
            Idle,
            InProgress,
            Error,
            Done
        }

        public enum UpdateErrorStatus {
            Success,
            PortDoesNotExist,
            PortNotOpen,
            ProductTypeDontMatch,
            UnknownError,
            CommuncationLost,
            DeviceDoesNotRespond,
        }

        private static Thread updater;
        private static SerialPort serialPort;

        private static UpdateStatus _updateStatus;
        private static UpdateErrorStatus _errorStatus;
        private static int _percentage;
        private static ThreadStart startUpdateReference;

        /// <summary>
        /// All parsed state is static, so a new OpenFile replaces the header and image used by any
        /// later update.
        /// </summary>
        private static class CurrentUpdate {
            public static Header CurrentHeader;
            public static FirmwareImage CurrentImage;
            public static bool IsFileLoaded = false;
        }
        /// <summary>
        /// The two variants always have the same length, set by OpenFile.
        /// </summary>
        private sealed class FirmwareImage {
            public byte[] HeaderBytes;
            public byte[] ImageVariantOne;
            public byte[] ImageVariantTwo;
        }
        private sealed partial class BootloaderResponse {
            private byte _command;
            private int _dataLength;
            private byte[] _data;

            public BootloaderResponse(byte command, int dataLength, byte[] data) {
                Command = command;
                DataLength = dataLength;
                Data = data;
            }
        }
        private static class ProductTypeLookup {
            public static readonly Dictionary<string, byte> ProductTypeMap;

            static ProductTypeLookup() {
                Dictionary<string, byte> prodtypemap = new Dictionary<string, byte>();
                prodtypemap.Add("NBG", 0x00);
                prodtypemap.Add("NID", 0x01);
                prodtypemap.Add("NBR", 0x02);
                prodtypemap.Add("STM", 0x03);
                ProductTypeMap = prodtypemap;
            }
        }

        /// <summary>
        /// The status starts as Idle with Success and 0 percent until the first update.
        /// </summary>
        static FirmwareUpdater() {
            updateStatus = UpdateStatus.Idle;
            errorStatus = UpdateErrorStatus.Success;
            Percentage = 0;
        }

        private static byte[] LoadBytesFromFile(string fileName) {
            if (string.IsNullOrEmpty(fileName)) {
                return null;
            }
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
                using (BinaryReader reader = new BinaryReader(fileStream)) {
                    //converting file into byte array
                    byte[] fileBytes = new byte[fileStream.Length];

                    //reading data from file and store it in byte array 
                    reader.Read(fileBytes, 0, (int)fileStream.Length);
                    return fileBytes;
                }
            }
        }
        public static bool OpenFile(string fileName) {
            // The file counts as valid only once all of it has been read.
            CurrentUpdate.IsFileLoaded = false;
            //if no filename then silently return
            if (string.IsNullOrEmpty(fileName)) {
                return false;
            }
            //if we dont find this firmware file, silently return
            if (!File.Exists(fileName)) {
                return false;
            }

            Header header;
            //read all binary from Firmware file
            byte[] allBinaryData = LoadBytesFromFile(fileName);
            //if we don't find atleast 21 bytes then silently return, there is missing fields
            if (allBinaryData.Length < 21) {
                return false;
            }

            header = new Header();
            //decode bytes into firmware
            header.HeaderByteLength = (UInt16)BitConverter.ToInt16(allBinaryData, 0);
            header.ProductVersion = System.Text.Encoding.ASCII.GetString(allBinaryData, 2, 6).TrimEnd('\0');
            byte productTypeInt;
            if (ProductTypeLookup.ProductTypeMap.TryGetValue(header.ProductVersion, out productTypeInt)) {
                header.ProductType = productTypeInt;
            }
            else {
                // 0xff marks a product version that is not in the lookup table.
                header.ProductType = 0xff;
            }
            header.Revision = System.Text.Encoding.ASCII.GetString(allBinaryData, 8, 7).TrimEnd('\0');
            header.FirmwareType = System.Text.Encoding.ASCII.GetString(allBinaryData, 15, 2).TrimEnd('\0');
            // FirmwareVersion is null terminated and starts at offset 17. If no zero byte follows,
            // IndexOf returns -1, giving -18, which is clamped to an empty string.
            int verstrlen = Array.IndexOf(allBinaryData, (byte)0, 17) - 17;
            if (verstrlen < 0) {
                verstrlen = 0;
            }
            header.FirmwareVersion = System.Text.Encoding.ASCII.GetString(allBinaryData, 17, verstrlen).TrimEnd('\0');
            //advance byte index to latest decoded string becaus the string variable is variablelength before null terminated
            int byteIndex = 17 + verstrlen + 1;
            //check if we have bytes left for this type
            if (byteIndex + 4 > allBinaryData.Length) {
                return false;
            }
            //decode 32bitint
            header.FirmwareLength = BitConverter.ToInt32(allBinaryData, byteIndex);
            //check if we have bytes left for this type
            if (byteIndex + 5 > allBinaryData.Length) {
                return false;
            }
            //decode single byte
            header.EncryptionPaddingLength = allBinaryData[byteIndex + 4];
            //check that header and both firmware images fit inside the file
            if (header.HeaderByteLength > allBinaryData.Length || header.FirmwareLength < 0) {
                return false;
            }
            long imageLength = (long)header.FirmwareLength + header.EncryptionPaddingLength + 4;
            // Each of the two images is FirmwareLength plus the padding plus 4 bytes, and both
            // must follow the fixed fields. For example, FirmwareLength 1000 and padding 12 give
            // imageLength 1016, so the file needs byteIndex + 5 + 2032 bytes. The long arithmetic
            // keeps this sum from overflowing int.
            if ((long)(byteIndex + 5) + 2 * imageLength > allBinaryData.Length) {
                return false;
            }

            //firmware data last thing ---------------
            CurrentUpdate.CurrentHeader = header;

            FirmwareImage firmwareImage = new FirmwareImage();
            //header
            firmwareImage.HeaderBytes = new byte[header.HeaderByteLength];
            // The header bytes are copied from offset 0 of the file, for HeaderByteLength bytes,
            // which was checked against the file length above.
            Array.Copy(allBinaryData, firmwareImage.HeaderBytes, header.HeaderByteLength);
            //start byte index of firmware
            int firmwaredataindex = byteIndex + 5;
            //length of firmware in bytes
            int dataALength = (int)imageLength;
            //firmware data
            firmwareImage.ImageVariantOne = new byte[dataALength];
            Array.Copy(allBinaryData, firmwaredataindex, firmwareImage.ImageVariantOne, 0, dataALength);
            //start byte index of checksum introduced for NID
            int checksumdataindex = firmwaredataindex + dataALength;
            //checksum data
            firmwareImage.ImageVariantTwo = new byte[dataALength];
            Array.Copy(allBinaryData, checksumdataindex, firmwareImage.ImageVariantTwo, 0, dataALength);

            CurrentUpdate.CurrentImage = firmwareImage;
            CurrentUpdate.IsFileLoaded = true;

            return true;
        }

        public static UpdateStatus updateStatus {
            get {
                return _updateStatus;
            }
            private set {
                _updateStatus = value;
            }
        }

        public static UpdateErrorStatus errorStatus {
            get {
                return _errorStatus;
            }
            private set {
                _errorStatus = value;
            }
        }

        public static int Percentage {
            get {
                return _percentage;
            }
            private set {
                _percentage = value;
            }
        }

        public static bool isValidFile {
            get {
                return CurrentUpdate.IsFileLoaded;
            }
        }

        public static Header header {
            get {
                return CurrentUpdate.CurrentHeader;
            }
        }
        /// <summary>
        /// This sends a command with no data.
        /// </summary>
        private static BootloaderResponse SendPackage(byte comid, int timeout, int retries) {
            return SendPackage(comid, 0, null, timeout, retries);
        }
        private static BootloaderResponse SendPackage(byte comid, int datalen, byte[] data, int timeout, int retries) {
            // The retries count includes the first attempt, so 3 means at most three sends.
            while (retries-- > 0) {
                //first send package and wait for the response
                if (SendPackage(comid, datalen, data)) {
                    DateTime sendTime = DateTime.Now;
                    List<byte> received = new List<byte>();
                    // This busy-polls the port until the timeout runs out. Bytes received on one
                    // attempt are dropped before the next retry, and after all retries fail the
                    // method returns null.
                    while ((DateTime.Now - sendTime).TotalMilliseconds < timeout) {
                        if (serialPort.BytesToRead > 0) {
                            int click = serialPort.BytesToRead;
                            byte[] buffer = new byte[click];
                            serialPort.Read(buffer, 0, click);
                            received.AddRange(buffer);
                        }
                        int start = received.IndexOf(0xaa);
                        if (start != -1) {
                            // A reply carries the request command with its low bit set, so 0x70
                            // expects 0x71. Only the first 0xaa in the buffer is tried as a frame
                            // start.
                            if (received.Count > start + 3 && received[start + 1] == (comid | 0x01)) {
                                // The length field is big-endian, high byte first.
                                int len = (received[start + 2] << 8) + received[start + 3];
                                // A whole frame is the 0xaa start byte, the command, two length
                                // bytes, len data bytes and one CRC byte, which is 4 + len + 1.
                                // Until all of it has arrived, polling continues.
                                if (received.Count >= start + 4 + len + 1 && CheckValidPackage(received.GetRange(start, 4 + len + 1).ToArray())) {
                                    //split ApplData
                                    byte[] responseData = null;
                                    if (len > 0) {
                                        responseData = new byte[len];
                                        received.CopyTo(start + 4, responseData, 0, len);
                                    }
                                    return new BootloaderResponse(received[start + 1], len, responseData);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        public static void StartUpdate(SerialPort serialPortToUse) {
            // no double clicking
            if (updateStatus == UpdateStatus.InProgress) {
                return;
            }
            updateStatus = UpdateStatus.InProgress;
            // The error stays UnknownError until the worker sets a specific error or Success.
            errorStatus = UpdateErrorStatus.UnknownError;
            Percentage = 0;
            // The port is kept in a static field shared with getFwVersion. A call to that method
            // during an update replaces it.
            serialPort = serialPortToUse;
            if (startUpdateReference == null) {
                startUpdateReference = new ThreadStart(RunUpdateThread);
            }
            updater = new Thread(startUpdateReference);
            updater.Start();
        }

        public static string getFwVersion(SerialPort serialPortToUse) {
            if (serialPortToUse == null || !serialPortToUse.IsOpen) {
                return null;
            }

            serialPort = serialPortToUse;
            serialPort.ReadTimeout = 100;
            //stop transmitting other data
            serialPort.Write(new byte[] { 0xe5 }, 0, 1);
            System.Threading.Thread.Sleep(1000);
            //read out any already existing data (Mono's ReadExisting times out when there is none)
            serialPort.DiscardInBuffer();
            //send the getboardinfo
            BootloaderResponse returnPackage = SendPackage(0x72, 100, 3);
            //we could not setup, return error
            if (returnPackage == null || returnPackage.getApplData() == null || returnPackage.getApplData().Length < 3) {
                return null;
            }
            string version = "Version " + returnPackage.getApplData()[0].ToString() + "." + returnPackage.getApplData()[1].ToString() + "." + returnPackage.getApplData()[2].ToString();
            return version;
        }
        static internal void PerformUpdate() {
            ///////////////////////////////////////
            //GO INTO DFU MODE AND DO SANITY CHECKS
            ///////////////////////////////////////
            if (serialPort == null) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.PortDoesNotExist;
                return;
            }
            if (!serialPort.IsOpen) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.PortNotOpen;
                return;
            }
            serialPort.ReadTimeout = 100;
            //stop transmitting other data
            serialPort.Write(new byte[] { 0xe5 }, 0, 1);
            System.Threading.Thread.Sleep(1000);
            //read out any already existing data (Mono's ReadExisting times out when there is none)
            serialPort.DiscardInBuffer();
            //enter DFU mode
            BootloaderResponse returnPackage = SendPackage(0x70, 100, 3);
            //we could not setup dfu mode return error
            if (returnPackage == null || returnPackage.getApplData() == null) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                return;
            }
            //get application status(0 = valid, 1 = invalid, 2 = bootloaderProtection)
            byte applicationStatus = returnPackage.getApplData()[0];
            //query for producttype
            returnPackage = SendPackage(0x78, 100, 3);
            //we could not setup, return error
            if (returnPackage == null || returnPackage.getApplData() == null) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                return;
            }
            //check with device and current firmware product id
            byte productType = returnPackage.getApplData()[0];
            // An unknown ProductVersion in the file maps to 0xff, which then has to equal the
            // device's reported type for the update to go on.
            if (productType != CurrentUpdate.CurrentHeader.ProductType) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.ProductTypeDontMatch;
                return;
            }
            //request bootloader mode
            returnPackage = SendPackage(0x10, 100, 3);
            //check that we were able to retrieve info, else return error
            if (returnPackage == null || returnPackage.getApplData() == null || !(returnPackage.getApplData()[0] == 0x1A)) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                return;
            }
            //need wait otherwise this time erase cant be tailed
            System.Threading.Thread.Sleep(1500);
            //HERE WE ARE DECIDED TO STAY IN BOOTLOADER MODE, LETS START PROGRAMMING

            //send programmer setup package, STMFW needs SID, the other too but this is must for STM FW ;)
            byte[] applData = new byte[] { 0xC0, 0x40 };
            returnPackage = SendPackage(0x30, applData.Length, applData, 300, 3);
            //we could not setup firmware programmer return error
            if (returnPackage == null || returnPackage.getApplData() == null || !(returnPackage.getApplData()[0] == 0x1A)) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                return;
            }
            //combine firmware 
            byte[] allFirmwareData = new byte[CurrentUpdate.CurrentImage.HeaderBytes.Length + CurrentUpdate.CurrentImage.ImageVariantOne.Length];
            //copy data to output
            Array.Copy(CurrentUpdate.CurrentImage.HeaderBytes, allFirmwareData, CurrentUpdate.CurrentImage.HeaderBytes.Length);
            byte[] bytesToCopy;
            // The application status from DFU entry picks the image. Status 0 (valid) sends the
            // second variant, status 1 (invalid) sends the first, and any other value aborts
            // before programming.
            if (applicationStatus == 0) {
                bytesToCopy = CurrentUpdate.CurrentImage.ImageVariantTwo;
            } else if (applicationStatus == 1) {
                bytesToCopy = CurrentUpdate.CurrentImage.ImageVariantOne;
            } else {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                return;
            }
            Array.Copy(bytesToCopy, 0, allFirmwareData, CurrentUpdate.CurrentImage.HeaderBytes.Length, bytesToCopy.Length);
            //program blocks of data
            int address = 0x08180000;
            int byteIndex = 0;
            int sendPackageLength = 32;
            int progress = 0;
            while (byteIndex < allFirmwareData.Length) {
                // This is package size we can send
                int byteCountToSend = Math.Min(sendPackageLength, allFirmwareData.Length - byteIndex);
                //construct package
                byte[] temp = new byte[byteCountToSend];
                Array.Copy(allFirmwareData, byteIndex, temp, 0, byteCountToSend);
                //prepare address bytes
                byte[] addressBytes = BitConverter.GetBytes((uint)(address + byteIndex));
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(addressBytes);
                }
                //create the address + data package
                byte[] preparedApplData = new byte[addressBytes.Length + byteCountToSend];
                Array.Copy(addressBytes, 0, preparedApplData, 0, addressBytes.Length);
                Array.Copy(temp, 0, preparedApplData, addressBytes.Length, byteCountToSend);
                //do send and wait up to 5 tries at 100ms each
                returnPackage = SendPackage(0x50, preparedApplData.Length, preparedApplData, 100, 5);
                //if this fails we are fubar
                if (returnPackage == null || returnPackage.getApplData() == null || !(returnPackage.getApplData()[0] == 0x1A)) {
                    updateStatus = UpdateStatus.Error;
                    errorStatus = UpdateErrorStatus.CommuncationLost;
                    return;
                }
                //update progress indicator
                progress += byteCountToSend;
                // Writing blocks covers 0 to 75 percent. Validation covers the remaining 25.
                Percentage = (int)((((double)progress) / ((double)allFirmwareData.Length)) * 75.0);
                //increment byte index
                byteIndex += sendPackageLength;
            }
            //signal bootloader that programming is done and it should validate the firmware
            returnPackage = SendPackage(0x90, 100, 3);
            //if this fails we are fubar
            if (returnPackage == null || returnPackage.getApplData() == null || !(returnPackage.getApplData()[0] == 0x1A)) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.UnknownError;
                return;
            }
            //keep tailing until its validated (3=validated,2=read before validate)
            int state = 0;
            // Polling continues until state is 2 or 3. It stops early only when a reply is
            // missing, so a device that keeps answering another state keeps this loop running.
            while (state != 2 && state != 3) {
                returnPackage = SendPackage(0x76, 100, 3);
                if (returnPackage == null || returnPackage.getApplData() == null) {
                    updateStatus = UpdateStatus.Error;
                    errorStatus = UpdateErrorStatus.CommuncationLost;
                    return;
                }
                state = returnPackage.getApplData()[0];
                // Each status reply must carry at least two data bytes.
                int done = returnPackage.getApplData()[1];
                // The device reports a done value from 0 to 100, scaled into 75 to 100. For
                // example, done 50 gives 75 + 12 = 87, because of integer division.
                Percentage = (75 + ((done * 25) / 100));
                System.Threading.Thread.Sleep(100);
            }
            if (state == 3) { //(3=validated,2=read before validate)
                updateStatus = UpdateStatus.Done;
                errorStatus = UpdateErrorStatus.Success;
            } else {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.UnknownError;
            }
        }
        /// <summary>
        /// Builds a framed package with crc and writes it to the serial port
        /// </summary>
        /// <returns>true if we did write false if we didnt not write because of missing port or closed port</returns>
        private static bool SendPackage(byte comid, int datalen, byte[] data) {
            // The CRC covers the command, both length bytes and the data, but not the 0xaa start
            // byte. The frame is one byte longer than this on each side.
            int totallen = 3 + datalen; //command+datalen
            byte[] tochecksum = new byte[totallen];
            tochecksum[0] = comid;
            tochecksum[1] = (byte)(datalen >> 8);
            tochecksum[2] = (byte)(datalen);
            if (datalen > 0 && data != null) {
                Array.Copy(data, 0, tochecksum, 3, datalen);
            }
            byte checksum = crc(tochecksum);
            int totalpackagelen = totallen + 2; //without checksum + escape + crc
            byte[] tosend = new byte[totalpackagelen];
            tosend[0] = 0xaa;
            Array.Copy(tochecksum, 0, tosend, 1, tochecksum.Length);
            tosend[totalpackagelen - 1] = checksum;
            // The frame is built before the port is checked, and nothing is written when the port
            // is missing or closed.
            if (serialPort == null || !serialPort.IsOpen) {
                return false;
            }
            serialPort.Write(tosend, 0, totalpackagelen);
            return true;

        }
        /// <summary>
        /// Check received data crc with sent crc
        /// </summary>
        /// <param name="allReceivedBytes">received bytes from device</param>
        /// <returns>true if valid, false if not valid</returns>
        private static bool CheckValidPackage(byte[] allReceivedBytes) {
            // The non-short-circuit | still evaluates Length when the array is null.
            if (allReceivedBytes == null | allReceivedBytes.Length < 3) {
                return false;
            }
            //decode third and second bytes
            int packageLength = allReceivedBytes.Length - 2;
            byte[] tochecksum = new byte[packageLength];
            Array.Copy(allReceivedBytes, 1, tochecksum, 0, packageLength);
            return crc(tochecksum) == allReceivedBytes[allReceivedBytes.Length - 1];
        }

        /// <summary>
        /// This is an 8-bit CRC, MSB first, with polynomial 0xcb, start value 0xff and no final
        /// XOR. Both sides must agree on these values or every frame is rejected.
        /// </summary>
        private static byte crc(byte[] data) {
            byte result = 0xff;
            foreach (byte b in data) {
                result ^= b;
                for (int n = 0; n < 8; n++) {
                    if ((result & 0x80) != 0) {
                        result = (byte)((result << 1) ^ 0xcb);
                    } else {
                        result = (byte)(result << 1);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The thread entry point. Status and Percentage are the only results it produces: a port
        /// that fails while it is written or read (the device unplugged) ends the update as lost.
        /// </summary>
        private static void RunUpdateThread() {
            try {
                PerformUpdate();
            } catch (Exception) {
                updateStatus = UpdateStatus.Error;
                errorStatus = UpdateErrorStatus.CommuncationLost;
            }
        }
    }
}
