namespace _UbloxConfGnss
{
    /// <summary>
    /// The GNSS receiver's settings and update dialog, as the settings screens open it: the same
    /// plain dialog as UbloxConf (modal, closed with its key). What it set in the receiver is not
    /// in the repository, so it holds no setting and sends nothing.
    /// </summary>
    public class UbloxConfGnss : _UbloxConf.UbloxConf
    {
    }
}
