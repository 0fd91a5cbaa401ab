using System;
using System.IO;
using System.Media;

namespace _Sound
{
    /// <summary>
    /// A wave file played without waiting. Like the system call it stands for, a file that is
    /// missing or cannot be played gives no sound and no error.
    /// </summary>
    public class Sound
    {
        private string _Path;

        public Sound(string path)
        {
            _Path = path;
        }

        public void Play()
        {
            if (!File.Exists(_Path))
            {
                return;
            }
            try
            {
                new SoundPlayer(_Path).Play();
            }
            catch (Exception)
            {
            }
        }
    }
}
