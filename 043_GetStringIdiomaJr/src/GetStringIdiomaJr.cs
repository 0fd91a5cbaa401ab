/*
 * Looks up text strings by text number and language column, loaded from a tab-separated Textos.txt
 * in the executing assembly's folder. GetString loads the file once through LoadData, which skips
 * the first line and passes each other line to ParseLine. ParseLine splits fields with ReadColumn:
 * the first field is the row number, and the rest fill that row of DataTot. Lookups outside the
 * loaded table return fixed marker strings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace _GetStringIdiomaJr
{
    public static class GetStringIdiomaJr
    {
        static Mutex semaf = new Mutex();

        public static string GetString(int Idioma, int NumText)
        {
            // Holding the mutex means concurrent first calls parse the file only once; later
            // lookups read DataTot without locking.
            semaf.WaitOne();
            LoadData();
            semaf.ReleaseMutex();

            if(NumText<0 || NumText>=DataTot.Length)
                return "Falta numText";

            string[] del = DataTot[NumText];
            if (del == null)
                return "Falta numText";

            if (Idioma < 0 || Idioma>=del.Length)
                return "Falta idioma";
			
            return del[Idioma];

        }
		/// <summary>
		/// Set even when reading throws, so an unreadable file is not retried and lookups keep
		/// returning the markers.
		/// </summary>
		static bool HasBeenCalled=false;
		static int NumMaxTextos=5000;
		static int NumMaxIdiomas=5;
		static string[][] DataTot=new string[NumMaxTextos][];
			
		public static void LoadData()
		{
			if(HasBeenCalled)
				return;			
			try{
			string AppPath = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			string Filename = AppPath+ @"\Textos.txt";

			
				using (StreamReader sr = new StreamReader(Filename)) {
				     bool FirstLine = true;
				     string line;
				     while ((line = sr.ReadLine()) != null) {
				          // The first line is a header and is never parsed.
				          if (!FirstLine) ParseLine(line); //no in first line (warning)
				          FirstLine = false;
				     }
                                 
				}
				}catch{}

			HasBeenCalled=true;
		}
		
		public static void ParseLine(string line)
		{
			int charindex=0;
			int colindex=0;
			int numtext=0;

			while(charindex<line.Length)
			{		
				string value;
				if(!ReadColumn(line,charindex,colindex,out charindex,out value))
					return;

				if(colindex==0)
				{
					try{numtext=Int32.Parse(value);}catch{return;}
					if(numtext<0 || numtext>=DataTot.Length) return;
					// A repeated row number replaces the earlier row and drops its languages.
					DataTot[numtext]=new string[NumMaxIdiomas];
				}
				else
				{
					DataTot[numtext][colindex-1]=value;
				}
			
				colindex++;
			}

		}

		public static bool ReadColumn(string line, int inCharIndex, int colIndex, out int outCharIndex, out string value)
		{
			
			// The caller's loop keeps inCharIndex below line.Length.
			if(line[inCharIndex] == '\"')
			{
				inCharIndex++;
				int EndIndex=line.IndexOf('\"',inCharIndex);
				if(EndIndex<0) 
				{
					outCharIndex=line.Length;
					value=string.Empty;
					return false;
				}
				// Skips the closing quote and the tab after it: in `3\t"Hola"\tHi` the quote
				// closes at 7, the value is "Hola" and reading resumes at 9.
				outCharIndex=EndIndex+2; //tiene que ser 2!
				value=line.Substring(inCharIndex,EndIndex-inCharIndex);
			}
			else
			{
				int EndIndex=line.IndexOf('\t',inCharIndex); //tabulador con la barra
				if(EndIndex<0) 
				{
					outCharIndex=line.Length;
					value=line.Substring(inCharIndex);
				}
				else
				{
					outCharIndex=EndIndex+1; 
					value=line.Substring(inCharIndex,EndIndex-inCharIndex);
				}
			}

            return true;
		}
	}
}
