using Microsoft.Win32;
using System;
using System.IO;

namespace _RegistryHelper
{
    public static class RegistryHelper
    {        
        //procurar a chave do registry
        //antes acessar o Value via: registry.OpenSubKey("Logon");
        //registry = Ex. Registry.Users, Ou Registry.LocalMachine
        public static string GetInfoOfKey(RegistryKey registry, string KeyReg, string Value)
        {
            string result = string.Empty;
            RegistryKey SubKey;

            SubKey = registry;
            // A missing key gives an empty result. The key is opened read-only and is never
            // disposed.
            SubKey = SubKey.OpenSubKey(KeyReg);
            if (SubKey == null)
                return result;
            string[] name = SubKey.GetValueNames();

            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] == Value)
                {
                    // The cast throws InvalidCastException when the value is not a string, e.g. a
                    // DWORD or binary value. Only the first matching name is read; if none
                    // matches, the result stays empty.
                    result = (string)SubKey.GetValue(name[i]);
                    break;
                }
            }

            return result;
        }
        //salvar o registro em um arquivo
        public static void SaveRegistryToFile(string FileNameFull, string KeyReg)
        {
            int i = 0;
            //ler o registro e colocar no TXT
            RegistryKey SubKey;

            SubKey = Registry.Users;
            // An absent key exports no values.
            SubKey = SubKey.OpenSubKey(KeyReg);
            string[] name = SubKey == null ? new string[0] : SubKey.GetValueNames();

            string DirectoryToSave = Path.GetDirectoryName(FileNameFull);

            if (!Directory.Exists(DirectoryToSave))
                Directory.CreateDirectory(DirectoryToSave);

            using (StreamWriter sw = new StreamWriter(FileNameFull))
            {
                for (i = 0; i < name.Length; i++)
                {
                    // A non-string value is written as Convert.ToString gives it: a DWORD as its
                    // decimal number, a binary or multi-string value as its type's name. A value
                    // that is missing or null is written as an empty text after the tab.
                    string teste = Convert.ToString(SubKey.GetValue(name[i]));

                    // Each line is name, tab, value. A tab or line break inside a name or value
                    // breaks the round trip when the file is read back.
                    sw.WriteLine(name[i] + "\t" + teste);
                }
            }
        }

        //salvar um arquivo no registry
        public static void SaveFileToRegistry(string FileNameFull, string KeyReg)
        {
            RegistryKey SubKey;

            SubKey = Registry.Users;
            // CreateSubKey opens the key for writing and creates it if it is absent. Existing
            // values not in the file are kept.
            SubKey = SubKey.CreateSubKey(KeyReg);
            string[] name = SubKey.GetValueNames();

            using (StreamReader SR = new StreamReader(FileNameFull))
            {
                string line;
                while ((line = SR.ReadLine()) != null)
                {
                    string[] Temp = line.Split(new char[] { '\t' });

                    // A line with no tab makes Temp[1] throw IndexOutOfRangeException, and this
                    // includes a blank line. Text after a second tab is dropped. Every value is
                    // stored as a string, whatever its original kind.
                    SubKey.SetValue(Temp[0], Temp[1]);
                }
            }
        }

        //o indice de ExtensionFile informa o conteúdo do indice KeyRegistry
        public static void SaveFileToRegistry(string[] KeyRegistry, string[] ExtensionFile, string FileName)
        {
            for (int Count = 0; Count < KeyRegistry.Length; Count++)
            {
                // ExtensionFile must be at least as long as KeyRegistry, since entry Count gives
                // the file suffix for key Count. A missing file is skipped silently.
                if (File.Exists(FileName + ExtensionFile[Count]))
                {
                    RegistryKey SubKey;

                    SubKey = Registry.Users;
                    SubKey = SubKey.CreateSubKey(KeyRegistry[Count]);
                    string[] name = SubKey.GetValueNames();

                    using (StreamReader SR = new StreamReader(FileName + ExtensionFile[Count]))
                    {
                        string line;
                        while ((line = SR.ReadLine()) != null)
                        {
                            string[] Temp = line.Split(new char[] { '\t' });

                            SubKey.SetValue(Temp[0], Temp[1]);
                        }
                    }
                }
            }
        }

        public static void SaveRegistryToFile(string[] KeyRegistry, string[] ExtensionFile, string PathFullName, string FileName)
        {
            if (!Directory.Exists(PathFullName))
                Directory.CreateDirectory(PathFullName);

            for (int Count = 0; Count < KeyRegistry.Length; Count++)
            {
                int i = 0;
                //ler o registro e colocar no TXT
                RegistryKey SubKey;

                SubKey = Registry.Users;
                SubKey = SubKey.OpenSubKey(KeyRegistry[Count]);
                string[] name = SubKey == null ? new string[0] : SubKey.GetValueNames();

                // This path must match the one the loader builds from FileName and the suffix.
                // With false the writer overwrites an existing file instead of appending to it.
                using (StreamWriter sw = new StreamWriter(PathFullName + "\\" + FileName + ExtensionFile[Count], false))
                {
                    for (i = 0; i < name.Length; i++)
                    {
                        string teste = Convert.ToString(SubKey.GetValue(name[i]));

                        sw.WriteLine(name[i] + "\t" + teste);
                    }
                }
            }
        }
    }
}
