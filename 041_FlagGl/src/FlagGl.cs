/*
 * Keeps a list of flag positions, saves and loads it as a binary ".Flags" file under a working
 * folder, and draws each position with OpenGL as a mast, a base and a pennant with a number beside
 * it. The three shapes are fixed point sets in local coordinates, and copies of them are rescaled
 * whenever FactorScale is set. CreateNewWork or LoadFromFile1 set the current file name that
 * SaveToFile1 and DeleteFileBanderas then use, and all members share one static state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;

using TypesPoint;
using OpenGLES;
using _OpenGL;
using System.Collections.Generic;

namespace _FlagGl
{
	public static class FlagGl
	{
		#region Variables

		private static string NameFileP = "";

		/// <summary>
		/// Pennant triangle in local units; its tip (54.5, 90) sits right of the mast top.
		/// </summary>
		private static CPointF[] BasePoints = new CPointF[]{new CPointF(4.5f, 70f),
															new CPointF(54.5f, 90f),
															new CPointF(4.5f, 110f)};

		private static CPointF[] BasePoints2 = new CPointF[]{new CPointF(-15, 0.0f),
															  new CPointF(15, 0.0f),
															  new CPointF(-3.5f, 10f),
															  new CPointF(3.5f, 10f)};

		private static CPointF[] BasePoints3 = new CPointF[]{new CPointF(-1.5f, 10f),
															  new CPointF(1.5f, 10f),
															  new CPointF(-1.5f, 110f),
															  new CPointF(1.5f, 110f)};

		/// <summary>
		/// Scaled copies that are actually drawn; they start equal to the base shapes, which
		/// matches the initial scale of 1.
		/// </summary>
		private static CPointF[] BandOffSet = BasePoints.Select(p => new CPointF(p.X, p.Y)).ToArray();

		private static CPointF[] BasePointsOffSet = BasePoints2.Select(p => new CPointF(p.X, p.Y)).ToArray();

		private static CPointF[] BasePointsOffSet2 = BasePoints3.Select(p => new CPointF(p.X, p.Y)).ToArray();

		public static Font FontText = new Font("Arial Black", 18.0f, FontStyle.Bold);

		private static string _PathWorks = "PathFlagGl";

		public static string PathWorks
		{
			get {return _PathWorks;}
			// Only this setter creates the folder, so the default folder must already exist unless
			// the path is assigned once.
			set
			{
				_PathWorks = value;
				if(!Directory.Exists(_PathWorks))
				{
					Directory.CreateDirectory(_PathWorks);
				}
			}
		}

		public static string NameFile
		{
			get {return NameFileP;}
		}

		static float _FactorScale = 1.0f;

		public static float FactorScale
		{
			get {return _FactorScale;}
			// Rescales every drawn shape at once; at scale 2 the pennant tip (54.5, 90) becomes
			// (109, 180).
			set
			{
				_FactorScale	= value;
				CalculatePointOffSet();
			}
		}

		static float _AlfaBanderin = 1.0f;

		public static float AlfaBanderin
		{
			get {return _AlfaBanderin;}
			set {_AlfaBanderin	= value;}
		}

		static Color _ColorBanderin = Color.Red;

		public static Color ColorBanderin
		{
			get {return _ColorBanderin;}
			set {_ColorBanderin	= value;}
		}

		static float _AlfaMastil = 1.0f;

		public static float AlfaMastil
		{
			get {return _AlfaMastil;}
			set {_AlfaMastil	= value;}
		}

		static Color _ColorMastil = Color.Black;

		public static Color ColorMastil
		{
			get {return _ColorMastil;}
			set {_ColorMastil	= value;}
		}

		static float _AlfaBase = 1.0f;

		public static float AlfaBase
		{
			get {return _AlfaBase;}
			set {_AlfaBase	= value;}
		}

		static Color _ColorBase = Color.Brown;

		public static Color ColorBase
		{
			get {return _ColorBase;}
			set {_ColorBase	= value;}
		}

		static List<CPointF> Banderas = new List<CPointF>();

		#endregion
		#region Creacion

		public static void CreateNewWork(string NameFile)
		{
			NameFileP = NameFile;
			Banderas.Clear();
		}

		public static void ClearListBanderas()
		{
			Banderas.Clear();
		}

		public static void DeleteFileBanderas()
		{
			Banderas.Clear();
			// Path is the folder, a backslash, the name and ".Flags"; with the defaults and name
			// "A" it gives "PathFlagGl\A.Flags".
			if(File.Exists(_PathWorks + "\\" + NameFileP + ".Flags"))
			{
				File.Delete(_PathWorks + "\\" + NameFileP + ".Flags");
			}
		}

		#endregion
		#region Calcular Puntos

		private static void CalculatePointOffSet()
		{
			for(int i = 0; i < BandOffSet.Length; i++)
			{
				BandOffSet[i].X	= BasePoints[i].X * _FactorScale;
				BandOffSet[i].Y	= BasePoints[i].Y * _FactorScale;
			}

			for(int i = 0; i < BasePointsOffSet.Length; i++)
			{
				BasePointsOffSet[i].X = BasePoints2[i].X * _FactorScale;
				BasePointsOffSet[i].Y = BasePoints2[i].Y * _FactorScale;
			}

			for(int i = 0; i < BasePointsOffSet2.Length; i++)
			{
				BasePointsOffSet2[i].X = BasePoints3[i].X * _FactorScale;
				BasePointsOffSet2[i].Y = BasePoints3[i].Y * _FactorScale;
			}
		}

		#endregion
		#region Cargar y Guardar Banderas

		/// <summary>
		/// Replaces the list with the file's contents, or leaves it empty if the file is missing.
		/// </summary>
		public static void LoadFromFile1(string file)
		{
			NameFileP = file;
			Banderas.Clear();

			if(File.Exists(_PathWorks + "\\" + NameFileP + ".Flags"))
			{
				using(BinaryReader read = new BinaryReader(File.OpenRead(_PathWorks + "\\" + NameFileP + ".Flags")))
				{
					Banderas.Clear();
					CPointF P	= new CPointF();
					// Each point takes 8 bytes, a 4-byte X then a 4-byte Y, with no header or
					// count.
					while(read.BaseStream.Position < read.BaseStream.Length - 1)
					{
						P.X			= read.ReadSingle();
						P.Y			= read.ReadSingle();
						Banderas.Add(P);
					}
					read.Close();
				}
			}
		}

		/// <summary>
		/// Sets the current name and overwrites any existing file with the points in list order.
		/// </summary>
		public static void SaveToFile1(string file)
		{
			NameFileP = file;
			using(BinaryWriter write = new BinaryWriter(new FileStream(_PathWorks + "\\" + NameFileP + ".Flags", FileMode.Create, FileAccess.Write)))
			{
				for(int i = 0; i < Banderas.Count; i++)
				{
					write.Write(Banderas[i].X);
					write.Write(Banderas[i].Y);
				}

				write.Close();
			}

		}

		#endregion
		#region FlagsTools

		public static void SumarBandera(CPointF PCurrentUtm)
		{
			Banderas.Add(PCurrentUtm);

		}

		#endregion
		#region Dibujar

		/// <summary>
		/// Each flag gets its own pushed matrix, so the translation and rotation of one flag do not
		/// affect the next.
		/// </summary>
		public static void DrawFlag(float angulo)
		{
			for(int i = 0; i < Banderas.Count; i++)
			{
				gl.PushMatrix();
				OpenGl.Set2DTo3DMatrix();
				gl.Translatef(Banderas.ElementAt(i).X, Banderas.ElementAt(i).Y, 0);
				// Rotates about the Z axis against the given angle, so a view turned by that angle
				// still shows the flags upright.
				gl.Rotatef(-angulo, 0, 0, 1);
				OpenGl.DibujarPoligono(BasePointsOffSet2, _ColorMastil, _AlfaMastil);
				OpenGl.DibujarPoligono(BasePointsOffSet, _ColorBase, _AlfaBase);
				OpenGl.DibujarPoligono(BandOffSet, _ColorBanderin, _AlfaBanderin);
				// Labels are 1-based, so the first stored flag shows "1".
				OpenGl.DibujarTexto((i+1).ToString(), FontText);
				gl.PopMatrix();
			}
		}

		#endregion
	}
}
