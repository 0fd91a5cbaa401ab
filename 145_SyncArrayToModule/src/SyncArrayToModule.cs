namespace _SyncArrayToModule
{
    /// <summary>
    /// Sends the job's counted values (a block of bytes) to the section module over its serial
    /// port while showing the given title and text, then closes by itself. The block goes as the
    /// settings image does (SyncDeviceToModuleEE), in frames of 16 bytes, under its own sentence:
    /// "$PSCG,41,LLLL,OOOO,HH..HH,*CS" with the block length, the offset of the first byte and
    /// the bytes, all in hex. ResuOk tells whether every frame went out.
    /// </summary>
    public class SyncArrayToModule : _SyncDeviceToModuloEE.SyncDeviceToModuleEE
    {
        public SyncArrayToModule(string PortName, int Speed, int Idioma, string Title, string Text, byte[] Info)
            : base(PortName, Speed, Title + "\r\n" + Text, "41", Info)
        {
        }
    }
}
