using System.IO;

namespace _MapCsv
{
    /// <summary>
    /// The job's work log, one CSV line per stretch worked, kept in the jobs folder as
    /// "job.csv". Lines go to the job last created or opened.
    /// </summary>
    public static class MapCsv
    {
        private static string _PathWorks = string.Empty;
        private static string PathFile;

        public static string PathWorks
        {
            get { return _PathWorks; }
            set
            {
                _PathWorks = value;
                if (!Directory.Exists(_PathWorks))
                {
                    Directory.CreateDirectory(_PathWorks);
                }
            }
        }

        /// <summary>
        /// Starts an empty log for a new job.
        /// </summary>
        public static void CreateNewWork(string job)
        {
            PathFile = PathWorks + "\\" + job + ".csv";
            File.WriteAllText(PathFile, string.Empty);
        }

        /// <summary>
        /// Goes on with an existing job's log; it is created if the job has none.
        /// </summary>
        public static void OpenFile(string job)
        {
            PathFile = PathWorks + "\\" + job + ".csv";
            if (!File.Exists(PathFile))
            {
                File.WriteAllText(PathFile, string.Empty);
            }
        }

        public static void AddLine(string line)
        {
            if (PathFile == null)
            {
                return;
            }
            File.AppendAllText(PathFile, line + "\r\n");
        }
    }
}
