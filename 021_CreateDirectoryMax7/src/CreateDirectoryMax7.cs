/*
 * Asks the user for a folder name in a text dialog and creates that folder inside an existing
 * directory. Messages and prompts follow the language index. The entered name stays in the shared
 * static field, even if the user later declines.
 */
using System.IO;
using System.Windows.Forms;

namespace _CreateDirectoryMax7
{
    public class CreateDirectoryMax7
    {
        public CreateDirectoryMax7()
        {
        }

        private static _MensajesPro.Mensaje mensaje = new _MensajesPro.Mensaje();

        public static string ResuDirectoryName = string.Empty;

        public static bool CreateDirectory(string pathDir, int idioma)
        {


            // verificar el path a donde se pondrá el nuevo directorio
            if (!Directory.Exists(pathDir))
            {
                mensaje.MostrarOK(idioma, 25, 707);
                return false;
            }

            bool Resu;
            // The dialog's confirmation flag and text box are read only after ShowDialog returns.
            _CargarText.CargarText preResu = new _CargarText.CargarText(_GetStringIdioma.GetStringIdioma.GetString(idioma, 709), string.Empty);
            preResu.ShowDialog();
            Resu = preResu.Resu;

            if (!Resu)
            {
                preResu.Close();
                return false;
            }

            ResuDirectoryName = preResu.ResuText.Text;
            preResu.Close();

            // An existing folder needs yes/no confirmation, and declining returns false.
            if (Directory.Exists(pathDir + "\\" + ResuDirectoryName) && !mensaje.MostrarSiNo(idioma, 25, 708))
            {
                return false;
            }

            // If the folder already exists, this call leaves it unchanged and still succeeds.
            Directory.CreateDirectory(pathDir + "\\" + ResuDirectoryName);
            return true;
        }
    }
}
