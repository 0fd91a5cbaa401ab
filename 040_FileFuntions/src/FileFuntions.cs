/*
 * Reads, writes and patches files as raw bytes, binary doubles, tab-separated text and plain text,
 * through static methods that each take a full path. Each reader checks File.Exists first and
 * reports a missing file with false, null, an empty string or array, or a cleared list, rather
 * than opening it. Each writer first calls CreateDirectoryOf so the target folder exists, then
 * overwrites or appends. SaveInfoToFile with a double array and GetInfoFromFile form a pair:
 * values are written as 8-byte doubles and read back in the same order, so the reader needs the
 * count used when writing.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace _FileFuntions
{
    public static class FileFuntions
    {
        public static string GetPathCurrent()
        {
            // Location is a plain local path to the assembly file, so the result is a usable
            // directory path.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static bool ExistsFile(string FullName)
        {
            return File.Exists(FullName);
        }

        /// <summary>
        /// Overwrites Buff.Length bytes of an existing file in place, starting at IndexOffset; the
        /// file keeps its length and the bytes outside that range.
        /// </summary>
        public static bool EditBytesInFile(byte[] Buff, int IndexOffset, string FullName)
        {
            bool result = true;
            if (File.Exists(FullName))
            {
                // OpenOrCreate does not truncate, so bytes outside the patched range survive; the
                // Exists check above means no new file is created here.
                using (BinaryWriter writer = new BinaryWriter(new FileStream(FullName, FileMode.OpenOrCreate, FileAccess.Write)))
                {
                    // For a 100-byte file, offset 90 with 10 bytes gives end 100, which is
                    // accepted and writes positions 90 to 99; 11 bytes gives 101 and nothing is
                    // written.
                    int end = IndexOffset + Buff.Length;
                    // A patch that would run past the current end is skipped without writing, and
                    // the method then returns false, as it does for a missing file.
                    if (end <= writer.BaseStream.Length)
                    {
                        writer.BaseStream.Seek(IndexOffset, SeekOrigin.Begin);
                        writer.Write(Buff);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the whole file as one array, or null when the file is missing.
        /// </summary>
        public static byte[] GetBytesFromFile(string FullName)
        {
            if (File.Exists(FullName))
            {
                byte[] data;
                using (BinaryReader reader = new BinaryReader(new FileStream(FullName, FileMode.Open)))
                {
                    data = new byte[reader.BaseStream.Length];
                    // ReadBytes returns a new array that replaces the one allocated above, sized
                    // by the stream length.
                    data = reader.ReadBytes(data.Length);
                    reader.Close();
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// Reads Count bytes from IndexOffset and writes them as text to a new file next to the
        /// source, named from the source name without extension, PostName and strings from
        /// LocalizedStrings.au.
        /// </summary>
        public static bool ConvertBytesToHexa(int Count, int IndexOffset, string FullName, string PostName)
        {
            bool result = true;
            if (File.Exists(FullName))
            {
                byte[] data = new byte[Count];
                using (BinaryReader reader = new BinaryReader(new FileStream(FullName, FileMode.Open)))
                {
                    reader.BaseStream.Position = IndexOffset;
                    // When the range runs past the end, no byte is read, data keeps its zero
                    // values, false is returned, and the output file below is still written.
                    if (reader.BaseStream.Position + Count <= reader.BaseStream.Length)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            data[i] = reader.ReadByte();
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    reader.Close();
                }

                // The output name is the source base name, an au string, PostName and another au
                // string, in that order.
                string fileName = Path.GetFileNameWithoutExtension(FullName) + LocalizedStrings.au(1373933568) + PostName + LocalizedStrings.au(1373933576);
                string outputPath = Path.GetDirectoryName(FullName);
                outputPath = outputPath + LocalizedStrings.au(1373933587) + fileName;
                // The false argument makes the writer replace any earlier output file of the same
                // name.
                using (StreamWriter writer = new StreamWriter(outputPath, false))
                {
                    string line = string.Empty;
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Bytes go seven to a line: at i = 7 the first seven are written and a new
                        // line starts. For 10 bytes that gives one line of seven here and one of
                        // three after the loop.
                        if (i % 7 == 0)
                        {
                            if (i != 0)
                            {
                                writer.WriteLine(line);
                            }
                            line = string.Empty;
                        }
                        // Each byte adds an au separator string and the byte formatted with an au
                        // format string.
                        line = line + LocalizedStrings.au(1373933595) + string.Format(LocalizedStrings.au(1373933603), data[i]);
                    }
                    // Flushes the last, possibly shorter, group; with Count 0 the line stays empty
                    // and nothing is written.
                    if (line.Length > 0)
                    {
                        writer.WriteLine(line);
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// An empty result can mean an empty, missing or unreadable file; the last two also print a
        /// message to the console.
        /// </summary>
        public static string ReadFromFile(string rutaArchivo)
        {
            try
            {
                if (File.Exists(rutaArchivo))
                {
                    using (StreamReader reader = new StreamReader(rutaArchivo, Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
                Console.WriteLine(LocalizedStrings.au(1373933616));
                return string.Empty;
            }
            catch (Exception ex)
            {
                Console.WriteLine(LocalizedStrings.au(1373933652) + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Buff is replaced by the array ReadBytes returns, which is shorter than Count when the
        /// file holds fewer bytes.
        /// </summary>
        public static bool GetBytesFromFile(ref byte[] Buff, int Count, string FullName)
        {
            if (File.Exists(FullName))
            {
                using (BinaryReader reader = new BinaryReader(new FileStream(FullName, FileMode.Open)))
                {
                    Buff = reader.ReadBytes(Count);
                    reader.Close();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the caller's Buff in place with Count 8-byte doubles from the start of the file;
        /// Buff must hold at least Count elements, and a file shorter than Count * 8 bytes makes
        /// ReadDouble throw EndOfStreamException.
        /// </summary>
        public static bool GetInfoFromFile(ref double[] Buff, int Count, string FullName)
        {
            if (File.Exists(FullName))
            {
                using (BinaryReader reader = new BinaryReader(new FileStream(FullName, FileMode.Open)))
                {
                    for (int i = 0; i < Count; i++)
                    {
                        Buff[i] = reader.ReadDouble();
                    }
                    reader.Close();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the caller's existing Buff, which must hold at least Count bytes, from
        /// IndexOffset; unlike the two-path overload above it does not allocate a new array.
        /// </summary>
        public static bool GetBytesFromFile(ref byte[] Buff, int Count, int IndexOffset, string FullName)
        {
            bool result = true;
            if (File.Exists(FullName))
            {
                using (BinaryReader reader = new BinaryReader(new FileStream(FullName, FileMode.Open)))
                {
                    reader.BaseStream.Position = IndexOffset;
                    // A range past the end leaves Buff unchanged and returns false.
                    if (reader.BaseStream.Position + Count <= reader.BaseStream.Length)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            Buff[i] = reader.ReadByte();
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    reader.Close();
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Buff is cleared first, so a missing file leaves it empty.
        /// </summary>
        public static void GetListStringFromFile(ref List<string> Buff, int Idioma, string FullName)
        {
            Buff.Clear();
            if (File.Exists(FullName))
            {
                string line;
                using (StreamReader reader = new StreamReader(FullName))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] fields = line.Split(new char[] { '\t' });
                        // Takes the field after index Idioma, so Idioma 0 picks the second
                        // tab-separated field; each line needs at least Idioma + 2 fields or
                        // indexing throws IndexOutOfRangeException.
                        Buff.Add(fields[Idioma + 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Column -1 returns whole lines; any other column skips lines with too few fields, so the
        /// result can have fewer entries than the file has lines.
        /// </summary>
        public static string[] GetListStringFromFile(string FullName, int Column)
        {
            List<string> result = new List<string>();
            result.Clear();
            if (File.Exists(FullName))
            {
                string line;
                using (StreamReader reader = new StreamReader(FullName))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] fields = line.Split(new char[] { '\t' });
                        if (Column == -1)
                        {
                            result.Add(line);
                        }
                        else if (Column < fields.Length)
                        {
                            result.Add(fields[Column]);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Creates the folder a file is saved in when it is missing. A bare file name gives an
        /// empty folder name, and nothing is created then.
        /// </summary>
        static void CreateDirectoryOf(string FullName)
        {
            string directory = Path.GetDirectoryName(FullName);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Writes each byte as its decimal value on its own line, replacing any existing file.
        /// </summary>
        public static void SaveBytesToFileTxt(byte[] Buff, string FullName)
        {
            CreateDirectoryOf(FullName);
            using (StreamWriter writer = new StreamWriter(FullName, false))
            {
                for (int i = 0; i < Buff.Length; i++)
                {
                    writer.WriteLine(Buff[i].ToString());
                }
            }
        }

        public static void SaveArrayOfStringToFile(string[] Buff, string FullName)
        {
            CreateDirectoryOf(FullName);
            using (StreamWriter writer = new StreamWriter(FullName, false))
            {
                string text = string.Empty;
                for (int i = 0; i < Buff.Length; i++)
                {
                    // Each string is followed by an au string, and all of them are joined into one
                    // text written with a single WriteLine.
                    text = string.Concat(text, Buff[i], LocalizedStrings.au(1373933685));
                }
                writer.WriteLine(text);
            }
        }

        public static void SaveBytesToFile(byte[] Buff, string FullName)
        {
            CreateDirectoryOf(FullName);
            // FileMode.Create truncates an existing file, so the file ends up holding exactly
            // Buff.
            using (BinaryWriter writer = new BinaryWriter(new FileStream(FullName, FileMode.Create, FileAccess.Write)))
            {
                writer.Write(Buff, 0, Buff.Length);
                writer.Close();
            }
        }

        /// <summary>
        /// Writes each value as 8 binary bytes; GetInfoFromFile reads them back given the same
        /// count.
        /// </summary>
        public static void SaveInfoToFile(double[] Buff, string FullName)
        {
            CreateDirectoryOf(FullName);
            using (BinaryWriter writer = new BinaryWriter(new FileStream(FullName, FileMode.Create, FileAccess.Write)))
            {
                for (int i = 0; i < Buff.Length; i++)
                {
                    writer.Write(Buff[i]);
                }
                writer.Close();
            }
        }

        public static void SaveBytesToFileSpecial(byte[] Buff, string FullName, FileMode FileMode1)
        {
            CreateDirectoryOf(FullName);
            // Only Create, which truncates, and Append write anything; for any other FileMode only
            // the folder is created.
            switch (FileMode1)
            {
                case FileMode.Create:
                    using (BinaryWriter writer = new BinaryWriter(new FileStream(FullName, FileMode.Create, FileAccess.Write)))
                    {
                        writer.Write(Buff, 0, Buff.Length);
                        writer.Close();
                    }
                    break;
                case FileMode.Append:
                    using (BinaryWriter writer = new BinaryWriter(new FileStream(FullName, FileMode.Append, FileAccess.Write)))
                    {
                        writer.Write(Buff);
                        writer.Close();
                    }
                    break;
            }
        }

        public static void SaveInfoToFile(string Txt, string FullName)
        {
            // CreateDirectoryOf runs outside the try, so folder errors propagate, while errors
            // while writing the text are only printed to the console.
            CreateDirectoryOf(FullName);
            try
            {
                using (StreamWriter writer = new StreamWriter(FullName, false, Encoding.UTF8))
                {
                    writer.Write(Txt);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(LocalizedStrings.au(1373933693) + ex.Message);
            }
        }
    }
}
