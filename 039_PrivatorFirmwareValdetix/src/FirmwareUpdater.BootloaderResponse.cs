namespace Privator.Firmware.Valdetix {
    public partial class FirmwareUpdater {
        /// <summary>
        /// One reply of the bootloader: the command byte, the data length and the data bytes.
        /// </summary>
        private sealed partial class BootloaderResponse {
            public byte Command {
                get {
                    return _command;
                }
                private set {
                    _command = value;
                }
            }

            public int DataLength {
                get {
                    return _dataLength;
                }
                private set {
                    _dataLength = value;
                }
            }

            public byte[] Data {
                get {
                    return _data;
                }
                private set {
                    _data = value;
                }
            }

            /// <summary>
            /// The data bytes of the reply; null when it carried none.
            /// </summary>
            public byte[] getApplData() {
                return Data;
            }
        }
    }
}
