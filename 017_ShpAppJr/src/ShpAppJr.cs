/*
 * Loads a polygon shapefile (.shp with its .shx index) and a tab-separated dose table from
 * PathWorks, converts each polygon's vertices to planar coordinates around a reference point, and
 * paints them onto Grf colored by dose. LoadListsFromFile fills the shared vertex lists, ListDosis
 * and the static InfoMap fields, and hands the same geometry and doses to the rendering engine.
 * Both DrawPolygonsGrfLight overloads then read those lists by shape index. Failures are reported
 * through InfoMap.ErrorsShp rather than thrown. GetDosisFromColorV2 turns a pixel color back into
 * a dose, and InfoMapSave stores three summary totals in a small binary file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using TypesPoint;

namespace _ShpAppJr
{
	public static class ShpAppJr
	{
		/// <summary>
		/// Persists the three totals in Info as the raw bytes of the struct's marshaled layout, in
		/// PathWorks under nameFile followed by "Siem"; with three floats that is 12 bytes.
		/// </summary>
		public static class InfoMapSave
		{
			public struct TInfo
			{
				public float AreaTotal;
				public float FertilizanteTotal;
				public float DosisPromedio;
			};
			public static TInfo Info=new TInfo();
			public static void SaveToFile(String nameFile)
			{
				byte[] buff = new byte[Marshal.SizeOf(Info)];

				IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(Info));
				try
				{
					Marshal.StructureToPtr(Info, ptr, false);
					Marshal.Copy(ptr, buff, 0, Marshal.SizeOf(Info));

					// OpenOrCreate does not truncate, so the bytes are written over the start of
					// any existing file.
					FileStream fs = new FileStream(ShpAppJr.PathWorks + "\\" + nameFile + "Siem", FileMode.OpenOrCreate, FileAccess.Write);
					fs.Seek(0, SeekOrigin.Begin);
					fs.Write(buff, 0, buff.Length);
					fs.Close();
				}
				finally
				{
					Marshal.FreeHGlobal(ptr);
				}
			}
			public static void GetFromFile(String nameFile)
		{
				// When the file is missing, Info keeps its current values.
				if (File.Exists(ShpAppJr.PathWorks + "\\" + nameFile + "Siem"))
				{
					byte[] buff = new byte[Marshal.SizeOf(Info)];
					IntPtr ptr = Marshal.AllocHGlobal(buff.Length); ;
					try
					{
						FileStream fs = new FileStream(ShpAppJr.PathWorks + "\\" + nameFile + "Siem", FileMode.Open, FileAccess.Read);
						fs.Seek(0, SeekOrigin.Begin);
						fs.Read(buff, 0, buff.Length);
						fs.Close();

						Marshal.Copy(buff, 0, ptr, buff.Length);
						Info = (TInfo)Marshal.PtrToStructure(ptr, typeof(TInfo));
					}
					finally
					{
						Marshal.FreeHGlobal(ptr);
					}
				}
			}
			public static void Reset()
			{
				Info.AreaTotal = 0;
				Info.FertilizanteTotal = 0;
				Info.DosisPromedio = 0;
			}
		};

		/// <summary>
		/// Static fields shared across the class: LoadListsFromFile and LoadDosisTab fill them, and
		/// the drawing and color methods read them.
		/// </summary>
		public struct InfoMap
		{
			public static int CountShapes;
			public static CPointD PointCentralGrade;
			public static CPointD PointCentralUtmAboluto;
			public static ErrorsShpApp ErrorsShp;

			public static float WidthUtmMaxX;
			public static float WidthUtmMaxY;
			public static int CountDosisMap;

			public static float DoseMax;
			public static float DoseMin;
			public static float DoseFactorColor;
		}

		static float ZoomFactor;
		static float ValorActual;
		static SolidBrush sb = new SolidBrush(Color.Black);
		static Font NoRenFont = new Font("Arial", 18, FontStyle.Bold);
		static Font PercentFont = new Font("Arial", 18, FontStyle.Bold);

		/// <summary>
		/// PolyCountVertex[i] is where shape i starts in ListPolygonPtos, and PolyPointCount[i] is
		/// how many points it has; shapes of 5 and 7 points give 0,5 and 5,7. Shape i also takes
		/// ListDosis[i] as its dose.
		/// </summary>
		static List<int> PolyCountVertex = new List<int>();
		static List<int> PolyPointCount = new List<int>();
		public static List<float> ListPolygonHa = new List<float>();
		static List<CPointF> ListPolygonPtos = new List<CPointF>();

		static SolidBrush FuellePol = new SolidBrush(Color.Blue);

		public static _ShpSupport.MainFileHeader MainFileHeader1=new _ShpSupport.MainFileHeader();
		static String _PathWork = @"D:\Desarrollo\MiNewGeometriaGuajira\bin\Debug";
		/// <summary>
		/// Setting a path creates the folder when it is absent; every load and save path is built
		/// from this value.
		/// </summary>
		public static String PathWorks
		{
			set
			{
				_PathWork = value;
				if (!Directory.Exists(_PathWork))
					Directory.CreateDirectory(_PathWork);
			}
			get
			{
				return _PathWork;
			}
		}
		static bool decitSt;
		public static bool ShowText
		{
			set
			{
				decitSt = value;
			}
		}
		static CPointD PuntoFigura = new CPointD(0, 0);
		public static CPointD PointReference
		{
			set
			{
				PuntoFigura = value;
			}
			get
			{
				return PuntoFigura;
			}
		}
		static bool _Reference2Gps = false;
		public static bool ToReferenceToGps
		{
			set
			{
				_Reference2Gps = value;
				if(_Reference2Gps)
					_Reference2Centro = false;
			}
			get { return _Reference2Gps; }
		}
		private static bool _Reference2Centro = false;
		/// <summary>
		/// Any assignment, true or false, turns the GPS reference off.
		/// </summary>
		public static bool ToReferenceToCentro
		{
			set
			{
				_Reference2Centro = value;
				_Reference2Gps = false;
			}
			get { return _Reference2Centro; }
		}
		static Point PosMaquina;
		public static Point PositionMachine
		{
			set
			{
				PosMaquina = value;
			}
			get
			{
				return PosMaquina;
			}
		}
		static float angleZoom=0.6f;
		public static float Alfa
		{
			set
			{
				angleZoom = value;
			}
			get { return angleZoom; }
		}
		private static int Col = 1;
		public static int DosisCol
		{
			set
			{
				Col = value;
			}
			get { return Col; }
		}
		private static float _ZoomAllScreenStd = 1;
		public static float ZoomAllScreenStd
		{
			get { return _ZoomAllScreenStd; }
		}
		private static Size ImageSize = new System.Drawing.Size(200, 200);
		/// <summary>
		/// With the center reference on, the machine marker moves to the image middle, e.g.
		/// (100,100) for 200×200. The fit zoom is not recomputed here; it is only set while a file
		/// loads.
		/// </summary>
		public static Size SizeImage
		{
			set
			{
				ImageSize = value;
				if (_Reference2Centro)
					PosMaquina = new Point(ImageSize.Width / 2, ImageSize.Height / 2);
			}
			get { return ImageSize; }
		}
		public static System.Drawing.Color ColorBackToClear=Color.LightGray ;
		private static float _ZoomGrf = 1;
		public static float ZoomGrf
		{
			set
			{
				_ZoomGrf = value;
			}
			get { return _ZoomGrf; }
		}
		public static bool MaquinaShow = false;
		public static float DosisNoColor = 0;
		public static float MaxDistanceToDraw = 200;

		/// <summary>
		/// Picks the smaller of the horizontal and vertical fit factors so the whole extent fits
		/// the image. Example: a 200×200 image with extents 1000 and 500 gives zx≈0.771 and
		/// zy≈1.54, so 0.771 is used.
		/// </summary>
		private static void RecalcWidthUtm()
		{
			float zx = SizeImage.Width / (0.259512f * InfoMap.WidthUtmMaxX );
			float zy = SizeImage.Height / (0.259512f * InfoMap.WidthUtmMaxY);
			if (zx < zy)
				_ZoomAllScreenStd = zx;
			else
				_ZoomAllScreenStd = zy;
		}

		/// <summary>
		/// Draws every shape around PositionMachine at the fit zoom, with no rotation or distance
		/// culling. Y is negated because screen Y grows downward. Grf must be set and a file loaded
		/// first.
		/// </summary>
		public static void DrawPolygonsGrfLight()
		{
			List<Point> mPoint = new List<Point>();
			Grf.Clear(ColorBackToClear);
			for (int i = 0; i < InfoMap.CountShapes; i++)
			{
				mPoint.Clear();
				int padre = PolyCountVertex[i];
				int chCount = PolyPointCount[i];
				for (int j = 0; j < chCount; j++)
				{
					float x = (ListPolygonPtos[padre + j].X * 0.259512f * _ZoomAllScreenStd) + PositionMachine.X;
					float y = (0 - ListPolygonPtos[padre + j].Y) * 0.259512f * _ZoomAllScreenStd + PositionMachine.Y;
					mPoint.Add(new Point((int)x, (int)y));
				}
				FuellePol.Color = Color.FromArgb((int)col3(ListDosis[i]));
				Grf.FillPolygon(FuellePol, mPoint.ToArray());
			}
		}

		/// <summary>
		/// Scales a dose by DoseFactorColor into a 24-bit value and forces the alpha byte to
		/// opaque.
		/// </summary>
		private static uint col2(float iColor)
		{
			return (uint)(iColor * InfoMap.DoseFactorColor) | 0xff000000;
		}
		/// <summary>
		/// Maps a dose onto a red–yellow–green ramp with blue at zero. The lower half of the range
		/// keeps red at 255 and raises green; the upper half keeps green at 255 and lowers red.
		/// With DoseMin 0 and DoseMax 100 (mU 50), a dose of 25 gives 0xFFFF7F00 and 75 gives
		/// 0xFF7FFF00.
		/// </summary>
		private static uint col3(float lData)
		{
			float mU;
			uint f = 0xff000000;
			uint u = 0x00000000;
			uint e = 0x00000000;
			
			float mDoseMaxMinDif = InfoMap.DoseMax - InfoMap.DoseMin;
			
			mU = mDoseMaxMinDif / 2;
			float d = lData - InfoMap.DoseMin;
			if (d <= mU)
			{
				u = 255;
				e = (uint)((d / mU) * 255);
			}
			else
			{
				d -= mU;
				u = (uint)((1 - (d / mU)) * 255);
				e = 255;

			}
			f = f | (uint)u << 16 | (uint)e << 8;

			return f;
		}

		public static List<float> ListDosis = new List<float>();
		/// <summary>
		/// Reads file.txt from the work folder, skipping its first line, and takes the dose from
		/// tab column DosisCol of each row; rows with too few columns are skipped. The first parsed
		/// value seeds DoseMax and DoseMin, and later values widen them.
		/// </summary>
		private static unsafe void LoadDosisTab(String file)
		{
			string[] vecS;
			float data2;
			string dat;
			bool first = true;
			float[] a;

			try
			{
				ListDosis.Clear();
				using (StreamReader sr = new StreamReader(_PathWork + "\\" + file + ".txt"))
				{
					sr.ReadLine();
					while ((dat = sr.ReadLine()) != null)
					{
						vecS = dat.Split(new char[] { '\t' });
						if (vecS.Length > DosisCol)
						{
							// Only the integer part and the first decimal group are kept, joined
							// with a dot, so Convert.ToSingle parses them with the invariant
							// culture.
							vecS = vecS[DosisCol].Split(new char[] { ',' });
							if (vecS.Length > 1)
								dat = vecS[0] + "." + vecS[1];
							else
								dat = vecS[0];
							data2 = Convert.ToSingle(dat, System.Globalization.CultureInfo.InvariantCulture);

							if (first)
							{
								first = false;
								InfoMap.DoseMax = data2;
								InfoMap.DoseMin = data2;
							}
							else
							{
								if (data2 > InfoMap.DoseMax)
								{
									InfoMap.DoseMax = data2;
								}
								if (data2 < InfoMap.DoseMin)
								{
									InfoMap.DoseMin = data2;
								}
							}
							ListDosis.Add(data2);
						}
					}
				}
				// DoseFactorColor spreads the dose range over 0xFFFFFF; the new bounds are then
				// pushed to the rendering engine.
				float mU = InfoMap.DoseMax - InfoMap.DoseMin;
				InfoMap.DoseFactorColor = 0xffffff / mU;
				OnUpdateColorRange();
			}
			catch
			{
				// A read or parse failure keeps the doses read so far and only records the error
				// code.
				InfoMap.ErrorsShp = ErrorsShpApp.ProblemTablaDosis;
			}

			// Runs even after a failure. The doses are copied to an array and pinned with fixed,
			// so the engine receives a stable pointer for the duration of the call.
			a = new float[ListDosis.Count];
			ListDosis.CopyTo(a);
			fixed (float* dosisPtr = a)
			{
				_RenderingEngine.RenderingEngine.SetMiniMapDosis(dosisPtr, ListDosis.Count);
			}
		}

		/// <summary>
		/// Inverts col3 from a pixel's red and green bytes. Red 0xFF means the lower half, where
		/// green scales 0..mU; otherwise the value is mU plus whatever red has lost. With a range
		/// of 0–100, green 0x7F under full red gives about 24.9. Pixels whose RGB matches
		/// ColorBackToClear return DosisNoColor. The result is also kept in ValorActual for the
		/// overlay text.
		/// </summary>
		public static float GetDosisFromColorV2(int C)
		{
			float val = 0;
			float mU;
			byte r, g;
			r = (byte)0;
			g = (byte)0;
			float mDoseMaxMinDif = InfoMap.DoseMax - InfoMap.DoseMin;
			
			mU = mDoseMaxMinDif / 2;
			r = (byte)(C >> 16);
			g = (byte)(C >> 8);
			if ((C & 0xffffff) != (ColorBackToClear.ToArgb() & 0xffffff))
			{
				if (r == 0xff)
					val = (g / 255.0f) * mU;
				else
				{
					val = (1.0f - (r / 255.0f)) * mU; 
					val += mU;
				}
				ValorActual = InfoMap.DoseMin + val;
			}
			else
				ValorActual = DosisNoColor;
			return ValorActual;
		}
		public static void OnUpdateColorRange()
		{
			_RenderingEngine.RenderingEngine.SetMiniMapColorInfo(InfoMap.DoseMax, InfoMap.DoseMin);
		}

		public static Graphics Grf;
		/// <summary>
		/// Draws shapes relative to point Pc at zoom ZoomGrf, rotated by G through RotatePoint and
		/// shifted to PositionMachine. A shape is drawn only when its first vertex lies closer to
		/// Pc than MaxDistanceToDraw.
		/// </summary>
		public static void DrawPolygonsGrfLight(TypesPoint.CPointF Pc, float G)
		{
			int padre, slp;
			List<Point> mPoint = new List<Point>();
			Point pFinalPoint = new Point();
			Grf.Clear(ColorBackToClear);
			float x, y;
			for (int i = 0; i < InfoMap.CountShapes; i++)
			{
				padre = PolyCountVertex[i];
				slp = PolyPointCount[i];
				
				if (_GeometryGuaja.GeometryGua.GetDistanceTwoAbsPointF(Pc, ListPolygonPtos[padre]) < MaxDistanceToDraw)
				{
					mPoint.Clear();
					for (int j = 0; j < slp; j++)
					{
						x = (ListPolygonPtos[padre + j].X - Pc.X) * 0.259512f * _ZoomGrf;
						y = (Pc.Y - ListPolygonPtos[padre + j].Y) * 0.259512f * _ZoomGrf;
						pFinalPoint= _GeometryGuaja.GeometryGua.RotatePoint(x, y, G);
						pFinalPoint.X += PositionMachine.X;
						pFinalPoint.Y += PositionMachine.Y;
						mPoint.Add(pFinalPoint);
					}
					uint md=col3(ListDosis[i]);
					FuellePol.Color = Color.FromArgb((int)md);
					Grf.FillPolygon(FuellePol, mPoint.ToArray());
				}
			}
			// Optional machine marker: a black ring of radius 10 with a yellow ring of radius 6
			// inside it.
			if (MaquinaShow)
			{
				Pen mPen = new Pen(Color.Black, 3);
				Grf.DrawEllipse(mPen, PositionMachine.X - 10, PositionMachine.Y - 10, 20, 20);	
				mPen.Color = Color.Yellow ;
				Grf.DrawEllipse(mPen, PositionMachine.X - 6, PositionMachine.Y - 6, 12, 12);	
				mPen.Dispose();
			}
			// The zoom label goes bottom-right. The other label, bottom-left, shows ValorActual,
			// the last value from GetDosisFromColorV2.
			String st = "Zoom:" + ZoomGrf.ToString("0.0")+"x";
			SizeF sz = Grf.MeasureString(st, NoRenFont);
			Grf.DrawString(st, NoRenFont, sb, SizeImage.Width - sz.Width, SizeImage.Height - sz.Height);

			st = "Rotation:" + ValorActual.ToString("0.0");
			sz = Grf.MeasureString(st, PercentFont);
			Grf.DrawString(st, PercentFont, sb, 0, SizeImage.Height -sz.Height);
		}

		/// <summary>
		/// Resets the error code, reads the header, loads the dose table, and derives the fit zoom
		/// from the bounding box converted to UTM. It then reads both .shp and .shx whole. Each
		/// polygon's vertices are converted relative to ReferenceGrade when ReferenceToGps is set,
		/// and otherwise relative to the map's central point; they are then appended to the shared
		/// lists and sent to the rendering engine. SizeImage should be set before this call, since
		/// the fit zoom uses it.
		/// </summary>
		public static unsafe void LoadListsFromFile(string file, bool ReferenceToGps, CPointD ReferenceGrade)
		{
			byte[] data;
			byte[] Inds;
			int i, j, k;
			int Cab = 0, Pos, l;
			int BaseOffsetCountVertex = 0;
			int L;
			
			try
			{
				ShpAppJr.InfoMap.ErrorsShp = ErrorsShpApp.OK;
				MainFileHeader1.LoadMainFileHeader(_PathWork + "\\" + file + ".shp");
				
				DosisCol = MainFileHeader1.ColDosis;
				LoadDosisTab(file);

				CPointD PointNE = new CPointD(MainFileHeader1.BoundingBoxXmax, MainFileHeader1.BoundingBoxYmax);
				CPointD PointSW = new CPointD(MainFileHeader1.BoundingBoxXmin, MainFileHeader1.BoundingBoxYmin);
				CPointD PointNEutm = _ShpSupport.ShpSupport.ConvertGradeToUTMAbsolute(PointNE);
				CPointD PointSWutm = _ShpSupport.ShpSupport.ConvertGradeToUTMAbsolute(PointSW);
				InfoMap.WidthUtmMaxX = (float)Math.Abs(PointNEutm.X - PointSWutm.X);
				InfoMap.WidthUtmMaxY = (float)Math.Abs(PointNEutm.Y - PointSWutm.Y);
				RecalcWidthUtm();

				using (FileStream shp = File.OpenRead(_PathWork + "\\" + file + ".shp"))
				using (FileStream idx = File.OpenRead(_PathWork + "\\" + file + ".shx"))
				{
					data = new byte[shp.Length];
					Inds = new byte[idx.Length];
					shp.Read(data, 0, (int)shp.Length);
					idx.Read(Inds, 0, (int)idx.Length);
					// The index has a 100-byte header and one 8-byte entry per record, so a
					// 900-byte .shx gives 100 shapes.
					ShpAppJr.InfoMap.CountShapes = (Inds.Length - 100) / 8;

					ShpAppJr.InfoMap.PointCentralGrade = MainFileHeader1.PointCentral;
					ShpAppJr.InfoMap.PointCentralUtmAboluto = _ShpSupport.ShpSupport.ConvertGradeToUTMAbsolute(ShpAppJr.InfoMap.PointCentralGrade);
					CPointD PointCenter;
					if (ReferenceToGps)
					{
						PuntoFigura = ReferenceGrade;
						PointCenter = PuntoFigura;
						_Reference2Gps = true;
					}
					else
					{
						_Reference2Gps = false;
						PointCenter = ShpAppJr.InfoMap.PointCentralGrade;
					}

					// Type 5 is the shapefile polygon type; any other type only sets
					// NoMatchTypeShape.
					if (MainFileHeader1.iShapeType == 5)
					{
						int[] idxs;
						float[] xys;
						PolyPointCount.Clear();
						PolyCountVertex.Clear();
						ListPolygonPtos.Clear();

						_RenderingEngine.RenderingEngine.InitMiniMapGeomData(ShpAppJr.InfoMap.CountShapes);

						idxs = new int[1000];
						xys = new float[1000];

						try
						{
							for (Cab = 0; Cab < ShpAppJr.InfoMap.CountShapes; Cab++)
							{
								// Index offsets count 16-bit words, so ×2 gives bytes, and +8
								// skips the record header to reach the shape type.
								Pos = _ShpSupport.ShpSupport.ExtractInt32(Inds, 100 + Cab * 8, true) * 2;
								Pos += 8;

								Int32 shapeType = _ShpSupport.ShpSupport.ExtractInt32(data, Pos, false);
								// Within the record, the part count sits at +36 and the point
								// count at +40. Part start indexes begin at +44, and the 16-byte
								// x,y double pairs follow them.
								k = _ShpSupport.ShpSupport.ExtractInt32(data, Pos + 36, false);
								L = _ShpSupport.ShpSupport.ExtractInt32(data, Pos + 40, false);
								// Rejects negative counts or a record running past the data. For
								// example, Pos 108 with 1 part and 5 points needs 108+44+4+80=236
								// bytes. The throw lands in the inner catch, which stops loading
								// the remaining shapes.
								if (Pos < 0 || k < 0 || L < 0 ||
									(long)Pos + 44 + (long)k * 4 + (long)L * 16 > data.Length)
								{
									throw new InvalidDataException();
								}


								CPointD pd;
								pd = new CPointD();
								PolyPointCount.Add(L);
								PolyCountVertex.Add(BaseOffsetCountVertex);
								BaseOffsetCountVertex += L;
								// The scratch buffers only grow, so they are reused across shapes;
								// xys holds x and y interleaved.
								if (idxs.Length < k)
								{
									idxs = new int[k];
								}
								if (xys.Length < L * 2)
								{
									xys = new float[L * 2];
								}


								for (l = 0; l < k; l++)
								{
									Int32 offset = Pos + 44 + l * 4;
									idxs[l] = _ShpSupport.ShpSupport.ExtractInt32(data, offset, false);
								}

								for (i = 0; i < L; i++)
								{
									Int32 offset = Pos + 44 + k * 4 + i * 16;
									pd.X = _ShpSupport.ShpSupport.ExtractDouble(data, offset, false);
									pd.Y = _ShpSupport.ShpSupport.ExtractDouble(data, offset + 8, false);
									CPointF pt1;
									pt1 = _ShpSupport.ShpSupport.ConvertGradeToUtmV0(PointCenter, pd);

									ListPolygonPtos.Add(pt1);
									xys[(i << 1)] = pt1.X;
									xys[(i << 1) + 1] = pt1.Y;
								}

								fixed (int* indsPtr = idxs)
								{
									fixed (float* xysPtr = xys)
									{
										_RenderingEngine.RenderingEngine.SetMiniMapGeometryData(
											Cab, indsPtr, k, xysPtr, L);
									}
								}
							}
						}
						catch
						{
							InfoMap.ErrorsShp = ErrorsShpApp.FalloCargaPoligonos;
						}

						// Called even when the loop stopped early.
						_RenderingEngine.RenderingEngine.MarkAsMiniMapGeomDataLoaded();
					}
					else
						InfoMap.ErrorsShp = ErrorsShpApp.NoMatchTypeShape;
				}

			}
			catch
			{
				InfoMap.ErrorsShp = ErrorsShpApp.FalloCargaPoligonos;	
			}

			// Runs after both catches and overrides any earlier error code when the number of dose
			// rows differs from the number of shapes.
			if (ListDosis.Count != InfoMap.CountShapes)
				InfoMap.ErrorsShp = ErrorsShpApp.ProblemTableDosisVsTablePolygone;
		}
	}
}
