/*
 * Holds the terminal's settings in static fields, grouped into nested static classes, and moves
 * them between memory and one registry key under HKEY_USERS. GetInfoFromRegistry reads each
 * setting as a string value and converts it to the field's type. Any failure, including a missing
 * key, falls back to ValoresFabrica and then SaveToRegistry, so the key is rewritten complete.
 * SaveToRegistry writes every field back as text, enums as their number, under the names the
 * reader uses. The three methods must list the same fields: a field missing from the save is never
 * stored, and one missing from the load keeps whatever value it already had.
 * ConvertStringColorToInt turns the stored colour texts into ARGB integers.
 */
using _MensajesPro;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Globalization;
using TypesPoint;

namespace _BackInfoPilot
{
    /// <summary>
    /// The terminal's main settings. All members are static, so the whole process shares one copy.
    /// GetInfoFromRegistry loads them from the registry key named by the caller and SaveToRegistry
    /// stores them there, one string value per setting, named after the member.
    /// </summary>
    public static class BackInfoPilot
    {
        /// <summary>
        /// The value the main window resets to when it applies its configuration (0, the first
        /// entry of the lists in Fabricante and Reventa) shifts all passes by the drift offset;
        /// 1 keeps the offset without moving the passes.
        /// </summary>
        public enum DrifType : byte
        {
            /// <summary>
            /// Every enum in this class is stored in the registry as its number, not its name, so
            /// renumbering a member changes the meaning of settings already saved. GlobalDrift is
            /// the value ValoresFabrica sets.
            /// </summary>
            GlobalDrift = 0,
            /// <summary>
            /// GetInfoFromRegistry casts the stored byte without looking for a matching member, so
            /// a stored 2 loads as a DrifType value that is neither of these two.
            /// </summary>
            LocalDrift = 1
        }

        /// <summary>
        /// Index order of Reventa's list: 0 "PAOGGA" is the GPS course, 1 "GPHDT" the heading the
        /// pilot reports.
        /// </summary>
        public enum SourceHeading : byte
        {
            /// <summary>
            /// ValoresFabrica starts the heading source here, and SaveToRegistry writes it as "0"
            /// under "SourceHeading1".
            /// </summary>
            Gps = 0,
            /// <summary>
            /// Stored as "1"; the numbers must follow the list order in the summary, because a list
            /// selection is stored directly as this number.
            /// </summary>
            Pilot = 1
        }

        /// <summary>
        /// Where the position comes from: NMEA sentences on the serial port, or NMEA 2000 over the
        /// CAN bus.
        /// </summary>
        public enum ModeReadInfoGps : byte
        {
            /// <summary>
            /// Factory value. SaveToRegistry writes it as "0" under "ModeReadInfoGps1".
            /// </summary>
            Rs232Nmea = 0,
            ISOBus2NmeaGPS = 1
        }

        /// <summary>
        /// Selects the text that Language.GetLetOfUnit returns. Any value other than Imperial,
        /// including an unnamed byte read from the registry, gives the metric unit.
        /// </summary>
        public enum UnitToUse : byte
        {
            /// <summary>
            /// Factory value, stored as "0" under "UnitToUse1".
            /// </summary>
            Metric = 0,
            /// <summary>
            /// The only member that switches GetLetOfUnit to gallons per acre.
            /// </summary>
            Imperial = 1
        }

        /// <summary>
        /// In this class only Menu.CustomInterfazJob has this type. It is saved under the dotted
        /// name "Menu.CustomInterfazJob", and ValoresFabrica sets it to Standard.
        /// </summary>
        public enum CustomInterfaz : byte
        {
            Standard = 0,
            Custom = 1,
            RendimientoFastAllInOne = 2,
            /// <summary>
            /// The highest named number is 3. A stored 4 to 255 still loads without error, because
            /// the read only checks that the text fits in a byte.
            /// </summary>
            M3TseedV1 = 3
        }

        /// <summary>
        /// Read and written through MarchaR.MarchaRModeNormal1. MarchaR.Default puts it back to
        /// Manual.
        /// </summary>
        public enum MarchaRModeNormal : byte
        {
            Manual = 0,
            Automatic = 1
        }

        /// <summary>
        /// Same numbering as MarchaRModeNormal but a separate type, so a value of one cannot be
        /// assigned to the other without a cast.
        /// </summary>
        public enum MarchaRModeHeadland : byte
        {
            Manual = 0,
            Automatic = 1
        }

        /// <summary>
        /// PlayStop cycles Disable, ToZeroWarning, ToZero in this order.
        /// </summary>
        public enum ModesPlayStopSpeedZero : byte
        {
            /// <summary>
            /// Factory value that ValoresFabrica gives ModesPlayStop.SpeedToZero. It is stored as
            /// "0".
            /// </summary>
            Disable = 0,
            ToZeroWarning = 1,
            /// <summary>
            /// The last of the three; its stored number is 2.
            /// </summary>
            ToZero = 2
        }

        /// <summary>
        /// Its fields are stored under value names prefixed "Pilot.", and those of PatronGuie under
        /// "Pilot.PatronGuie.". The prefix is only part of the value name; all of them live in the
        /// same registry key.
        /// </summary>
        public static class Pilot
        {
            /// <summary>
            /// CanSteer is the controller BackInfoCanSteer configures, SteerSms the one
            /// BackInfoSteerSms configures.
            /// </summary>
            public enum TypePilot : byte
            {
                /// <summary>
                /// Factory value, set through Pilot.TypePilot1 in ValoresFabrica.
                /// </summary>
                CanSteer = 0,
                SteerSms = 1,
                /// <summary>
                /// Stored as "2" under "Pilot.TypePilot1".
                /// </summary>
                Nacional = 2
            }

            /// <summary>
            /// Its one field is stored under the full nesting path,
            /// "Pilot.PatronGuie.TypeProcess1".
            /// </summary>
            public static class PatronGuie
            {
                /// <summary>
                /// Index order of the lists in Fabricante and Reventa, whose selection is cast to
                /// it.
                /// </summary>
                public enum TypeProcess : byte
                {
                    /// <summary>
                    /// Factory value set by ValoresFabrica.
                    /// </summary>
                    New1 = 0,
                    Reload1 = 1,
                    Reload2 = 2
                }

                /// <summary>
                /// Read as a byte and cast to TypeProcess. Because a list selection is cast to this
                /// enum, the list entries and the member numbers must stay in the same order.
                /// </summary>
                public static TypeProcess TypeProcess1;
            }

            /// <summary>
            /// Float read with Convert.ToSingle. It is 0 after ValoresFabrica.
            /// </summary>
            public static float AjusteLineaGuia;
            /// <summary>
            /// EnableCode1 to EnableCode5 are independent flags stored as "True" or "False". All of
            /// them start false.
            /// </summary>
            public static bool EnableCode1;
            public static bool EnableCode2;
            public static bool EnableCode3;
            public static bool EnableCode4;
            public static bool EnableCode5;
            /// <summary>
            /// All the Enable flags of Pilot are false after ValoresFabrica.
            /// </summary>
            public static bool EnableGetPatronGuideFromModule;
            public static bool EnableInfoDriftLine;
            public static bool EnableInfoFactory;
            public static bool EnableLogMsnFFF8P30;
            public static bool EnableNumberInMsn;
            /// <summary>
            /// Factory value CanSteer. It is stored as its byte number under "Pilot.TypePilot1".
            /// </summary>
            public static TypePilot TypePilot1;
        }

        /// <summary>
        /// Stored under value names prefixed "CurvesCreate.". ValoresFabrica orders the three
        /// passes RoundVertex, Interpolate, CleanUnnecessaryPoints.
        /// </summary>
        public static class CurvesCreate
        {
            /// <summary>
            /// The step _CurvesCreate applies to a recorded curve in each of its three passes.
            /// </summary>
            public enum Actions : byte
            {
                /// <summary>
                /// Choosing None for a pass stores 0.
                /// </summary>
                None = 0,
                RoundVertex = 1,
                Interpolate = 2,
                CleanUnnecessaryPoints = 3
            }

            /// <summary>
            /// Each of the three pass fields takes any Actions value on its own, so nothing stops
            /// the same step from appearing in more than one pass.
            /// </summary>
            public static Actions ActionFirst;
            public static Actions ActionSecond;
            public static Actions ActionThird;
            /// <summary>
            /// The factory value is 5 degrees in radians, computed in ValoresFabrica.
            /// </summary>
            public static float EdgeRoundingMinAngle;
            public static float EdgeRoundingRadius;
            public static float LinePointMaxDistance;
            /// <summary>
            /// Integer count; the factory value is 100.
            /// </summary>
            public static int PassCountMax;
            public static float TwoPointMaxDistance;
            /// <summary>
            /// True at the factory.
            /// </summary>
            public static bool UsePrevAsRef;
        }

        /// <summary>
        /// Stored under "CurvesMat.". Its LinePointMaxDistance and TwoPointMaxDistance are separate
        /// from the fields of the same name in CurvesCreate, and they have their own factory values
        /// of 0.4 and 40.
        /// </summary>
        public static class CurvesMat
        {
            /// <summary>
            /// 0 after ValoresFabrica.
            /// </summary>
            public static int BezierCountSegment;
            public static float LinePointMaxDistance;
            public static float TwoPointMaxDistance;
            /// <summary>
            /// The registry value name repeats this field name letter for letter, so the field and
            /// both strings must change together.
            /// </summary>
            public static bool panelCruveMat;
        }

        /// <summary>
        /// Its single field is stored as "MapShp.ModeAddPoint", with a factory value of 0.
        /// </summary>
        public static class MapShp
        {
            public static int ModeAddPoint;
        }

        /// <summary>
        /// Stored under "Menu.". All the _Left and _Top pairs are integers and start at 0; the
        /// registry value names keep each field's exact capitalisation.
        /// </summary>
        public static class Menu
        {
            public static int ConfMainPage;
            public static int ConfReventaPage;
            /// <summary>
            /// Factory value Standard.
            /// </summary>
            public static CustomInterfaz CustomInterfazJob;
            public static int PanelInfoMatu_Left;
            public static int PanelInfoMatu_Top;
            public static int PanelPatronGuideCurve_Left;
            public static int PanelPatronGuideCurve_Top;
            public static bool ShowBarLightErrorModulePilot;
            public static int panelInfoFabricante_Left;
            public static int panelInfoFabricante_Top;
            public static int panelTestDriftLine_Left;
            public static int panelTestDriftLine_Top;
        }

        /// <summary>
        /// Stored under "ModesPlayStop.". The speed mode starts at Disable and both hook flags
        /// start false.
        /// </summary>
        public static class ModesPlayStop
        {
            public static ModesPlayStopSpeedZero SpeedToZero;
            public static bool WithDisHookPilot;
            public static bool WithHookPilot;
        }

        /// <summary>
        /// Three independent flags, all false after ValoresFabrica. Nothing in this class stops
        /// more than one of them from being true at once.
        /// </summary>
        public static class ModesWorkSystem
        {
            public static bool Pilot;
            public static bool PulveControlFlow;
            public static bool PulveCorteSections;
        }

        /// <summary>
        /// The core counts are bytes, so a stored value above 255 throws while loading and sends
        /// every setting back to its factory value. The sleeps start at 10 and the core counts at
        /// 1.
        /// </summary>
        public static class MyThreads
        {
            public static byte AuxCoresNumber;
            public static int AuxSleep1;
            public static int AuxSleep2;
            public static int AuxSleep3;
            public static bool MultiCoreEnable;
            public static byte ProcessCoresNumber;
            public static byte RenderCoresNumber;
            public static int RenderSleep1;
            public static int RenderSleep2;
            public static int RenderSleep3;
        }

        /// <summary>
        /// Four flags stored under "PanelsEnable.", all false at the factory.
        /// </summary>
        public static class PanelsEnable
        {
            public static bool ControlGuie;
            public static bool LogTest;
            public static bool PatronGuiadoCurves;
            public static bool SimulatorSteer;
        }

        /// <summary>
        /// ValoresFabrica starts the two font sizes at -1 rather than 0. The camera angle starts at
        /// 0 and the flag starts false.
        /// </summary>
        public static class Rendering
        {
            public static float CameraVertAngleConst;
            public static bool VirtualAntennaCameraGradeGps;
            public static float ZocaloMain1FontSize;
            public static float ZocaloMain2FontSize;
        }

        /// <summary>
        /// Whole-number intervals stored under "Timer.". Most start at 100; SendMsnNmea2KGpdMs
        /// starts at 1000, SaveMapJobSeg at 60 and MsnWithoutOkTimeCountMsMax at 0.
        /// </summary>
        public static class Timer
        {
            public static int BarMs;
            public static int MsnWithoutOkTimeCountMsMax;
            public static int Patron;
            public static int RMCandVTG;
            public static int SaveMapJobSeg;
            public static int SendMsnNmea2KFastMs;
            public static int SendMsnNmea2KGpdMs;
            public static int ShpJobMs;
            public static int SimUpdate;
            public static int UpdateCorteAllMs;
        }

        /// <summary>
        /// Stored under "MarchaR.". Default resets all nine fields together.
        /// </summary>
        public static class MarchaR
        {
            /// <summary>
            /// Integer, read with Convert.ToInt32, while the next two distances and speeds are
            /// floats.
            /// </summary>
            public static int DistanceMaxInvertToMarchaF;
            public static float DistanceToGetDirection;
            public static bool EnableInvertHeading;
            public static int FilterLockAlgorithm;
            public static MarchaRModeHeadland MarchaRModeHeadland1;
            public static MarchaRModeNormal MarchaRModeNormal1;
            public static float SpeedToActive;
            public static float SpeedToNoActive;
            public static int TimeModeManual;

            /// <summary>
            /// Factory values of the reverse-gear settings only; ValoresFabrica calls it too.
            /// </summary>
            public static void Default()
            {
                // Every member gets 0, false or Manual. The enums are set by member name, so this
                // method does not depend on their numbers.
                DistanceMaxInvertToMarchaF = 0;
                DistanceToGetDirection = 0f;
                EnableInvertHeading = false;
                FilterLockAlgorithm = 0;
                MarchaRModeHeadland1 = MarchaRModeHeadland.Manual;
                MarchaRModeNormal1 = MarchaRModeNormal.Manual;
                SpeedToActive = 0f;
                SpeedToNoActive = 0f;
                TimeModeManual = 0;
            }
        }

        /// <summary>
        /// Fixed texts of the headland summary, by language index 0 to 3, and the dose unit by unit
        /// system.
        /// </summary>
        public static class Language
        {
            /// <summary>
            /// Each text has variants with the suffixes _ES, _PO and _BR, but not every text has
            /// all of them: L_Cabec_Hect has no _PO variant.
            /// </summary>
            public const string L_Cabec_A = "Area";
            public const string L_Cabec_A_ES = "Área";
            public const string L_Cabec_A_PO = "Área";
            public const string L_Cabec_A_BR = "Area";
            public const string L_Cabec_Hect = "Hectares: ";
            public const string L_Cabec_Hect_ES = "Hectáreas: ";
            /// <summary>
            /// The only _BR variant whose text differs in meaning from its base text.
            /// </summary>
            public const string L_Cabec_Hect_BR = "Acres: ";
            public const string L_Cabec_Perim = "Perimeter: ";
            public const string L_Cabec_Perim_ES = "Perímetro: ";
            public const string L_Cabec_Perim_PO = "Perímetro: ";
            public const string L_Cabec_Perim_BR = "Perimeter: ";
            /// <summary>
            /// Unit suffixes start with a space so they can be appended straight after a number.
            /// Metric and imperial pairs are ha/ac and m/ft.
            /// </summary>
            public const string L_Cabec_Ha = " ha";
            public const string L_Cabec_M = " m";
            public const string L_Cabec_Acres = " ac";
            public const string L_Cabec_Ft = " ft";

            /// <summary>
            /// The dose unit: litres per hectare, or gallons per acre.
            /// </summary>
            public static string GetLetOfUnit(UnitToUse unit)
            {
                // Only Imperial reaches this branch. Metric and any unnamed byte loaded from the
                // registry fall through to the metric unit.
                if (unit == UnitToUse.Imperial)
                {
                    return "Gal/Ac";
                }
                return "L/Ha";
            }
        }

        /// <summary>
        /// Icon names of the message box the main window shows; the images are not in the
        /// repository.
        /// </summary>
        public static class ControlPanelInfo
        {
            /// <summary>
            /// Both start as empty strings. SaveToRegistry never writes them and
            /// GetInfoFromRegistry never reads them, so they are not kept between runs.
            /// </summary>
            public static string ComMappingSection = string.Empty;
            public static string ProjectName = string.Empty;
        }

        /// <summary>
        /// Integer fields are read with Convert.ToInt32. Text such as "1.5" is not an integer and
        /// throws FormatException, which resets every setting.
        /// </summary>
        public static int AlfaPositionY;
        public static float AnchoLabor;
        public static bool BarLightWithAntReal;
        public static int CenterRotationImagesPorcentY;
        /// <summary>
        /// The colour fields hold text for ConvertStringColorToInt. The day and night background
        /// colours start empty in ValoresFabrica.
        /// </summary>
        public static string ColorBackgroundDay;
        public static string ColorBackgroundNight;
        public static string ColorNoZolapado;
        public static string ColorPalygonInProcess;
        public static bool CommDisableMsnFail;
        /// <summary>
        /// Factory value 4.
        /// </summary>
        public static int CorVirCountDivisionSeccion;
        public static bool CorVirProEnableAngularComponent;
        public static float CuMaDistanceToAdd;
        public static float CuMaFactorAjustmentSpeedAngular;
        public static int CuMaSpAnAverageCount;
        public static int CuMaSpAnOffsetIndex;
        public static int CuMaTrayectoryAverageCount;
        public static bool CuToUsedGradeGpsAlways;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int DelayStartToSyncGeneral;
        public static float DesAngular;
        public static float DesDistanceRectToPoint;
        public static bool DiscriminationEnable;
        /// <summary>
        /// Integer with a factory value of 50.
        /// </summary>
        public static int DistanceBetweenNpzzle;
        public static float DistanceMaximumTwoPoint;
        public static float DistanceMinimumTwoPoint;
        public static float DistanceOutReference;
        /// <summary>
        /// Read as a byte and cast to DrifType; the factory value is GlobalDrift.
        /// </summary>
        public static DrifType DrifType1;
        public static string DriveUSB;
        /// <summary>
        /// All the Enable flags of this class are false after ValoresFabrica.
        /// </summary>
        public static bool EnableInfoFabricante;
        public static bool EnableInfoSaveFile;
        public static bool EnableInfoThread;
        public static bool EnableKeyOtherConf;
        public static bool EnableKeyTestSensor;
        public static bool EnableKeysModeModulo;
        public static bool EnableMasterToOffWhitSpeedZero;
        public static bool EnablePanelCorteVirtualInfoTest;
        public static bool EnableSecctionOffWithPlayModeManual;
        public static float ExtendRectaAB;
        public static float FactorAjusteDiscriminacion;
        public static int FactorPositionMachine;
        public static float FactorSolapamiento;
        public static string FileToJob;
        public static bool FilterSpeedZeroEnable;
        public static bool GradeEnableWithSpeed;
        /// <summary>
        /// Factory value 2, and GradeEnableWithSpeed starts true.
        /// </summary>
        public static float GradeSpeedMin;
        /// <summary>
        /// Both average counts start at 5.
        /// </summary>
        public static int GradesAverageCount;
        public static int GradesAverageCountPilot;
        /// <summary>
        /// Four guide styles, each with a width, a colour text and a zoom. The colours all start as
        /// the same text, the widths as 0.4, 0.6, 0.3 and 0.4, and every zoom as 1.
        /// </summary>
        public static float GuiaCurvaAnchoLinea;
        public static string GuiaCurvaColorLinea;
        public static float GuiaCurvaZoomInfo;
        public static float GuiaHeadAnchoLinea;
        public static string GuiaHeadColorLinea;
        public static float GuiaHeadZoomInfo;
        public static float GuiaLineaAnchoLinea;
        public static string GuiaLineaColorLinea;
        public static float GuiaLineaZoomInfo;
        public static float GuiaParallelAnchoLinea;
        public static string GuiaParallelColorLinea;
        public static float GuiaParallelZoomInfo;
        public static float GuieControlDoubleA;
        public static float GuieControlDoubleB;
        public static float GuieControlDoubleC;
        public static bool GuieCorrectionA;
        public static bool GuieCorrectionB;
        public static bool GuieModoA;
        public static bool GuieModoB;
        public static bool GuieModoC;
        public static float HoraAjusteDevice;
        public static float HoraAjusteGPS;
        public static bool HoraToUpdateDevice;
        /// <summary>
        /// Factory value 45, one of the few non-zero integers in the reset.
        /// </summary>
        public static int iApertura;
        public static int iCmPorLedF;
        /// <summary>
        /// Read as an int. Language keeps its texts in four variants, and the factory value is 0.
        /// </summary>
        public static int Idioma;
        /// <summary>
        /// Alpha floats with factory values 1, 0.8 and 0.8. The colour fields after them start as
        /// colour names.
        /// </summary>
        public static float MachineAlfaBar;
        public static float MachineAlfaTractor;
        public static float MachineAlfaTriangle;
        public static string MachineColorBar;
        public static string MachineColorBarB;
        public static string MachineColorTractor;
        public static string MachineColorTriangle;
        public static string MapAppFile;
        public static float MapAppZoomGrf;
        public static bool MapJobEnableMarkAnticipo;
        public static float MapJobFactorAjustmentSpeedAngular;
        public static float MapShpAlfa;
        /// <summary>
        /// These enum fields are saved as a byte cast of their value and read back through
        /// Convert.ToByte, so only values 0 to 255 survive the round trip.
        /// </summary>
        public static ModeLighting ModeLightingMap;
        public static ModeReadInfoGps ModeReadInfoGps1;
        /// <summary>
        /// One of the few flags that start true.
        /// </summary>
        public static bool ModoTrabajoBarra;
        public static ModuleMFRMode ModuleMFRMode1;
        public static ModuleSwichera ModuleSwichera1;
        public static double OffsetAntenaX;
        public static double OffsetAntenaY;
        public static int PercentageScreenAlfaH;
        public static int PercentageScreenAlfaV;
        public static bool PlayStopAutoEnable;
        public static bool PlayStopExternEnable;
        /// <summary>
        /// Port names are text. ValoresFabrica gives all four port names, and ToolMonitorPortName,
        /// the same StringTable.Get result.
        /// </summary>
        public static string PortAntenaNumber;
        /// <summary>
        /// Every port speed starts at 19200.
        /// </summary>
        public static int PortAntenaSpeed;
        public static string PortModuleMFRNumber;
        public static int PortModuleMFRSpeed;
        public static string PortModuleNumber;
        public static int PortModuleSpeed;
        public static string PortModuleSwicheraNumber;
        public static int PortModuleSwicheraSpeed;
        /// <summary>
        /// Shorts, read with Convert.ToInt16. Stored text outside -32768 to 32767 throws
        /// OverflowException and resets every setting.
        /// </summary>
        public static short RegCapacityTank;
        public static short RegLevelMinimumTank;
        public static float RegPorcentToleranceMax;
        public static float RegPorcentToleranceOK;
        public static float SectAnticipoOffTimerMs;
        public static float SectAnticipoOnTimerMs;
        /// <summary>
        /// An integer separate from the array below. Nothing in this class limits it to the 16
        /// entries of SectionsLength, and it starts at 0.
        /// </summary>
        public static int SectionsCount;
        public static bool SectionsEnablePaint;
        /// <summary>
        /// The initializer fixes the array at 16 entries. The load, save and reset loops all run to
        /// SectionsLength.Length, so they follow the array's size, and the registry value names run
        /// from SectionsLength0 to SectionsLength15.
        /// </summary>
        public static float[] SectionsLength = new float[16];
        /// <summary>
        /// ushort, so negative text or text above 65535 fails while loading.
        /// </summary>
        public static ushort SectionsManualBackU16;
        public static float SectionsOverPorcent;
        public static int SectionsOverPorcentMin;
        public static bool SectionsToUse;
        public static bool ShowBigMsnEnable;
        public static bool ShpJobToReferenceToGps;
        public static bool SimulatorAutoRef;
        public static bool SimulatorContinue;
        public static int SoftTurnCount;
        public static float SoftTurnFactor;
        public static SourceHeading SourceHeading1;
        public static int SpeedAverageCount;
        public static bool SpeedManualEnableFuntion;
        public static bool SpeedManualMode;
        public static float SpeedManualValue;
        public static float SpeedUmbralFsz;
        public static float SpeedUmbralMin;
        public static string ToolMonitorPortName;
        public static bool ToolMonitorRunAppEnable;
        public static bool ToRunGpsCar;
        public static bool ToUse3DigitForLong;
        public static int TypeAntena;
        /// <summary>
        /// The only enum read and written as int rather than byte. The factory value is
        /// TypeCuves.NoUseCuve.
        /// </summary>
        public static TypeCuves TypeOfGuie;
        public static int TypeOfZolapamiento;
        /// <summary>
        /// Eight thresholds, one set of four for curves and one for headlands, all 0 at the
        /// factory.
        /// </summary>
        public static float UmbralCurveDistanceToPointMax;
        public static float UmbralCurveDistanceToPointMin;
        public static float UmbralCurveDistanceToRect;
        public static float UmbralCurveGradesToRect;
        public static float UmbralHeadDistanceToPointMax;
        public static float UmbralHeadDistanceToPointMin;
        public static float UmbralHeadDistanceToRect;
        public static float UmbralHeadGradesToRect;
        public static UnitToUse UnitToUse1;
        /// <summary>
        /// Four independent floats, all 0 at the factory. VariDosisManualKeySelected is an int and
        /// also starts at 0.
        /// </summary>
        public static float VariDosisManual;
        public static float VariDosisManual1;
        public static float VariDosisManual2;
        public static float VariDosisManual3;
        public static int VariDosisManualKeySelected;
        public static ModeConsigna VariModeConsigna;
        public static bool VariPanelConsignaManualEnable;
        /// <summary>
        /// uint, so a stored negative number throws OverflowException while loading.
        /// </summary>
        public static uint VersionAppMain;
        /// <summary>
        /// ushort, so its stored text must lie between 0 and 65535.
        /// </summary>
        public static ushort VersionFirmwareModuleSect;
        public static float WaterSupplyPorcentToleranceMax;
        public static float WaterSupplyPorcentToleranceOK;
        public static float Zoom;
        public static float ZoomBandera;
        public static float ZoomMax;
        public static float ZoomMin;
        public static float ZoomMulti;

        /// <summary>
        /// TriggerMsn only decides whether the read failure is shown. A missing key, or an entry
        /// that does not convert, resets every setting to its factory value and saves them under the
        /// same name. A missing entry reads as 0, false or an empty text.
        /// </summary>
        public static void GetInfoFromRegistry(string name, bool TriggerMsn)
        {
            // One try covers the whole load. The first entry that fails stops it, and the fields
            // read before it keep their new values until the catch resets them all.
            try
            {
                // OpenSubKey returns null for a missing key, and the first GetValue below then
                // throws NullReferenceException, which the catch turns into a factory reset. The
                // key is opened read-only, because this method only reads.
                RegistryKey key = Registry.Users.OpenSubKey(name);
                // The string cast throws InvalidCastException when a value has another registry
                // type, such as DWORD; that also lands in the catch. A missing value casts to
                // null, and Convert.ToInt32 of a null string gives 0.
                AlfaPositionY = Convert.ToInt32((string)key.GetValue("AlfaPositionY"));
                // Float text is parsed with the current culture, the same culture Convert.ToString
                // used when SaveToRegistry wrote it. For example, 20 is stored as "20" and reads
                // back as 20 as long as the culture is the same.
                AnchoLabor = Convert.ToSingle((string)key.GetValue("AnchoLabor"));
                // Convert.ToBoolean accepts "True" or "False" in any case, which is what
                // SaveToRegistry writes. Text such as "1" throws FormatException.
                BarLightWithAntReal = Convert.ToBoolean((string)key.GetValue("BarLightWithAntReal"));
                CenterRotationImagesPorcentY = Convert.ToInt32((string)key.GetValue("CenterRotationImagesPorcentY"));
                // Strings use Convert.ToString on the object, with no cast, so any registry type
                // is accepted and a missing value becomes an empty string.
                ColorBackgroundDay = Convert.ToString(key.GetValue("ColorBackgroundDay"));
                ColorBackgroundNight = Convert.ToString(key.GetValue("ColorBackgroundNight"));
                ColorNoZolapado = Convert.ToString(key.GetValue("ColorNoZolapado"));
                ColorPalygonInProcess = Convert.ToString(key.GetValue("ColorPalygonInProcess"));
                CommDisableMsnFail = Convert.ToBoolean((string)key.GetValue("CommDisableMsnFail"));
                CorVirCountDivisionSeccion = Convert.ToInt32((string)key.GetValue("CorVirCountDivisionSeccion"));
                CorVirProEnableAngularComponent = Convert.ToBoolean((string)key.GetValue("CorVirProEnableAngularComponent"));
                CuMaDistanceToAdd = Convert.ToSingle((string)key.GetValue("CuMaDistanceToAdd"));
                CuMaFactorAjustmentSpeedAngular = Convert.ToSingle((string)key.GetValue("CuMaFactorAjustmentSpeedAngular"));
                CuMaSpAnAverageCount = Convert.ToInt32((string)key.GetValue("CuMaSpAnAverageCount"));
                CuMaSpAnOffsetIndex = Convert.ToInt32((string)key.GetValue("CuMaSpAnOffsetIndex"));
                CuMaTrayectoryAverageCount = Convert.ToInt32((string)key.GetValue("CuMaTrayectoryAverageCount"));
                CuToUsedGradeGpsAlways = Convert.ToBoolean((string)key.GetValue("CuToUsedGradeGpsAlways"));
                DelayStartToSyncGeneral = Convert.ToInt32((string)key.GetValue("DelayStartToSyncGeneral"));
                DesAngular = Convert.ToSingle((string)key.GetValue("DesAngular"));
                DesDistanceRectToPoint = Convert.ToSingle((string)key.GetValue("DesDistanceRectToPoint"));
                DiscriminationEnable = Convert.ToBoolean((string)key.GetValue("DiscriminationEnable"));
                DistanceBetweenNpzzle = Convert.ToInt32((string)key.GetValue("DistanceBetweenNpzzle"));
                DistanceMaximumTwoPoint = Convert.ToSingle((string)key.GetValue("DistanceMaximumTwoPoint"));
                DistanceMinimumTwoPoint = Convert.ToSingle((string)key.GetValue("DistanceMinimumTwoPoint"));
                DistanceOutReference = Convert.ToSingle((string)key.GetValue("DistanceOutReference"));
                // Convert.ToByte throws OverflowException for numbers above 255 or below 0. Within
                // that range the number is cast to the enum whether or not a member has it.
                DrifType1 = (DrifType)Convert.ToByte((string)key.GetValue("DrifType1"));
                DriveUSB = Convert.ToString(key.GetValue("DriveUSB"));
                EnableInfoFabricante = Convert.ToBoolean((string)key.GetValue("EnableInfoFabricante"));
                EnableInfoSaveFile = Convert.ToBoolean((string)key.GetValue("EnableInfoSaveFile"));
                EnableInfoThread = Convert.ToBoolean((string)key.GetValue("EnableInfoThread"));
                EnableKeyOtherConf = Convert.ToBoolean((string)key.GetValue("EnableKeyOtherConf"));
                EnableKeyTestSensor = Convert.ToBoolean((string)key.GetValue("EnableKeyTestSensor"));
                EnableKeysModeModulo = Convert.ToBoolean((string)key.GetValue("EnableKeysModeModulo"));
                EnableMasterToOffWhitSpeedZero = Convert.ToBoolean((string)key.GetValue("EnableMasterToOffWhitSpeedZero"));
                EnablePanelCorteVirtualInfoTest = Convert.ToBoolean((string)key.GetValue("EnablePanelCorteVirtualInfoTest"));
                EnableSecctionOffWithPlayModeManual = Convert.ToBoolean((string)key.GetValue("EnableSecctionOffWithPlayModeManual"));
                ExtendRectaAB = Convert.ToSingle((string)key.GetValue("ExtendRectaAB"));
                FactorAjusteDiscriminacion = Convert.ToSingle((string)key.GetValue("FactorAjusteDiscriminacion"));
                FactorPositionMachine = Convert.ToInt32((string)key.GetValue("FactorPositionMachine"));
                FactorSolapamiento = Convert.ToSingle((string)key.GetValue("FactorSolapamiento"));
                FileToJob = Convert.ToString(key.GetValue("FileToJob"));
                FilterSpeedZeroEnable = Convert.ToBoolean((string)key.GetValue("FilterSpeedZeroEnable"));
                GradeEnableWithSpeed = Convert.ToBoolean((string)key.GetValue("GradeEnableWithSpeed"));
                GradeSpeedMin = Convert.ToSingle((string)key.GetValue("GradeSpeedMin"));
                GradesAverageCount = Convert.ToInt32((string)key.GetValue("GradesAverageCount"));
                GradesAverageCountPilot = Convert.ToInt32((string)key.GetValue("GradesAverageCountPilot"));
                GuiaCurvaAnchoLinea = Convert.ToSingle((string)key.GetValue("GuiaCurvaAnchoLinea"));
                GuiaCurvaColorLinea = Convert.ToString(key.GetValue("GuiaCurvaColorLinea"));
                GuiaCurvaZoomInfo = Convert.ToSingle((string)key.GetValue("GuiaCurvaZoomInfo"));
                GuiaHeadAnchoLinea = Convert.ToSingle((string)key.GetValue("GuiaHeadAnchoLinea"));
                GuiaHeadColorLinea = Convert.ToString(key.GetValue("GuiaHeadColorLinea"));
                GuiaHeadZoomInfo = Convert.ToSingle((string)key.GetValue("GuiaHeadZoomInfo"));
                GuiaLineaAnchoLinea = Convert.ToSingle((string)key.GetValue("GuiaLineaAnchoLinea"));
                GuiaLineaColorLinea = Convert.ToString(key.GetValue("GuiaLineaColorLinea"));
                GuiaLineaZoomInfo = Convert.ToSingle((string)key.GetValue("GuiaLineaZoomInfo"));
                GuiaParallelAnchoLinea = Convert.ToSingle((string)key.GetValue("GuiaParallelAnchoLinea"));
                GuiaParallelColorLinea = Convert.ToString(key.GetValue("GuiaParallelColorLinea"));
                GuiaParallelZoomInfo = Convert.ToSingle((string)key.GetValue("GuiaParallelZoomInfo"));
                GuieControlDoubleA = Convert.ToSingle((string)key.GetValue("GuieControlDoubleA"));
                GuieControlDoubleB = Convert.ToSingle((string)key.GetValue("GuieControlDoubleB"));
                GuieControlDoubleC = Convert.ToSingle((string)key.GetValue("GuieControlDoubleC"));
                GuieCorrectionA = Convert.ToBoolean((string)key.GetValue("GuieCorrectionA"));
                GuieCorrectionB = Convert.ToBoolean((string)key.GetValue("GuieCorrectionB"));
                GuieModoA = Convert.ToBoolean((string)key.GetValue("GuieModoA"));
                GuieModoB = Convert.ToBoolean((string)key.GetValue("GuieModoB"));
                GuieModoC = Convert.ToBoolean((string)key.GetValue("GuieModoC"));
                HoraAjusteDevice = Convert.ToSingle((string)key.GetValue("HoraAjusteDevice"));
                HoraAjusteGPS = Convert.ToSingle((string)key.GetValue("HoraAjusteGPS"));
                HoraToUpdateDevice = Convert.ToBoolean((string)key.GetValue("HoraToUpdateDevice"));
                iApertura = Convert.ToInt32((string)key.GetValue("iApertura"));
                iCmPorLedF = Convert.ToInt32((string)key.GetValue("iCmPorLedF"));
                // A missing value gives 0, the same as the factory value.
                Idioma = Convert.ToInt32((string)key.GetValue("Idioma"));
                MachineAlfaBar = Convert.ToSingle((string)key.GetValue("MachineAlfaBar"));
                MachineAlfaTractor = Convert.ToSingle((string)key.GetValue("MachineAlfaTractor"));
                MachineAlfaTriangle = Convert.ToSingle((string)key.GetValue("MachineAlfaTriangle"));
                MachineColorBar = Convert.ToString(key.GetValue("MachineColorBar"));
                MachineColorBarB = Convert.ToString(key.GetValue("MachineColorBarB"));
                MachineColorTractor = Convert.ToString(key.GetValue("MachineColorTractor"));
                MachineColorTriangle = Convert.ToString(key.GetValue("MachineColorTriangle"));
                MapAppFile = Convert.ToString(key.GetValue("MapAppFile"));
                MapAppZoomGrf = Convert.ToSingle((string)key.GetValue("MapAppZoomGrf"));
                MapJobEnableMarkAnticipo = Convert.ToBoolean((string)key.GetValue("MapJobEnableMarkAnticipo"));
                MapJobFactorAjustmentSpeedAngular = Convert.ToSingle((string)key.GetValue("MapJobFactorAjustmentSpeedAngular"));
                MapShpAlfa = Convert.ToSingle((string)key.GetValue("MapShpAlfa"));
                // Like the other enums, read as a byte, so the stored number must fit in 0 to 255
                // for the load to succeed.
                ModeLightingMap = (ModeLighting)Convert.ToByte((string)key.GetValue("ModeLightingMap"));
                ModeReadInfoGps1 = (ModeReadInfoGps)Convert.ToByte((string)key.GetValue("ModeReadInfoGps1"));
                ModoTrabajoBarra = Convert.ToBoolean((string)key.GetValue("ModoTrabajoBarra"));
                ModuleMFRMode1 = (ModuleMFRMode)Convert.ToByte((string)key.GetValue("ModuleMFRMode1"));
                ModuleSwichera1 = (ModuleSwichera)Convert.ToByte((string)key.GetValue("ModuleSwichera1"));
                // Doubles parse the same way as floats, with the current culture.
                OffsetAntenaX = Convert.ToDouble((string)key.GetValue("OffsetAntenaX"));
                OffsetAntenaY = Convert.ToDouble((string)key.GetValue("OffsetAntenaY"));
                PercentageScreenAlfaH = Convert.ToInt32((string)key.GetValue("PercentageScreenAlfaH"));
                PercentageScreenAlfaV = Convert.ToInt32((string)key.GetValue("PercentageScreenAlfaV"));
                PlayStopAutoEnable = Convert.ToBoolean((string)key.GetValue("PlayStopAutoEnable"));
                PlayStopExternEnable = Convert.ToBoolean((string)key.GetValue("PlayStopExternEnable"));
                PortAntenaNumber = Convert.ToString(key.GetValue("PortAntenaNumber"));
                PortAntenaSpeed = Convert.ToInt32((string)key.GetValue("PortAntenaSpeed"));
                PortModuleMFRNumber = Convert.ToString(key.GetValue("PortModuleMFRNumber"));
                PortModuleMFRSpeed = Convert.ToInt32((string)key.GetValue("PortModuleMFRSpeed"));
                PortModuleNumber = Convert.ToString(key.GetValue("PortModuleNumber"));
                PortModuleSpeed = Convert.ToInt32((string)key.GetValue("PortModuleSpeed"));
                PortModuleSwicheraNumber = Convert.ToString(key.GetValue("PortModuleSwicheraNumber"));
                PortModuleSwicheraSpeed = Convert.ToInt32((string)key.GetValue("PortModuleSwicheraSpeed"));
                // An out-of-range number here throws OverflowException, not FormatException. The
                // catch treats both the same.
                RegCapacityTank = Convert.ToInt16((string)key.GetValue("RegCapacityTank"));
                RegLevelMinimumTank = Convert.ToInt16((string)key.GetValue("RegLevelMinimumTank"));
                RegPorcentToleranceMax = Convert.ToSingle((string)key.GetValue("RegPorcentToleranceMax"));
                RegPorcentToleranceOK = Convert.ToSingle((string)key.GetValue("RegPorcentToleranceOK"));
                SectAnticipoOffTimerMs = Convert.ToSingle((string)key.GetValue("SectAnticipoOffTimerMs"));
                SectAnticipoOnTimerMs = Convert.ToSingle((string)key.GetValue("SectAnticipoOnTimerMs"));
                SectionsCount = Convert.ToInt32((string)key.GetValue("SectionsCount"));
                SectionsEnablePaint = Convert.ToBoolean((string)key.GetValue("SectionsEnablePaint"));
                // One value per element, named SectionsLength0, SectionsLength1 and so on. A
                // missing element reads as 0 instead of failing.
                for (int i = 0; i < SectionsLength.Length; i++)
                {
                    SectionsLength[i] = Convert.ToSingle((string)key.GetValue("SectionsLength" + i));
                }
                // A stored "-1" throws here, because ushort has no negative values.
                SectionsManualBackU16 = Convert.ToUInt16((string)key.GetValue("SectionsManualBackU16"));
                SectionsOverPorcent = Convert.ToSingle((string)key.GetValue("SectionsOverPorcent"));
                SectionsOverPorcentMin = Convert.ToInt32((string)key.GetValue("SectionsOverPorcentMin"));
                SectionsToUse = Convert.ToBoolean((string)key.GetValue("SectionsToUse"));
                ShowBigMsnEnable = Convert.ToBoolean((string)key.GetValue("ShowBigMsnEnable"));
                ShpJobToReferenceToGps = Convert.ToBoolean((string)key.GetValue("ShpJobToReferenceToGps"));
                SimulatorAutoRef = Convert.ToBoolean((string)key.GetValue("SimulatorAutoRef"));
                SimulatorContinue = Convert.ToBoolean((string)key.GetValue("SimulatorContinue"));
                SoftTurnCount = Convert.ToInt32((string)key.GetValue("SoftTurnCount"));
                SoftTurnFactor = Convert.ToSingle((string)key.GetValue("SoftTurnFactor"));
                SourceHeading1 = (SourceHeading)Convert.ToByte((string)key.GetValue("SourceHeading1"));
                SpeedAverageCount = Convert.ToInt32((string)key.GetValue("SpeedAverageCount"));
                SpeedManualEnableFuntion = Convert.ToBoolean((string)key.GetValue("SpeedManualEnableFuntion"));
                SpeedManualMode = Convert.ToBoolean((string)key.GetValue("SpeedManualMode"));
                SpeedManualValue = Convert.ToSingle((string)key.GetValue("SpeedManualValue"));
                SpeedUmbralFsz = Convert.ToSingle((string)key.GetValue("SpeedUmbralFsz"));
                SpeedUmbralMin = Convert.ToSingle((string)key.GetValue("SpeedUmbralMin"));
                ToolMonitorPortName = Convert.ToString(key.GetValue("ToolMonitorPortName"));
                ToolMonitorRunAppEnable = Convert.ToBoolean((string)key.GetValue("ToolMonitorRunAppEnable"));
                ToRunGpsCar = Convert.ToBoolean((string)key.GetValue("ToRunGpsCar"));
                ToUse3DigitForLong = Convert.ToBoolean((string)key.GetValue("ToUse3DigitForLong"));
                TypeAntena = Convert.ToInt32((string)key.GetValue("TypeAntena"));
                // Read with Convert.ToInt32 to match the int that SaveToRegistry writes for this
                // enum.
                TypeOfGuie = (TypeCuves)Convert.ToInt32((string)key.GetValue("TypeOfGuie"));
                TypeOfZolapamiento = Convert.ToInt32((string)key.GetValue("TypeOfZolapamiento"));
                UmbralCurveDistanceToPointMax = Convert.ToSingle((string)key.GetValue("UmbralCurveDistanceToPointMax"));
                UmbralCurveDistanceToPointMin = Convert.ToSingle((string)key.GetValue("UmbralCurveDistanceToPointMin"));
                UmbralCurveDistanceToRect = Convert.ToSingle((string)key.GetValue("UmbralCurveDistanceToRect"));
                UmbralCurveGradesToRect = Convert.ToSingle((string)key.GetValue("UmbralCurveGradesToRect"));
                UmbralHeadDistanceToPointMax = Convert.ToSingle((string)key.GetValue("UmbralHeadDistanceToPointMax"));
                UmbralHeadDistanceToPointMin = Convert.ToSingle((string)key.GetValue("UmbralHeadDistanceToPointMin"));
                UmbralHeadDistanceToRect = Convert.ToSingle((string)key.GetValue("UmbralHeadDistanceToRect"));
                UmbralHeadGradesToRect = Convert.ToSingle((string)key.GetValue("UmbralHeadGradesToRect"));
                UnitToUse1 = (UnitToUse)Convert.ToByte((string)key.GetValue("UnitToUse1"));
                VariDosisManual = Convert.ToSingle((string)key.GetValue("VariDosisManual"));
                VariDosisManual1 = Convert.ToSingle((string)key.GetValue("VariDosisManual1"));
                VariDosisManual2 = Convert.ToSingle((string)key.GetValue("VariDosisManual2"));
                VariDosisManual3 = Convert.ToSingle((string)key.GetValue("VariDosisManual3"));
                VariDosisManualKeySelected = Convert.ToInt32((string)key.GetValue("VariDosisManualKeySelected"));
                VariModeConsigna = (ModeConsigna)Convert.ToByte((string)key.GetValue("VariModeConsigna"));
                VariPanelConsignaManualEnable = Convert.ToBoolean((string)key.GetValue("VariPanelConsignaManualEnable"));
                // A negative or too large number stops the load here and leads to the reset.
                VersionAppMain = Convert.ToUInt32((string)key.GetValue("VersionAppMain"));
                VersionFirmwareModuleSect = Convert.ToUInt16((string)key.GetValue("VersionFirmwareModuleSect"));
                WaterSupplyPorcentToleranceMax = Convert.ToSingle((string)key.GetValue("WaterSupplyPorcentToleranceMax"));
                WaterSupplyPorcentToleranceOK = Convert.ToSingle((string)key.GetValue("WaterSupplyPorcentToleranceOK"));
                Zoom = Convert.ToSingle((string)key.GetValue("Zoom"));
                ZoomBandera = Convert.ToSingle((string)key.GetValue("ZoomBandera"));
                ZoomMax = Convert.ToSingle((string)key.GetValue("ZoomMax"));
                ZoomMin = Convert.ToSingle((string)key.GetValue("ZoomMin"));
                ZoomMulti = Convert.ToSingle((string)key.GetValue("ZoomMulti"));
                // Nested settings use dotted names of the form Class.Field. They are plain value
                // names in the same key, not subkeys.
                CurvesCreate.ActionFirst = (CurvesCreate.Actions)Convert.ToByte((string)key.GetValue("CurvesCreate.ActionFirst"));
                CurvesCreate.ActionSecond = (CurvesCreate.Actions)Convert.ToByte((string)key.GetValue("CurvesCreate.ActionSecond"));
                CurvesCreate.ActionThird = (CurvesCreate.Actions)Convert.ToByte((string)key.GetValue("CurvesCreate.ActionThird"));
                CurvesCreate.EdgeRoundingMinAngle = Convert.ToSingle((string)key.GetValue("CurvesCreate.EdgeRoundingMinAngle"));
                CurvesCreate.EdgeRoundingRadius = Convert.ToSingle((string)key.GetValue("CurvesCreate.EdgeRoundingRadius"));
                CurvesCreate.LinePointMaxDistance = Convert.ToSingle((string)key.GetValue("CurvesCreate.LinePointMaxDistance"));
                CurvesCreate.PassCountMax = Convert.ToInt32((string)key.GetValue("CurvesCreate.PassCountMax"));
                CurvesCreate.TwoPointMaxDistance = Convert.ToSingle((string)key.GetValue("CurvesCreate.TwoPointMaxDistance"));
                CurvesCreate.UsePrevAsRef = Convert.ToBoolean((string)key.GetValue("CurvesCreate.UsePrevAsRef"));
                CurvesMat.BezierCountSegment = Convert.ToInt32((string)key.GetValue("CurvesMat.BezierCountSegment"));
                CurvesMat.LinePointMaxDistance = Convert.ToSingle((string)key.GetValue("CurvesMat.LinePointMaxDistance"));
                CurvesMat.TwoPointMaxDistance = Convert.ToSingle((string)key.GetValue("CurvesMat.TwoPointMaxDistance"));
                CurvesMat.panelCruveMat = Convert.ToBoolean((string)key.GetValue("CurvesMat.panelCruveMat"));
                MapShp.ModeAddPoint = Convert.ToInt32((string)key.GetValue("MapShp.ModeAddPoint"));
                MarchaR.DistanceMaxInvertToMarchaF = Convert.ToInt32((string)key.GetValue("MarchaR.DistanceMaxInvertToMarchaF"));
                MarchaR.DistanceToGetDirection = Convert.ToSingle((string)key.GetValue("MarchaR.DistanceToGetDirection"));
                MarchaR.EnableInvertHeading = Convert.ToBoolean((string)key.GetValue("MarchaR.EnableInvertHeading"));
                MarchaR.FilterLockAlgorithm = Convert.ToInt32((string)key.GetValue("MarchaR.FilterLockAlgorithm"));
                MarchaR.MarchaRModeHeadland1 = (MarchaRModeHeadland)Convert.ToByte((string)key.GetValue("MarchaR.MarchaRModeHeadland1"));
                MarchaR.MarchaRModeNormal1 = (MarchaRModeNormal)Convert.ToByte((string)key.GetValue("MarchaR.MarchaRModeNormal1"));
                MarchaR.SpeedToActive = Convert.ToSingle((string)key.GetValue("MarchaR.SpeedToActive"));
                MarchaR.SpeedToNoActive = Convert.ToSingle((string)key.GetValue("MarchaR.SpeedToNoActive"));
                MarchaR.TimeModeManual = Convert.ToInt32((string)key.GetValue("MarchaR.TimeModeManual"));
                Menu.ConfMainPage = Convert.ToInt32((string)key.GetValue("Menu.ConfMainPage"));
                Menu.ConfReventaPage = Convert.ToInt32((string)key.GetValue("Menu.ConfReventaPage"));
                Menu.CustomInterfazJob = (CustomInterfaz)Convert.ToByte((string)key.GetValue("Menu.CustomInterfazJob"));
                Menu.PanelInfoMatu_Left = Convert.ToInt32((string)key.GetValue("Menu.PanelInfoMatu_Left"));
                Menu.PanelInfoMatu_Top = Convert.ToInt32((string)key.GetValue("Menu.PanelInfoMatu_Top"));
                Menu.PanelPatronGuideCurve_Left = Convert.ToInt32((string)key.GetValue("Menu.PanelPatronGuideCurve_Left"));
                Menu.PanelPatronGuideCurve_Top = Convert.ToInt32((string)key.GetValue("Menu.PanelPatronGuideCurve_Top"));
                Menu.ShowBarLightErrorModulePilot = Convert.ToBoolean((string)key.GetValue("Menu.ShowBarLightErrorModulePilot"));
                Menu.panelInfoFabricante_Left = Convert.ToInt32((string)key.GetValue("Menu.panelInfoFabricante_Left"));
                Menu.panelInfoFabricante_Top = Convert.ToInt32((string)key.GetValue("Menu.panelInfoFabricante_Top"));
                Menu.panelTestDriftLine_Left = Convert.ToInt32((string)key.GetValue("Menu.panelTestDriftLine_Left"));
                Menu.panelTestDriftLine_Top = Convert.ToInt32((string)key.GetValue("Menu.panelTestDriftLine_Top"));
                ModesPlayStop.SpeedToZero = (ModesPlayStopSpeedZero)Convert.ToByte((string)key.GetValue("ModesPlayStop.SpeedToZero"));
                ModesPlayStop.WithDisHookPilot = Convert.ToBoolean((string)key.GetValue("ModesPlayStop.WithDisHookPilot"));
                ModesPlayStop.WithHookPilot = Convert.ToBoolean((string)key.GetValue("ModesPlayStop.WithHookPilot"));
                ModesWorkSystem.Pilot = Convert.ToBoolean((string)key.GetValue("ModesWorkSystem.Pilot"));
                ModesWorkSystem.PulveControlFlow = Convert.ToBoolean((string)key.GetValue("ModesWorkSystem.PulveControlFlow"));
                ModesWorkSystem.PulveCorteSections = Convert.ToBoolean((string)key.GetValue("ModesWorkSystem.PulveCorteSections"));
                // Byte fields are read with Convert.ToByte, so "256" throws and resets everything.
                MyThreads.AuxCoresNumber = Convert.ToByte((string)key.GetValue("MyThreads.AuxCoresNumber"));
                MyThreads.AuxSleep1 = Convert.ToInt32((string)key.GetValue("MyThreads.AuxSleep1"));
                MyThreads.AuxSleep2 = Convert.ToInt32((string)key.GetValue("MyThreads.AuxSleep2"));
                MyThreads.AuxSleep3 = Convert.ToInt32((string)key.GetValue("MyThreads.AuxSleep3"));
                MyThreads.MultiCoreEnable = Convert.ToBoolean((string)key.GetValue("MyThreads.MultiCoreEnable"));
                MyThreads.ProcessCoresNumber = Convert.ToByte((string)key.GetValue("MyThreads.ProcessCoresNumber"));
                MyThreads.RenderCoresNumber = Convert.ToByte((string)key.GetValue("MyThreads.RenderCoresNumber"));
                MyThreads.RenderSleep1 = Convert.ToInt32((string)key.GetValue("MyThreads.RenderSleep1"));
                MyThreads.RenderSleep2 = Convert.ToInt32((string)key.GetValue("MyThreads.RenderSleep2"));
                MyThreads.RenderSleep3 = Convert.ToInt32((string)key.GetValue("MyThreads.RenderSleep3"));
                PanelsEnable.ControlGuie = Convert.ToBoolean((string)key.GetValue("PanelsEnable.ControlGuie"));
                PanelsEnable.LogTest = Convert.ToBoolean((string)key.GetValue("PanelsEnable.LogTest"));
                PanelsEnable.PatronGuiadoCurves = Convert.ToBoolean((string)key.GetValue("PanelsEnable.PatronGuiadoCurves"));
                PanelsEnable.SimulatorSteer = Convert.ToBoolean((string)key.GetValue("PanelsEnable.SimulatorSteer"));
                Pilot.AjusteLineaGuia = Convert.ToSingle((string)key.GetValue("Pilot.AjusteLineaGuia"));
                Pilot.EnableCode1 = Convert.ToBoolean((string)key.GetValue("Pilot.EnableCode1"));
                Pilot.EnableCode2 = Convert.ToBoolean((string)key.GetValue("Pilot.EnableCode2"));
                Pilot.EnableCode3 = Convert.ToBoolean((string)key.GetValue("Pilot.EnableCode3"));
                Pilot.EnableCode4 = Convert.ToBoolean((string)key.GetValue("Pilot.EnableCode4"));
                Pilot.EnableCode5 = Convert.ToBoolean((string)key.GetValue("Pilot.EnableCode5"));
                Pilot.EnableGetPatronGuideFromModule = Convert.ToBoolean((string)key.GetValue("Pilot.EnableGetPatronGuideFromModule"));
                Pilot.EnableInfoDriftLine = Convert.ToBoolean((string)key.GetValue("Pilot.EnableInfoDriftLine"));
                Pilot.EnableInfoFactory = Convert.ToBoolean((string)key.GetValue("Pilot.EnableInfoFactory"));
                Pilot.EnableLogMsnFFF8P30 = Convert.ToBoolean((string)key.GetValue("Pilot.EnableLogMsnFFF8P30"));
                Pilot.EnableNumberInMsn = Convert.ToBoolean((string)key.GetValue("Pilot.EnableNumberInMsn"));
                // The byte is cast to Pilot.TypePilot without a range check, like the other enum
                // reads.
                Pilot.TypePilot1 = (Pilot.TypePilot)Convert.ToByte((string)key.GetValue("Pilot.TypePilot1"));
                // The last value name in the load that has a three-part path.
                Pilot.PatronGuie.TypeProcess1 = (Pilot.PatronGuie.TypeProcess)Convert.ToByte((string)key.GetValue("Pilot.PatronGuie.TypeProcess1"));
                Rendering.CameraVertAngleConst = Convert.ToSingle((string)key.GetValue("Rendering.CameraVertAngleConst"));
                Rendering.VirtualAntennaCameraGradeGps = Convert.ToBoolean((string)key.GetValue("Rendering.VirtualAntennaCameraGradeGps"));
                Rendering.ZocaloMain1FontSize = Convert.ToSingle((string)key.GetValue("Rendering.ZocaloMain1FontSize"));
                Rendering.ZocaloMain2FontSize = Convert.ToSingle((string)key.GetValue("Rendering.ZocaloMain2FontSize"));
                Timer.BarMs = Convert.ToInt32((string)key.GetValue("Timer.BarMs"));
                Timer.MsnWithoutOkTimeCountMsMax = Convert.ToInt32((string)key.GetValue("Timer.MsnWithoutOkTimeCountMsMax"));
                Timer.Patron = Convert.ToInt32((string)key.GetValue("Timer.Patron"));
                Timer.RMCandVTG = Convert.ToInt32((string)key.GetValue("Timer.RMCandVTG"));
                Timer.SaveMapJobSeg = Convert.ToInt32((string)key.GetValue("Timer.SaveMapJobSeg"));
                Timer.SendMsnNmea2KFastMs = Convert.ToInt32((string)key.GetValue("Timer.SendMsnNmea2KFastMs"));
                Timer.SendMsnNmea2KGpdMs = Convert.ToInt32((string)key.GetValue("Timer.SendMsnNmea2KGpdMs"));
                Timer.ShpJobMs = Convert.ToInt32((string)key.GetValue("Timer.ShpJobMs"));
                Timer.SimUpdate = Convert.ToInt32((string)key.GetValue("Timer.SimUpdate"));
                Timer.UpdateCorteAllMs = Convert.ToInt32((string)key.GetValue("Timer.UpdateCorteAllMs"));
                // Reached only when every conversion above has succeeded.
                key.Close();
            }
            catch (Exception ex)
            {
                // The message is optional, but the reset and save below run whenever the load
                // fails.
                if (TriggerMsn)
                {
                    // The box takes the key name as its first argument and the exception text as
                    // its second.
                    CMensajeOK cMensajeOK = new CMensajeOK(name, ex.Message);
                    // ShowDialog blocks until the box is closed, so the reset and save wait for
                    // the user.
                    cMensajeOK.ShowDialog();
                    cMensajeOK.Dispose();
                }
                // Defaults come first, so the save overwrites whatever was partly loaded.
                ValoresFabrica();
                // Writes the factory values back under the same name and creates the key if it was
                // missing, so the next load finds a complete key. If this save fails too,
                // SaveToRegistry shows its own message regardless of TriggerMsn.
                SaveToRegistry(name);
            }
        }

        /// <summary>
        /// Writes every field as a string value, under the same names GetInfoFromRegistry reads.
        /// Values already in the key that this list does not name are left in place. The first
        /// exception, such as a key that cannot be created or written to, stops the writing and is
        /// shown in a message box.
        /// </summary>
        public static void SaveToRegistry(string name)
        {
            try
            {
                // CreateSubKey opens the key for writing or creates it.
                RegistryKey key = Registry.Users.CreateSubKey(name);
                // Numbers become text through Convert.ToString with the current culture, which
                // GetInfoFromRegistry also uses to parse them.
                key.SetValue("AlfaPositionY", Convert.ToString(AlfaPositionY));
                key.SetValue("AnchoLabor", Convert.ToString(AnchoLabor));
                // Booleans become "True" or "False", the text Convert.ToBoolean reads back.
                key.SetValue("BarLightWithAntReal", Convert.ToString(BarLightWithAntReal));
                key.SetValue("CenterRotationImagesPorcentY", Convert.ToString(CenterRotationImagesPorcentY));
                // RegistryKey.SetValue throws ArgumentNullException for a null value, so a null
                // string is written as an empty one. After a load the field holds an empty string,
                // not null.
                key.SetValue("ColorBackgroundDay", ColorBackgroundDay ?? string.Empty);
                key.SetValue("ColorBackgroundNight", ColorBackgroundNight ?? string.Empty);
                key.SetValue("ColorNoZolapado", ColorNoZolapado ?? string.Empty);
                key.SetValue("ColorPalygonInProcess", ColorPalygonInProcess ?? string.Empty);
                key.SetValue("CommDisableMsnFail", Convert.ToString(CommDisableMsnFail));
                key.SetValue("CorVirCountDivisionSeccion", Convert.ToString(CorVirCountDivisionSeccion));
                key.SetValue("CorVirProEnableAngularComponent", Convert.ToString(CorVirProEnableAngularComponent));
                key.SetValue("CuMaDistanceToAdd", Convert.ToString(CuMaDistanceToAdd));
                key.SetValue("CuMaFactorAjustmentSpeedAngular", Convert.ToString(CuMaFactorAjustmentSpeedAngular));
                key.SetValue("CuMaSpAnAverageCount", Convert.ToString(CuMaSpAnAverageCount));
                key.SetValue("CuMaSpAnOffsetIndex", Convert.ToString(CuMaSpAnOffsetIndex));
                key.SetValue("CuMaTrayectoryAverageCount", Convert.ToString(CuMaTrayectoryAverageCount));
                key.SetValue("CuToUsedGradeGpsAlways", Convert.ToString(CuToUsedGradeGpsAlways));
                key.SetValue("DelayStartToSyncGeneral", Convert.ToString(DelayStartToSyncGeneral));
                key.SetValue("DesAngular", Convert.ToString(DesAngular));
                key.SetValue("DesDistanceRectToPoint", Convert.ToString(DesDistanceRectToPoint));
                key.SetValue("DiscriminationEnable", Convert.ToString(DiscriminationEnable));
                key.SetValue("DistanceBetweenNpzzle", Convert.ToString(DistanceBetweenNpzzle));
                key.SetValue("DistanceMaximumTwoPoint", Convert.ToString(DistanceMaximumTwoPoint));
                key.SetValue("DistanceMinimumTwoPoint", Convert.ToString(DistanceMinimumTwoPoint));
                key.SetValue("DistanceOutReference", Convert.ToString(DistanceOutReference));
                // The enum is cast to byte first, so the stored text is the number, for example
                // "1" for LocalDrift. Without the cast Convert.ToString would give the member
                // name, which Convert.ToByte could not read back.
                key.SetValue("DrifType1", Convert.ToString((byte)DrifType1));
                key.SetValue("DriveUSB", DriveUSB ?? string.Empty);
                key.SetValue("EnableInfoFabricante", Convert.ToString(EnableInfoFabricante));
                key.SetValue("EnableInfoSaveFile", Convert.ToString(EnableInfoSaveFile));
                key.SetValue("EnableInfoThread", Convert.ToString(EnableInfoThread));
                key.SetValue("EnableKeyOtherConf", Convert.ToString(EnableKeyOtherConf));
                key.SetValue("EnableKeyTestSensor", Convert.ToString(EnableKeyTestSensor));
                key.SetValue("EnableKeysModeModulo", Convert.ToString(EnableKeysModeModulo));
                key.SetValue("EnableMasterToOffWhitSpeedZero", Convert.ToString(EnableMasterToOffWhitSpeedZero));
                key.SetValue("EnablePanelCorteVirtualInfoTest", Convert.ToString(EnablePanelCorteVirtualInfoTest));
                key.SetValue("EnableSecctionOffWithPlayModeManual", Convert.ToString(EnableSecctionOffWithPlayModeManual));
                key.SetValue("ExtendRectaAB", Convert.ToString(ExtendRectaAB));
                key.SetValue("FactorAjusteDiscriminacion", Convert.ToString(FactorAjusteDiscriminacion));
                key.SetValue("FactorPositionMachine", Convert.ToString(FactorPositionMachine));
                key.SetValue("FactorSolapamiento", Convert.ToString(FactorSolapamiento));
                key.SetValue("FileToJob", FileToJob ?? string.Empty);
                key.SetValue("FilterSpeedZeroEnable", Convert.ToString(FilterSpeedZeroEnable));
                key.SetValue("GradeEnableWithSpeed", Convert.ToString(GradeEnableWithSpeed));
                key.SetValue("GradeSpeedMin", Convert.ToString(GradeSpeedMin));
                key.SetValue("GradesAverageCount", Convert.ToString(GradesAverageCount));
                key.SetValue("GradesAverageCountPilot", Convert.ToString(GradesAverageCountPilot));
                key.SetValue("GuiaCurvaAnchoLinea", Convert.ToString(GuiaCurvaAnchoLinea));
                key.SetValue("GuiaCurvaColorLinea", GuiaCurvaColorLinea ?? string.Empty);
                key.SetValue("GuiaCurvaZoomInfo", Convert.ToString(GuiaCurvaZoomInfo));
                key.SetValue("GuiaHeadAnchoLinea", Convert.ToString(GuiaHeadAnchoLinea));
                key.SetValue("GuiaHeadColorLinea", GuiaHeadColorLinea ?? string.Empty);
                key.SetValue("GuiaHeadZoomInfo", Convert.ToString(GuiaHeadZoomInfo));
                key.SetValue("GuiaLineaAnchoLinea", Convert.ToString(GuiaLineaAnchoLinea));
                key.SetValue("GuiaLineaColorLinea", GuiaLineaColorLinea ?? string.Empty);
                key.SetValue("GuiaLineaZoomInfo", Convert.ToString(GuiaLineaZoomInfo));
                key.SetValue("GuiaParallelAnchoLinea", Convert.ToString(GuiaParallelAnchoLinea));
                key.SetValue("GuiaParallelColorLinea", GuiaParallelColorLinea ?? string.Empty);
                key.SetValue("GuiaParallelZoomInfo", Convert.ToString(GuiaParallelZoomInfo));
                key.SetValue("GuieControlDoubleA", Convert.ToString(GuieControlDoubleA));
                key.SetValue("GuieControlDoubleB", Convert.ToString(GuieControlDoubleB));
                key.SetValue("GuieControlDoubleC", Convert.ToString(GuieControlDoubleC));
                key.SetValue("GuieCorrectionA", Convert.ToString(GuieCorrectionA));
                key.SetValue("GuieCorrectionB", Convert.ToString(GuieCorrectionB));
                key.SetValue("GuieModoA", Convert.ToString(GuieModoA));
                key.SetValue("GuieModoB", Convert.ToString(GuieModoB));
                key.SetValue("GuieModoC", Convert.ToString(GuieModoC));
                key.SetValue("HoraAjusteDevice", Convert.ToString(HoraAjusteDevice));
                key.SetValue("HoraAjusteGPS", Convert.ToString(HoraAjusteGPS));
                key.SetValue("HoraToUpdateDevice", Convert.ToString(HoraToUpdateDevice));
                key.SetValue("iApertura", Convert.ToString(iApertura));
                key.SetValue("iCmPorLedF", Convert.ToString(iCmPorLedF));
                key.SetValue("Idioma", Convert.ToString(Idioma));
                key.SetValue("MachineAlfaBar", Convert.ToString(MachineAlfaBar));
                key.SetValue("MachineAlfaTractor", Convert.ToString(MachineAlfaTractor));
                key.SetValue("MachineAlfaTriangle", Convert.ToString(MachineAlfaTriangle));
                key.SetValue("MachineColorBar", MachineColorBar ?? string.Empty);
                key.SetValue("MachineColorBarB", MachineColorBarB ?? string.Empty);
                key.SetValue("MachineColorTractor", MachineColorTractor ?? string.Empty);
                key.SetValue("MachineColorTriangle", MachineColorTriangle ?? string.Empty);
                key.SetValue("MapAppFile", MapAppFile ?? string.Empty);
                key.SetValue("MapAppZoomGrf", Convert.ToString(MapAppZoomGrf));
                key.SetValue("MapJobEnableMarkAnticipo", Convert.ToString(MapJobEnableMarkAnticipo));
                key.SetValue("MapJobFactorAjustmentSpeedAngular", Convert.ToString(MapJobFactorAjustmentSpeedAngular));
                key.SetValue("MapShpAlfa", Convert.ToString(MapShpAlfa));
                // A byte cast as for the other enums, so a value above 255 would be stored in its
                // truncated form.
                key.SetValue("ModeLightingMap", Convert.ToString((byte)ModeLightingMap));
                key.SetValue("ModeReadInfoGps1", Convert.ToString((byte)ModeReadInfoGps1));
                key.SetValue("ModoTrabajoBarra", Convert.ToString(ModoTrabajoBarra));
                key.SetValue("ModuleMFRMode1", Convert.ToString((byte)ModuleMFRMode1));
                key.SetValue("ModuleSwichera1", Convert.ToString((byte)ModuleSwichera1));
                key.SetValue("OffsetAntenaX", Convert.ToString(OffsetAntenaX));
                key.SetValue("OffsetAntenaY", Convert.ToString(OffsetAntenaY));
                key.SetValue("PercentageScreenAlfaH", Convert.ToString(PercentageScreenAlfaH));
                key.SetValue("PercentageScreenAlfaV", Convert.ToString(PercentageScreenAlfaV));
                key.SetValue("PlayStopAutoEnable", Convert.ToString(PlayStopAutoEnable));
                key.SetValue("PlayStopExternEnable", Convert.ToString(PlayStopExternEnable));
                key.SetValue("PortAntenaNumber", PortAntenaNumber ?? string.Empty);
                key.SetValue("PortAntenaSpeed", Convert.ToString(PortAntenaSpeed));
                key.SetValue("PortModuleMFRNumber", PortModuleMFRNumber ?? string.Empty);
                key.SetValue("PortModuleMFRSpeed", Convert.ToString(PortModuleMFRSpeed));
                key.SetValue("PortModuleNumber", PortModuleNumber ?? string.Empty);
                key.SetValue("PortModuleSpeed", Convert.ToString(PortModuleSpeed));
                key.SetValue("PortModuleSwicheraNumber", PortModuleSwicheraNumber ?? string.Empty);
                key.SetValue("PortModuleSwicheraSpeed", Convert.ToString(PortModuleSwicheraSpeed));
                // Shorts are written as signed decimal text, and the reader parses them with
                // Convert.ToInt16.
                key.SetValue("RegCapacityTank", Convert.ToString(RegCapacityTank));
                key.SetValue("RegLevelMinimumTank", Convert.ToString(RegLevelMinimumTank));
                key.SetValue("RegPorcentToleranceMax", Convert.ToString(RegPorcentToleranceMax));
                key.SetValue("RegPorcentToleranceOK", Convert.ToString(RegPorcentToleranceOK));
                key.SetValue("SectAnticipoOffTimerMs", Convert.ToString(SectAnticipoOffTimerMs));
                key.SetValue("SectAnticipoOnTimerMs", Convert.ToString(SectAnticipoOnTimerMs));
                key.SetValue("SectionsCount", Convert.ToString(SectionsCount));
                key.SetValue("SectionsEnablePaint", Convert.ToString(SectionsEnablePaint));
                // Writes SectionsLength0 to SectionsLength15, the names the reading loop expects.
                for (int i = 0; i < SectionsLength.Length; i++)
                {
                    key.SetValue("SectionsLength" + i, Convert.ToString(SectionsLength[i]));
                }
                key.SetValue("SectionsManualBackU16", Convert.ToString(SectionsManualBackU16));
                key.SetValue("SectionsOverPorcent", Convert.ToString(SectionsOverPorcent));
                key.SetValue("SectionsOverPorcentMin", Convert.ToString(SectionsOverPorcentMin));
                key.SetValue("SectionsToUse", Convert.ToString(SectionsToUse));
                key.SetValue("ShowBigMsnEnable", Convert.ToString(ShowBigMsnEnable));
                key.SetValue("ShpJobToReferenceToGps", Convert.ToString(ShpJobToReferenceToGps));
                key.SetValue("SimulatorAutoRef", Convert.ToString(SimulatorAutoRef));
                key.SetValue("SimulatorContinue", Convert.ToString(SimulatorContinue));
                key.SetValue("SoftTurnCount", Convert.ToString(SoftTurnCount));
                key.SetValue("SoftTurnFactor", Convert.ToString(SoftTurnFactor));
                key.SetValue("SourceHeading1", Convert.ToString((byte)SourceHeading1));
                key.SetValue("SpeedAverageCount", Convert.ToString(SpeedAverageCount));
                key.SetValue("SpeedManualEnableFuntion", Convert.ToString(SpeedManualEnableFuntion));
                key.SetValue("SpeedManualMode", Convert.ToString(SpeedManualMode));
                key.SetValue("SpeedManualValue", Convert.ToString(SpeedManualValue));
                key.SetValue("SpeedUmbralFsz", Convert.ToString(SpeedUmbralFsz));
                key.SetValue("SpeedUmbralMin", Convert.ToString(SpeedUmbralMin));
                key.SetValue("ToolMonitorPortName", ToolMonitorPortName ?? string.Empty);
                key.SetValue("ToolMonitorRunAppEnable", Convert.ToString(ToolMonitorRunAppEnable));
                key.SetValue("ToRunGpsCar", Convert.ToString(ToRunGpsCar));
                key.SetValue("ToUse3DigitForLong", Convert.ToString(ToUse3DigitForLong));
                key.SetValue("TypeAntena", Convert.ToString(TypeAntena));
                // Cast to int, not byte, to match the Convert.ToInt32 used when reading.
                key.SetValue("TypeOfGuie", Convert.ToString((int)TypeOfGuie));
                key.SetValue("TypeOfZolapamiento", Convert.ToString(TypeOfZolapamiento));
                key.SetValue("UmbralCurveDistanceToPointMax", Convert.ToString(UmbralCurveDistanceToPointMax));
                key.SetValue("UmbralCurveDistanceToPointMin", Convert.ToString(UmbralCurveDistanceToPointMin));
                key.SetValue("UmbralCurveDistanceToRect", Convert.ToString(UmbralCurveDistanceToRect));
                key.SetValue("UmbralCurveGradesToRect", Convert.ToString(UmbralCurveGradesToRect));
                key.SetValue("UmbralHeadDistanceToPointMax", Convert.ToString(UmbralHeadDistanceToPointMax));
                key.SetValue("UmbralHeadDistanceToPointMin", Convert.ToString(UmbralHeadDistanceToPointMin));
                key.SetValue("UmbralHeadDistanceToRect", Convert.ToString(UmbralHeadDistanceToRect));
                key.SetValue("UmbralHeadGradesToRect", Convert.ToString(UmbralHeadGradesToRect));
                key.SetValue("UnitToUse1", Convert.ToString((byte)UnitToUse1));
                key.SetValue("VariDosisManual", Convert.ToString(VariDosisManual));
                key.SetValue("VariDosisManual1", Convert.ToString(VariDosisManual1));
                key.SetValue("VariDosisManual2", Convert.ToString(VariDosisManual2));
                key.SetValue("VariDosisManual3", Convert.ToString(VariDosisManual3));
                key.SetValue("VariDosisManualKeySelected", Convert.ToString(VariDosisManualKeySelected));
                key.SetValue("VariModeConsigna", Convert.ToString((byte)VariModeConsigna));
                key.SetValue("VariPanelConsignaManualEnable", Convert.ToString(VariPanelConsignaManualEnable));
                // Unsigned values are written as plain decimal text with no sign.
                key.SetValue("VersionAppMain", Convert.ToString(VersionAppMain));
                key.SetValue("VersionFirmwareModuleSect", Convert.ToString(VersionFirmwareModuleSect));
                key.SetValue("WaterSupplyPorcentToleranceMax", Convert.ToString(WaterSupplyPorcentToleranceMax));
                key.SetValue("WaterSupplyPorcentToleranceOK", Convert.ToString(WaterSupplyPorcentToleranceOK));
                key.SetValue("Zoom", Convert.ToString(Zoom));
                key.SetValue("ZoomBandera", Convert.ToString(ZoomBandera));
                key.SetValue("ZoomMax", Convert.ToString(ZoomMax));
                key.SetValue("ZoomMin", Convert.ToString(ZoomMin));
                key.SetValue("ZoomMulti", Convert.ToString(ZoomMulti));
                // Dotted names keep the nested class as a prefix, for example
                // "CurvesCreate.ActionFirst". Each one must be spelled the same here and in
                // GetInfoFromRegistry.
                key.SetValue("CurvesCreate.ActionFirst", Convert.ToString((byte)CurvesCreate.ActionFirst));
                key.SetValue("CurvesCreate.ActionSecond", Convert.ToString((byte)CurvesCreate.ActionSecond));
                key.SetValue("CurvesCreate.ActionThird", Convert.ToString((byte)CurvesCreate.ActionThird));
                key.SetValue("CurvesCreate.EdgeRoundingMinAngle", Convert.ToString(CurvesCreate.EdgeRoundingMinAngle));
                key.SetValue("CurvesCreate.EdgeRoundingRadius", Convert.ToString(CurvesCreate.EdgeRoundingRadius));
                key.SetValue("CurvesCreate.LinePointMaxDistance", Convert.ToString(CurvesCreate.LinePointMaxDistance));
                key.SetValue("CurvesCreate.PassCountMax", Convert.ToString(CurvesCreate.PassCountMax));
                key.SetValue("CurvesCreate.TwoPointMaxDistance", Convert.ToString(CurvesCreate.TwoPointMaxDistance));
                key.SetValue("CurvesCreate.UsePrevAsRef", Convert.ToString(CurvesCreate.UsePrevAsRef));
                key.SetValue("CurvesMat.BezierCountSegment", Convert.ToString(CurvesMat.BezierCountSegment));
                key.SetValue("CurvesMat.LinePointMaxDistance", Convert.ToString(CurvesMat.LinePointMaxDistance));
                key.SetValue("CurvesMat.TwoPointMaxDistance", Convert.ToString(CurvesMat.TwoPointMaxDistance));
                key.SetValue("CurvesMat.panelCruveMat", Convert.ToString(CurvesMat.panelCruveMat));
                key.SetValue("MapShp.ModeAddPoint", Convert.ToString(MapShp.ModeAddPoint));
                key.SetValue("MarchaR.DistanceMaxInvertToMarchaF", Convert.ToString(MarchaR.DistanceMaxInvertToMarchaF));
                key.SetValue("MarchaR.DistanceToGetDirection", Convert.ToString(MarchaR.DistanceToGetDirection));
                key.SetValue("MarchaR.EnableInvertHeading", Convert.ToString(MarchaR.EnableInvertHeading));
                key.SetValue("MarchaR.FilterLockAlgorithm", Convert.ToString(MarchaR.FilterLockAlgorithm));
                key.SetValue("MarchaR.MarchaRModeHeadland1", Convert.ToString((byte)MarchaR.MarchaRModeHeadland1));
                key.SetValue("MarchaR.MarchaRModeNormal1", Convert.ToString((byte)MarchaR.MarchaRModeNormal1));
                key.SetValue("MarchaR.SpeedToActive", Convert.ToString(MarchaR.SpeedToActive));
                key.SetValue("MarchaR.SpeedToNoActive", Convert.ToString(MarchaR.SpeedToNoActive));
                key.SetValue("MarchaR.TimeModeManual", Convert.ToString(MarchaR.TimeModeManual));
                key.SetValue("Menu.ConfMainPage", Convert.ToString(Menu.ConfMainPage));
                key.SetValue("Menu.ConfReventaPage", Convert.ToString(Menu.ConfReventaPage));
                key.SetValue("Menu.CustomInterfazJob", Convert.ToString((byte)Menu.CustomInterfazJob));
                key.SetValue("Menu.PanelInfoMatu_Left", Convert.ToString(Menu.PanelInfoMatu_Left));
                key.SetValue("Menu.PanelInfoMatu_Top", Convert.ToString(Menu.PanelInfoMatu_Top));
                key.SetValue("Menu.PanelPatronGuideCurve_Left", Convert.ToString(Menu.PanelPatronGuideCurve_Left));
                key.SetValue("Menu.PanelPatronGuideCurve_Top", Convert.ToString(Menu.PanelPatronGuideCurve_Top));
                key.SetValue("Menu.ShowBarLightErrorModulePilot", Convert.ToString(Menu.ShowBarLightErrorModulePilot));
                key.SetValue("Menu.panelInfoFabricante_Left", Convert.ToString(Menu.panelInfoFabricante_Left));
                key.SetValue("Menu.panelInfoFabricante_Top", Convert.ToString(Menu.panelInfoFabricante_Top));
                key.SetValue("Menu.panelTestDriftLine_Left", Convert.ToString(Menu.panelTestDriftLine_Left));
                key.SetValue("Menu.panelTestDriftLine_Top", Convert.ToString(Menu.panelTestDriftLine_Top));
                key.SetValue("ModesPlayStop.SpeedToZero", Convert.ToString((byte)ModesPlayStop.SpeedToZero));
                key.SetValue("ModesPlayStop.WithDisHookPilot", Convert.ToString(ModesPlayStop.WithDisHookPilot));
                key.SetValue("ModesPlayStop.WithHookPilot", Convert.ToString(ModesPlayStop.WithHookPilot));
                key.SetValue("ModesWorkSystem.Pilot", Convert.ToString(ModesWorkSystem.Pilot));
                key.SetValue("ModesWorkSystem.PulveControlFlow", Convert.ToString(ModesWorkSystem.PulveControlFlow));
                key.SetValue("ModesWorkSystem.PulveCorteSections", Convert.ToString(ModesWorkSystem.PulveCorteSections));
                key.SetValue("MyThreads.AuxCoresNumber", Convert.ToString(MyThreads.AuxCoresNumber));
                key.SetValue("MyThreads.AuxSleep1", Convert.ToString(MyThreads.AuxSleep1));
                key.SetValue("MyThreads.AuxSleep2", Convert.ToString(MyThreads.AuxSleep2));
                key.SetValue("MyThreads.AuxSleep3", Convert.ToString(MyThreads.AuxSleep3));
                key.SetValue("MyThreads.MultiCoreEnable", Convert.ToString(MyThreads.MultiCoreEnable));
                key.SetValue("MyThreads.ProcessCoresNumber", Convert.ToString(MyThreads.ProcessCoresNumber));
                key.SetValue("MyThreads.RenderCoresNumber", Convert.ToString(MyThreads.RenderCoresNumber));
                key.SetValue("MyThreads.RenderSleep1", Convert.ToString(MyThreads.RenderSleep1));
                key.SetValue("MyThreads.RenderSleep2", Convert.ToString(MyThreads.RenderSleep2));
                key.SetValue("MyThreads.RenderSleep3", Convert.ToString(MyThreads.RenderSleep3));
                key.SetValue("PanelsEnable.ControlGuie", Convert.ToString(PanelsEnable.ControlGuie));
                key.SetValue("PanelsEnable.LogTest", Convert.ToString(PanelsEnable.LogTest));
                key.SetValue("PanelsEnable.PatronGuiadoCurves", Convert.ToString(PanelsEnable.PatronGuiadoCurves));
                key.SetValue("PanelsEnable.SimulatorSteer", Convert.ToString(PanelsEnable.SimulatorSteer));
                key.SetValue("Pilot.AjusteLineaGuia", Convert.ToString(Pilot.AjusteLineaGuia));
                key.SetValue("Pilot.EnableCode1", Convert.ToString(Pilot.EnableCode1));
                key.SetValue("Pilot.EnableCode2", Convert.ToString(Pilot.EnableCode2));
                key.SetValue("Pilot.EnableCode3", Convert.ToString(Pilot.EnableCode3));
                key.SetValue("Pilot.EnableCode4", Convert.ToString(Pilot.EnableCode4));
                key.SetValue("Pilot.EnableCode5", Convert.ToString(Pilot.EnableCode5));
                key.SetValue("Pilot.EnableGetPatronGuideFromModule", Convert.ToString(Pilot.EnableGetPatronGuideFromModule));
                key.SetValue("Pilot.EnableInfoDriftLine", Convert.ToString(Pilot.EnableInfoDriftLine));
                key.SetValue("Pilot.EnableInfoFactory", Convert.ToString(Pilot.EnableInfoFactory));
                key.SetValue("Pilot.EnableLogMsnFFF8P30", Convert.ToString(Pilot.EnableLogMsnFFF8P30));
                key.SetValue("Pilot.EnableNumberInMsn", Convert.ToString(Pilot.EnableNumberInMsn));
                key.SetValue("Pilot.TypePilot1", Convert.ToString((byte)Pilot.TypePilot1));
                key.SetValue("Pilot.PatronGuie.TypeProcess1", Convert.ToString((byte)Pilot.PatronGuie.TypeProcess1));
                key.SetValue("Rendering.CameraVertAngleConst", Convert.ToString(Rendering.CameraVertAngleConst));
                key.SetValue("Rendering.VirtualAntennaCameraGradeGps", Convert.ToString(Rendering.VirtualAntennaCameraGradeGps));
                key.SetValue("Rendering.ZocaloMain1FontSize", Convert.ToString(Rendering.ZocaloMain1FontSize));
                key.SetValue("Rendering.ZocaloMain2FontSize", Convert.ToString(Rendering.ZocaloMain2FontSize));
                key.SetValue("Timer.BarMs", Convert.ToString(Timer.BarMs));
                key.SetValue("Timer.MsnWithoutOkTimeCountMsMax", Convert.ToString(Timer.MsnWithoutOkTimeCountMsMax));
                key.SetValue("Timer.Patron", Convert.ToString(Timer.Patron));
                key.SetValue("Timer.RMCandVTG", Convert.ToString(Timer.RMCandVTG));
                key.SetValue("Timer.SaveMapJobSeg", Convert.ToString(Timer.SaveMapJobSeg));
                key.SetValue("Timer.SendMsnNmea2KFastMs", Convert.ToString(Timer.SendMsnNmea2KFastMs));
                key.SetValue("Timer.SendMsnNmea2KGpdMs", Convert.ToString(Timer.SendMsnNmea2KGpdMs));
                key.SetValue("Timer.ShpJobMs", Convert.ToString(Timer.ShpJobMs));
                key.SetValue("Timer.SimUpdate", Convert.ToString(Timer.SimUpdate));
                key.SetValue("Timer.UpdateCorteAllMs", Convert.ToString(Timer.UpdateCorteAllMs));
                // Closing releases the key handle once every value has been written.
                key.Close();
            }
            catch (Exception ex)
            {
                // This message is always shown, unlike in GetInfoFromRegistry, where the caller
                // can turn it off. The key name is again the first argument.
                CMensajeOK cMensajeOK = new CMensajeOK(name, ex.Message);
                cMensajeOK.ShowDialog();
                cMensajeOK.Dispose();
            }
        }

        /// <summary>
        /// Sets the in-memory values only; SaveToRegistry stores them. Where the code that uses a
        /// setting gives it a starting value, that value is the factory value. The ports get the name
        /// and speed the main window gives an antenna port left unset, and the timers and thread
        /// sleeps are not 0 because the main window divides by them. The rest start at 0, false or
        /// empty.
        /// </summary>
        public static void ValoresFabrica()
        {
            // Only memory changes here. GetInfoFromRegistry follows this call with SaveToRegistry,
            // and any other caller must save as well to keep the values.
            AlfaPositionY = 0;
            AnchoLabor = 20f;
            BarLightWithAntReal = false;
            CenterRotationImagesPorcentY = 0;
            ColorBackgroundDay = string.Empty;
            ColorBackgroundNight = string.Empty;
            // Colour texts are later read by ConvertStringColorToInt. Six hex digits such as these
            // parse with the top byte at 0, so "408040" gives 0x00408040.
            ColorNoZolapado = "408040";
            ColorPalygonInProcess = "77e5b1";
            CommDisableMsnFail = false;
            CorVirCountDivisionSeccion = 4;
            CorVirProEnableAngularComponent = true;
            CuMaDistanceToAdd = 0f;
            // 0.74 is also the factory value of MapJobFactorAjustmentSpeedAngular; the two fields
            // are independent of each other.
            CuMaFactorAjustmentSpeedAngular = 0.74f;
            CuMaSpAnAverageCount = 3;
            CuMaSpAnOffsetIndex = 0;
            CuMaTrayectoryAverageCount = 3;
            CuToUsedGradeGpsAlways = false;
            DelayStartToSyncGeneral = 0;
            DesAngular = 5f;
            DesDistanceRectToPoint = 0.4f;
            DiscriminationEnable = true;
            DistanceBetweenNpzzle = 50;
            DistanceMaximumTwoPoint = 1f;
            DistanceMinimumTwoPoint = 1f;
            DistanceOutReference = 0f;
            DrifType1 = DrifType.GlobalDrift;
            DriveUSB = string.Empty;
            EnableInfoFabricante = false;
            EnableInfoSaveFile = false;
            EnableInfoThread = false;
            EnableKeyOtherConf = false;
            EnableKeyTestSensor = false;
            EnableKeysModeModulo = false;
            EnableMasterToOffWhitSpeedZero = false;
            EnablePanelCorteVirtualInfoTest = false;
            EnableSecctionOffWithPlayModeManual = false;
            ExtendRectaAB = 50f;
            FactorAjusteDiscriminacion = 0f;
            FactorPositionMachine = 0;
            FactorSolapamiento = 0f;
            FileToJob = string.Empty;
            FilterSpeedZeroEnable = false;
            GradeEnableWithSpeed = true;
            GradeSpeedMin = 2f;
            GradesAverageCount = 5;
            GradesAverageCountPilot = 5;
            GuiaCurvaAnchoLinea = 0.4f;
            GuiaCurvaColorLinea = "77e5b1";
            GuiaCurvaZoomInfo = 1f;
            GuiaHeadAnchoLinea = 0.6f;
            GuiaHeadColorLinea = "77e5b1";
            GuiaHeadZoomInfo = 1f;
            GuiaLineaAnchoLinea = 0.3f;
            GuiaLineaColorLinea = "77e5b1";
            GuiaLineaZoomInfo = 1f;
            GuiaParallelAnchoLinea = 0.4f;
            GuiaParallelColorLinea = "77e5b1";
            GuiaParallelZoomInfo = 1f;
            GuieControlDoubleA = 0f;
            GuieControlDoubleB = 0f;
            GuieControlDoubleC = 0f;
            GuieCorrectionA = false;
            GuieCorrectionB = false;
            GuieModoA = false;
            GuieModoB = false;
            GuieModoC = false;
            HoraAjusteDevice = 0f;
            HoraAjusteGPS = 0f;
            HoraToUpdateDevice = false;
            iApertura = 45;
            iCmPorLedF = 0;
            Idioma = 0;
            MachineAlfaBar = 1f;
            MachineAlfaTractor = 0.8f;
            MachineAlfaTriangle = 0.8f;
            // Names that Color.FromName knows, so ConvertStringColorToInt returns their ARGB
            // through ToArgb.
            MachineColorBar = "Green";
            MachineColorBarB = "GreenYellow";
            MachineColorTractor = "Navy";
            MachineColorTriangle = "White";
            MapAppFile = string.Empty;
            MapAppZoomGrf = 1f;
            MapJobEnableMarkAnticipo = false;
            MapJobFactorAjustmentSpeedAngular = 0.74f;
            MapShpAlfa = 0.6f;
            ModeLightingMap = ModeLighting.Day;
            ModeReadInfoGps1 = ModeReadInfoGps.Rs232Nmea;
            ModoTrabajoBarra = true;
            ModuleMFRMode1 = ModuleMFRMode.NoUse;
            ModuleSwichera1 = ModuleSwichera.NoUse;
            OffsetAntenaX = 0;
            OffsetAntenaY = 0;
            PercentageScreenAlfaH = 0;
            PercentageScreenAlfaV = 0;
            PlayStopAutoEnable = false;
            PlayStopExternEnable = false;
            // The same StringTable.Get call is made separately for each of the five port fields.
            PortAntenaNumber = StringTable.Get(1550427527u);
            // 19200 for every port and module speed.
            PortAntenaSpeed = 19200;
            PortModuleMFRNumber = StringTable.Get(1550427527u);
            PortModuleMFRSpeed = 19200;
            PortModuleNumber = StringTable.Get(1550427527u);
            PortModuleSpeed = 19200;
            PortModuleSwicheraNumber = StringTable.Get(1550427527u);
            PortModuleSwicheraSpeed = 19200;
            RegCapacityTank = 0;
            RegLevelMinimumTank = 0;
            RegPorcentToleranceMax = 0f;
            RegPorcentToleranceOK = 0f;
            SectAnticipoOffTimerMs = 0f;
            SectAnticipoOnTimerMs = 0f;
            SectionsCount = 0;
            SectionsEnablePaint = false;
            // Clears all 16 lengths whatever SectionsCount holds; SectionsCount itself starts at
            // 0.
            for (int i = 0; i < SectionsLength.Length; i++)
            {
                SectionsLength[i] = 0f;
            }
            SectionsManualBackU16 = 0;
            // 0.5, while SectionsOverPorcentMin starts at 0.
            SectionsOverPorcent = 0.5f;
            SectionsOverPorcentMin = 0;
            SectionsToUse = false;
            ShowBigMsnEnable = false;
            ShpJobToReferenceToGps = false;
            SimulatorAutoRef = false;
            SimulatorContinue = false;
            SoftTurnCount = 0;
            SoftTurnFactor = 0f;
            SourceHeading1 = SourceHeading.Gps;
            SpeedAverageCount = 0;
            SpeedManualEnableFuntion = false;
            SpeedManualMode = false;
            SpeedManualValue = 0f;
            SpeedUmbralFsz = 0f;
            SpeedUmbralMin = 0f;
            ToolMonitorPortName = StringTable.Get(1550427527u);
            ToolMonitorRunAppEnable = false;
            ToRunGpsCar = false;
            ToUse3DigitForLong = false;
            TypeAntena = 0;
            TypeOfGuie = TypeCuves.NoUseCuve;
            TypeOfZolapamiento = 0;
            UmbralCurveDistanceToPointMax = 0f;
            UmbralCurveDistanceToPointMin = 0f;
            UmbralCurveDistanceToRect = 0f;
            UmbralCurveGradesToRect = 0f;
            UmbralHeadDistanceToPointMax = 0f;
            UmbralHeadDistanceToPointMin = 0f;
            UmbralHeadDistanceToRect = 0f;
            UmbralHeadGradesToRect = 0f;
            UnitToUse1 = UnitToUse.Metric;
            VariDosisManual = 0f;
            VariDosisManual1 = 0f;
            VariDosisManual2 = 0f;
            VariDosisManual3 = 0f;
            VariDosisManualKeySelected = 0;
            VariModeConsigna = ModeConsigna.Manual;
            VariPanelConsignaManualEnable = false;
            VersionAppMain = 0;
            VersionFirmwareModuleSect = 0;
            WaterSupplyPorcentToleranceMax = 0f;
            WaterSupplyPorcentToleranceOK = 0f;
            Zoom = 20.1f;
            ZoomBandera = 0f;
            ZoomMax = 20f;
            ZoomMin = 320f;
            ZoomMulti = 1.3f;
            // At the factory the three curve passes run rounding, then interpolation, then
            // clean-up.
            CurvesCreate.ActionFirst = CurvesCreate.Actions.RoundVertex;
            CurvesCreate.ActionSecond = CurvesCreate.Actions.Interpolate;
            CurvesCreate.ActionThird = CurvesCreate.Actions.CleanUnnecessaryPoints;
            // 5 × π / 180 converts 5 degrees to radians: 5 × 3.14159 / 180 ≈ 0.08727, then
            // narrowed to float.
            CurvesCreate.EdgeRoundingMinAngle = (float)(5 * Math.PI / 180.0);
            CurvesCreate.EdgeRoundingRadius = 20f;
            CurvesCreate.LinePointMaxDistance = 0.35f;
            CurvesCreate.PassCountMax = 100;
            CurvesCreate.TwoPointMaxDistance = 15f;
            CurvesCreate.UsePrevAsRef = true;
            CurvesMat.BezierCountSegment = 0;
            CurvesMat.LinePointMaxDistance = 0.4f;
            CurvesMat.TwoPointMaxDistance = 40f;
            CurvesMat.panelCruveMat = false;
            MapShp.ModeAddPoint = 0;
            Menu.ConfMainPage = 0;
            Menu.ConfReventaPage = 0;
            Menu.CustomInterfazJob = CustomInterfaz.Standard;
            Menu.PanelInfoMatu_Left = 0;
            Menu.PanelInfoMatu_Top = 0;
            Menu.PanelPatronGuideCurve_Left = 0;
            Menu.PanelPatronGuideCurve_Top = 0;
            Menu.ShowBarLightErrorModulePilot = false;
            Menu.panelInfoFabricante_Left = 0;
            Menu.panelInfoFabricante_Top = 0;
            Menu.panelTestDriftLine_Left = 0;
            Menu.panelTestDriftLine_Top = 0;
            ModesPlayStop.SpeedToZero = ModesPlayStopSpeedZero.Disable;
            ModesPlayStop.WithDisHookPilot = false;
            ModesPlayStop.WithHookPilot = false;
            ModesWorkSystem.Pilot = false;
            ModesWorkSystem.PulveControlFlow = false;
            ModesWorkSystem.PulveCorteSections = false;
            // Core counts start at 1 and sleeps at 10, so none of them is 0.
            MyThreads.AuxCoresNumber = 1;
            MyThreads.AuxSleep1 = 10;
            MyThreads.AuxSleep2 = 10;
            MyThreads.AuxSleep3 = 10;
            MyThreads.MultiCoreEnable = false;
            MyThreads.ProcessCoresNumber = 1;
            MyThreads.RenderCoresNumber = 1;
            MyThreads.RenderSleep1 = 10;
            MyThreads.RenderSleep2 = 10;
            MyThreads.RenderSleep3 = 10;
            PanelsEnable.ControlGuie = false;
            PanelsEnable.LogTest = false;
            PanelsEnable.PatronGuiadoCurves = false;
            PanelsEnable.SimulatorSteer = false;
            Pilot.AjusteLineaGuia = 0f;
            Pilot.EnableCode1 = false;
            Pilot.EnableCode2 = false;
            Pilot.EnableCode3 = false;
            Pilot.EnableCode4 = false;
            Pilot.EnableCode5 = false;
            Pilot.EnableGetPatronGuideFromModule = false;
            Pilot.EnableInfoDriftLine = false;
            Pilot.EnableInfoFactory = false;
            Pilot.EnableLogMsnFFF8P30 = false;
            Pilot.EnableNumberInMsn = false;
            Pilot.TypePilot1 = Pilot.TypePilot.CanSteer;
            Pilot.PatronGuie.TypeProcess1 = Pilot.PatronGuie.TypeProcess.New1;
            Rendering.CameraVertAngleConst = 0f;
            Rendering.VirtualAntennaCameraGradeGps = false;
            // -1 for both font sizes, the only negative factory values here.
            Rendering.ZocaloMain1FontSize = -1f;
            Rendering.ZocaloMain2FontSize = -1f;
            // Timers are set after everything else except MarchaR, which is reset last.
            Timer.BarMs = 100;
            // The only timer left at 0.
            Timer.MsnWithoutOkTimeCountMsMax = 0;
            Timer.Patron = 100;
            Timer.RMCandVTG = 100;
            Timer.SaveMapJobSeg = 60;
            Timer.SendMsnNmea2KFastMs = 100;
            Timer.SendMsnNmea2KGpdMs = 1000;
            Timer.ShpJobMs = 100;
            Timer.SimUpdate = 100;
            Timer.UpdateCorteAllMs = 100;
            // The reverse-gear values come last, from the same method that can reset them on their
            // own.
            MarchaR.Default();
        }

        /// <summary>
        /// Colours are stored by name as Color.Name gives them: a known colour's name, such as "Red",
        /// or the hex ARGB digits of any other colour, such as "ff77e5b1". An unknown text gives 0.
        /// </summary>
        public static int ConvertStringColorToInt(string StringColor)
        {
            // For an unknown text Color.FromName does not throw. It returns a colour whose
            // IsKnownColor is false and whose ARGB is 0.
            Color color = Color.FromName(StringColor);
            if (color.IsKnownColor)
            {
                // For example, "Red" returns 0xFFFF0000 as an int. The value is negative because
                // the alpha byte sets the sign bit.
                return color.ToArgb();
            }
            int argb;
            // HexNumber accepts bare digits without a "0x" prefix. Eight digits fill all 32 bits:
            // "ff77e5b1" gives 0xFF77E5B1, read as the negative int -8919631. Fewer digits leave
            // the top bits 0, so "77e5b1" gives 0x0077E5B1. More than eight significant digits
            // overflow, and TryParse returns false.
            if (int.TryParse(StringColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
            {
                return argb;
            }
            // Text that is neither a known name nor bare hex ends here as 0, the same value as
            // Color.FromArgb(0). For example, "#77e5b1" fails because HexNumber does not allow the
            // "#".
            return 0;
        }
    }
}
