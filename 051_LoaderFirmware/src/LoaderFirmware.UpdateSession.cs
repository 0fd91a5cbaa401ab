namespace _LoaderFirmware
{
    public partial class LoaderFirmware
    {
        private sealed partial class UpdateSession
        {
            /// <summary>
            /// Forgets the file chosen and what was read from it, with a new empty product code
            /// for the next file. The port type stays as the port list set it.
            /// </summary>
            public static void Clean()
            {
                hasFile = false;
                filePathValue = string.Empty;
                tempFilesCreated = false;
                usingFirmwareUpdater = false;
                deleteDecodedFile = false;
                canFilePath = string.Empty;
                canFileOpened = false;
                totalLines = 0;
                hasProductInfo = false;
                productCode = new DeviceId();
                mismatchCount = 0;
            }
        }
    }
}
