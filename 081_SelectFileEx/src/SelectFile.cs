using System.Drawing;

namespace _SelectFileEx
{
    public enum SelectFileStates
    {
        Cancel,
        OKAccept
    }

    /// <summary>
    /// The file list of _SelectFile, with the extension shown on each key and the result told as
    /// OKAccept.
    /// </summary>
    public class SelectFile : _SelectFile.SelectFile
    {
        public SelectFile(string PathDir, string Filter, Image ImageFile, int Idioma, int ButtonWidth, string Caption)
            : base(PathDir, Filter, ImageFile, Idioma, ButtonWidth, Caption, true)
        {
        }

        public new SelectFileStates ResuSelectFileStates
        {
            get
            {
                return (base.ResuSelectFileStates == _SelectFile.SelectFileStates.FileSelected) ? SelectFileStates.OKAccept : SelectFileStates.Cancel;
            }
        }
    }
}
