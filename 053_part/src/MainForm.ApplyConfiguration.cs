/*
 * Pushes the loaded settings in BackInfoPilot and the other setting classes out to the form's
 * panels, keys and serial ports, and to the static setup of the guidance, curve, map, machine,
 * GPS, virtual-antenna and flow modules. ApplyConfiguration does this in one straight pass. It
 * reads settings, clamps a few of them (zoom and antenna Y offset), and derives flags such as
 * ModeFlags.UseVirtualAntenna and ModeFlags.FlowModuleEnabled that later blocks read, so the order
 * of the blocks matters. Some settings, such as AnchoLabor and the section count and lengths, go
 * to more than one module, so those modules agree only after this method has run. Timer periods in
 * milliseconds become counts of RefreshTimer ticks, and message lists and filters are reloaded
 * from text files in the data directory.
 */
using System;
using _GetStringIdiomaLight;
using _GuruCom;
using _FileFuntions;
using _BackInfoPilot;
using _LinePatron;
using _CurvesMat;
using _CurvesCreate;
using _GnssUtils;
using _MapJobJr;
using _RenderingEngine;
using _GpsHelperComun;
using _NmeaUbloxComSms;
using _BackInfoCanSteer;
using _ShpAppJr;
using _BackInfoShpApp;
using _MachineGl;
using _FlagGl;
using _BackInfoSteerSms;
using _SwicherRs232Com;
using _MapCsv;
using _PatronGuieLine;
using _BackInfoSectSyncro;
using _SimuGPSsms;
using _LicenseMax10Dll;
using _MasterFlowRs232Com;
using _MessageBoxGl;
using _VirtualAntenna;
using _ToolMonitorRunApp;
using _SectClassAux;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Takes no arguments and returns nothing; every result is a side effect on static setup
    /// objects, form controls or the settings themselves, since Zoom, OffsetAntenaY and TypeOfGuie
    /// can be rewritten. An exception from a byte conversion or a zero divisor stops it part way,
    /// so the blocks before that point are applied and the rest keep their previous values.
    /// </summary>
    private void ApplyConfiguration()
    {
        UpdateSectionWidths();
        // DrifType1 is reset to the default value of DrifType on every call, whatever it held
        // before.
        _BackInfoPilot.BackInfoPilot.DrifType1 = default(_BackInfoPilot.BackInfoPilot.DrifType);
        // Panel visibility follows the enable flags. ControlPanelInfo2, Panel2 and Panel7 also
        // take their screen position from the Menu settings, while the other panels keep whatever
        // position they already have.
        ControlPanelInfo2.Visible = _BackInfoPilot.BackInfoPilot.PanelsEnable.ControlGuie;
        ControlPanelInfo2.Left = _BackInfoPilot.BackInfoPilot.Menu.PanelInfoMatu_Left;
        ControlPanelInfo2.Top = _BackInfoPilot.BackInfoPilot.Menu.PanelInfoMatu_Top;
        ControlPanelInfo3.Visible = _BackInfoPilot.BackInfoPilot.PanelsEnable.PatronGuiadoCurves;
        Panel2.Visible = _BackInfoPilot.BackInfoPilot.EnableInfoFabricante;
        Panel2.Location = new System.Drawing.Point(_BackInfoPilot.BackInfoPilot.Menu.panelInfoFabricante_Left, _BackInfoPilot.BackInfoPilot.Menu.panelInfoFabricante_Top);
        Panel7.Visible = _BackInfoPilot.BackInfoPilot.Pilot.EnableInfoDriftLine;
        Panel7.Location = new System.Drawing.Point(_BackInfoPilot.BackInfoPilot.Menu.panelTestDriftLine_Left, _BackInfoPilot.BackInfoPilot.Menu.panelTestDriftLine_Top);
        Panel3.Visible = _BackInfoPilot.BackInfoPilot.EnablePanelCorteVirtualInfoTest;
        Panel6.Visible = _BackInfoPilot.BackInfoPilot.EnableInfoThread;
        ControlPanelInfo1.Visible = _BackInfoPilot.BackInfoPilot.PanelsEnable.SimulatorSteer;
        // Four strings are fetched by number from the language table and stored in
        // LocalizedStrings fields named after the number, so string 400 goes to Text400.
        LocalizedStrings.Text400 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(400);
        LocalizedStrings.Text401 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(401);
        LocalizedStrings.Text420 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(420);
        LocalizedStrings.Text721 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(721);
        // Each of these three calls fills the list passed by ref from a fixed file name in
        // AppState.DataDirectory, using the selected language BackInfoPilot.Idioma.
        _FileFuntions.FileFuntions.GetListStringFromFile(ref _GuruCom.GuruCom.AGC.ListMESSAGES_E, _BackInfoPilot.BackInfoPilot.Idioma, AppState.DataDirectory + "AGC_MESSAGESv1.txt");
        _FileFuntions.FileFuntions.GetListStringFromFile(ref _GuruCom.GuruCom.AGC.ListSTEERING_MESSAGE_E, _BackInfoPilot.BackInfoPilot.Idioma, AppState.DataDirectory + "STEERING_MESSAGES_v1.txt");
        _FileFuntions.FileFuntions.GetListStringFromFile(ref _GuruCom.GuruCom.AGS.ListSTEERING_ENGAGE_STATE_E, _BackInfoPilot.BackInfoPilot.Idioma, AppState.DataDirectory + "STEERING_ENGAGE_STATE_v1.txt");
        // The filter list is cleared before it is refilled, so a second call to ApplyConfiguration
        // does not stack another copy of the entries; a number repeated inside the file is still
        // added twice.
        _GuruCom.GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Clear();
        // This overload returns a string array whose entries are parsed one by one below.
        string[] array = _FileFuntions.FileFuntions.GetListStringFromFile(AppState.DataDirectory + "AGC_MESSAGE_STEERING_MESSAGE_E_Listfilter.txt", 0);
        for (int i = 0; i < array.Length; i++)
        {
            // Convert.ToByte parses each entry as a number from 0 to 255 and the result is cast to
            // the message enum, so an entry "12" adds the member with value 12. A blank or
            // non-numeric entry throws FormatException and a value such as 300 throws
            // OverflowException, which ends the method before the later settings are applied.
            _GuruCom.GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Add((_GuruCom.GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E)System.Convert.ToByte(array[i]));
        }
        _GuruCom.GuruCom.ListFilterAGC_MESSAGES_E.Clear();
        array = _FileFuntions.FileFuntions.GetListStringFromFile(AppState.DataDirectory + "AGC_MESSAGES_Listfilter.txt", 0);
        for (int j = 0; j < array.Length; j++)
        {
            // Same parsing as the loop above, with the same exceptions on bad entries, into the
            // second filter list.
            _GuruCom.GuruCom.ListFilterAGC_MESSAGES_E.Add((_GuruCom.GuruCom.AGC.AGC_MESSAGES_E)System.Convert.ToByte(array[j]));
        }
        _GuruCom.GuruCom.EnableModule = _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot;
        Panel5.Visible = _BackInfoPilot.BackInfoPilot.Pilot.EnableInfoFactory;
        // GradesAverageCount feeds both this count and GpsHelperComun's AverageCountMap further
        // down, so one setting drives both.
        _GuruCom.GuruCom.Setup.DegreesAverageCount = _BackInfoPilot.BackInfoPilot.GradesAverageCount;
        // The NMEA 2000 reader is turned off first and turned back on only when GPS data comes
        // over NMEA 2000.
        _GuruCom.GuruCom.Nmea2Read.Enable = false;
        if (AppState.ReadInfoGpsMode == _BackInfoPilot.BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS)
        {
            _GuruCom.GuruCom.Nmea2Read.Enable = true;
        }
        // LinePatron, CurvesMat, MapJobJr, MapCsv and FlagGl all get AppState.WorkDirectory as
        // their path, while NmeaUbloxComSms and ShpAppJr get AppState.DataDirectory.
        _LinePatron.LinePatron.Setup.PathWorks = AppState.WorkDirectory;
        // The same AnchoLabor setting is also given to CurvesMat, CurvesCreate, PatronGuieLine,
        // MapJobJr, MachineGl and masterFlowPort further down.
        _LinePatron.LinePatron.Setup.AnchoLabor = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        _LinePatron.LinePatron.Setup.AspectHead.Widht = _BackInfoPilot.BackInfoPilot.GuiaHeadAnchoLinea;
        // Colours are stored as strings, turned into an int by ConvertStringColorToInt and read by
        // Color.FromArgb(int) as a packed ARGB value, so the top byte is the alpha and an int
        // whose top byte is 0 gives a fully transparent colour.
        _LinePatron.LinePatron.Setup.AspectHead.Color1 = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.GuiaHeadColorLinea));
        _LinePatron.LinePatron.Setup.AspectHead.ZoomInfo = _BackInfoPilot.BackInfoPilot.GuiaHeadZoomInfo;
        _LinePatron.LinePatron.Setup.AspectLine.Widht = _BackInfoPilot.BackInfoPilot.GuiaLineaAnchoLinea;
        _LinePatron.LinePatron.Setup.AspectLine.Color1 = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.GuiaLineaColorLinea));
        _LinePatron.LinePatron.Setup.AspectLine.ZoomInfo = _BackInfoPilot.BackInfoPilot.GuiaLineaZoomInfo;
        _LinePatron.LinePatron.Setup.AspectParalell.Widht = _BackInfoPilot.BackInfoPilot.GuiaParallelAnchoLinea;
        _LinePatron.LinePatron.Setup.AspectParalell.Color1 = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.GuiaParallelColorLinea));
        _LinePatron.LinePatron.Setup.AspectParalell.ZoomInfo = _BackInfoPilot.BackInfoPilot.GuiaParallelZoomInfo;
        _LinePatron.LinePatron.Setup.Head.DistanceToRect = _BackInfoPilot.BackInfoPilot.UmbralHeadDistanceToRect;
        _LinePatron.LinePatron.Setup.Head.DistanceToPointMin = _BackInfoPilot.BackInfoPilot.UmbralHeadDistanceToPointMin;
        _LinePatron.LinePatron.Setup.Head.DistanceToPointMax = _BackInfoPilot.BackInfoPilot.UmbralHeadDistanceToPointMax;
        _LinePatron.LinePatron.Setup.Head.GradesToRect = _BackInfoPilot.BackInfoPilot.UmbralHeadGradesToRect;
        // With pattern guidance on, the guide extension depends on how the pattern was made. A
        // New1 pattern gets no extension. Reload1 and Reload2 use ExtendRectaAB. Any other process
        // type leaves ExtendGuie at its previous value.
        if (ModeFlags.PatternGuideEnabled)
        {
            switch (_BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    _LinePatron.LinePatron.Setup.ExtendGuie = 0f;
                    break;
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                    _LinePatron.LinePatron.Setup.ExtendGuie = _BackInfoPilot.BackInfoPilot.ExtendRectaAB;
                    break;
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                    _LinePatron.LinePatron.Setup.ExtendGuie = _BackInfoPilot.BackInfoPilot.ExtendRectaAB;
                    break;
            }
        }
        else
        {
            // With pattern guidance off the extension is ExtendRectaAB whatever the process type
            // is.
            _LinePatron.LinePatron.Setup.ExtendGuie = _BackInfoPilot.BackInfoPilot.ExtendRectaAB;
        }
        _CurvesMat.CurvesMat.Setup.AnchoLine = _BackInfoPilot.BackInfoPilot.GuiaCurvaAnchoLinea;
        _CurvesMat.CurvesMat.Setup.AspectPatron.Color1 = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.GuiaCurvaColorLinea));
        // CurvesMat reuses GuiaParallelColorLinea, the same setting LinePatron uses for its
        // parallels, so one setting colours parallels in both modules.
        _CurvesMat.CurvesMat.Setup.AspectParalell.Color1 = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.GuiaParallelColorLinea));
        _CurvesMat.CurvesMat.Setup.AnchoLabor = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        _CurvesMat.CurvesMat.Setup.LinePointMaxDistance = _BackInfoPilot.BackInfoPilot.CurvesMat.LinePointMaxDistance;
        _CurvesMat.CurvesMat.Setup.TwoPointMaxDistance = _BackInfoPilot.BackInfoPilot.CurvesMat.TwoPointMaxDistance;
        _CurvesMat.CurvesMat.PathWorks = AppState.WorkDirectory;
        Panel8.Visible = _BackInfoPilot.BackInfoPilot.CurvesMat.panelCruveMat;
        // CurvesCreate takes its own thresholds from BackInfoPilot.CurvesCreate, separate from the
        // CurvesMat values above that carry the same names.
        _CurvesCreate.CurvesCreate.Setup.EdgeRoundingMinAngle = _BackInfoPilot.BackInfoPilot.CurvesCreate.EdgeRoundingMinAngle;
        _CurvesCreate.CurvesCreate.Setup.TwoPointMaxDistance = _BackInfoPilot.BackInfoPilot.CurvesCreate.TwoPointMaxDistance;
        _CurvesCreate.CurvesCreate.Setup.LinePointMaxDistance = _BackInfoPilot.BackInfoPilot.CurvesCreate.LinePointMaxDistance;
        _CurvesCreate.CurvesCreate.Setup.ActionFirst = _BackInfoPilot.BackInfoPilot.CurvesCreate.ActionFirst;
        _CurvesCreate.CurvesCreate.Setup.ActionSecond = _BackInfoPilot.BackInfoPilot.CurvesCreate.ActionSecond;
        _CurvesCreate.CurvesCreate.Setup.ActionThird = _BackInfoPilot.BackInfoPilot.CurvesCreate.ActionThird;
        _CurvesCreate.CurvesCreate.Setup.AnchoLabor = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        _CurvesCreate.CurvesCreate.Setup.EdgeRoundingRadius = _BackInfoPilot.BackInfoPilot.CurvesCreate.EdgeRoundingRadius;
        // The names differ across the assignment here: CountCurvesMax takes PassCountMax and
        // UsePrevAsPattern takes UsePrevAsRef.
        _CurvesCreate.CurvesCreate.Setup.CountCurvesMax = _BackInfoPilot.BackInfoPilot.CurvesCreate.PassCountMax;
        _CurvesCreate.CurvesCreate.Setup.UsePrevAsPattern = _BackInfoPilot.BackInfoPilot.CurvesCreate.UsePrevAsRef;
        // The simulator reference is a fixed point written in the code and set on every call
        // regardless of settings; in replay mode the end of this method also loads the replay
        // map's centre into SimuGPSsms.
        _GnssUtils.GnssUtils.LLApointD simulatorReference = new _GnssUtils.GnssUtils.LLApointD(-25.459619, -49.317303, 934.0);
        _GnssUtils.GnssUtils.SIMULATORUpdateLLAref(simulatorReference);
        _GpsHelperComun.GpsHelperComun.Setup.Degree.EnableWithSpeed = _BackInfoPilot.BackInfoPilot.GradeEnableWithSpeed;
        _GpsHelperComun.GpsHelperComun.Setup.Degree.SpeedMin = _BackInfoPilot.BackInfoPilot.GradeSpeedMin;
        _GpsHelperComun.GpsHelperComun.Setup.Degree.AverageCountMap = _BackInfoPilot.BackInfoPilot.GradesAverageCount;
        _GpsHelperComun.GpsHelperComun.Setup.Degree.AverageCountPilot = _BackInfoPilot.BackInfoPilot.GradesAverageCountPilot;
        // Antenna height, offsets and roll come from the configuration of the steering controller
        // selected by the pilot type.
        switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1)
        {
            case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer:
                // CanSteer steering stores the height in millimetres, so 2500 gives 2.5 m.
                _GpsHelperComun.GpsHelperComun.Setup.AntennaHight = (float)_BackInfoCanSteer.BackInfoCanSteer.AntennaHeight / 1000f;
                // CanSteer offsets are stored in millimetres with 32000 as zero, so 32500 gives
                // +0.5 m and 31000 gives -1.0 m.
                _GpsHelperComun.GpsHelperComun.Setup.SetOffsetAntena(((float)_BackInfoCanSteer.BackInfoCanSteer.AntennaOffsetFromCenter - 32000f) / 1000f);
                _GpsHelperComun.GpsHelperComun.Setup.SetOffsetImplement(((float)_BackInfoCanSteer.BackInfoCanSteer.ImplementOffsetFromCenter - 32000f) / 1000f);
                _GpsHelperComun.GpsHelperComun.Setup.SetRollEnable(true);
                break;
            case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms:
                // SteerSms steering stores signed millimetres with no bias, so -300 gives -0.3 m.
                // Roll is turned off here. Any other pilot type leaves the height, offsets and roll
                // as they were before.
                _GpsHelperComun.GpsHelperComun.Setup.AntennaHight = (float)_BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16 / 1000f;
                _GpsHelperComun.GpsHelperComun.Setup.SetOffsetAntena((float)_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16 / 1000f);
                _GpsHelperComun.GpsHelperComun.Setup.SetOffsetImplement((float)_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16 / 1000f);
                _GpsHelperComun.GpsHelperComun.Setup.SetRollEnable(false);
                break;
        }
        _NmeaUbloxComSms.NmeaUbloxComSms.Setup.PathWorks = AppState.DataDirectory;
        // The antenna port takes its name and baud rate from settings; SerialPort does not accept
        // a new PortName while open, so this assumes the port is closed at this point.
        NmeaMessages.serialPort1.PortName = _BackInfoPilot.BackInfoPilot.PortAntenaNumber;
        NmeaMessages.serialPort1.BaudRate = _BackInfoPilot.BackInfoPilot.PortAntenaSpeed;
        // Zoom is kept between 20 and 320 and written back to the setting: 15 becomes 20.1 and 400
        // becomes 320, while exactly 20 passes unchanged because the test is strict.
        if (_BackInfoPilot.BackInfoPilot.Zoom < 20f)
        {
            _BackInfoPilot.BackInfoPilot.Zoom = 20.1f;
        }
        if (_BackInfoPilot.BackInfoPilot.Zoom > 320f)
        {
            _BackInfoPilot.BackInfoPilot.Zoom = 320f;
        }
        // StateRatio holds the clamped zoom and later feeds MapJobJr.ZoomGeneral, so the clamp has
        // to come first.
        StateRatio = _BackInfoPilot.BackInfoPilot.Zoom;
        // Only the size of OffsetAntenaY is tested; num drops the sign, but the setting keeps its
        // sign unless it is clamped.
        double num = _BackInfoPilot.BackInfoPilot.OffsetAntenaY;
        num = System.Math.Abs(num);
        // Above 10 the setting itself is overwritten with +10.0, so both 12 and -12 leave
        // OffsetAntenaY at 10.0, the value VirtualAntenna.Setup.OffsetVertical then reads.
        if (num > 10.0)
        {
            num = 10.0;
            _BackInfoPilot.BackInfoPilot.OffsetAntenaY = 10.0;
        }
        // The virtual antenna is used only when the offset size is above 0.1: 0.05 leaves it off
        // and 0.5 turns it on. MapJobJr.Setup.ToUseVirtualAntenna reads this flag further down, so
        // it must be set first.
        ModeFlags.UseVirtualAntenna = false;
        if (num > 0.1)
        {
            ModeFlags.UseVirtualAntenna = true;
            if (num < 1.0)
            {
                num = 1.0;
            }
        }
        // The guide line adjustment is shown with two decimals, 1.5 as "1.50", using the current
        // culture's decimal separator.
        GlLabel6.Text = _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString("0.00");
        // Button1 and LogoPictureBox share one flag, so they are shown or hidden together.
        Button1.Visible = _BackInfoPilot.BackInfoPilot.EnableKeyOtherConf;
        LogoPictureBox.Visible = _BackInfoPilot.BackInfoPilot.EnableKeyOtherConf;
        // From here on the steering controller's messages are queued for the report.
        MessageQueue.RefreshPending = true;
        // When the manual speed function is off, manual speed mode is forced off and its two keys
        // are hidden; when it is on, the keys' visibility is left as it was.
        if (!_BackInfoPilot.BackInfoPilot.SpeedManualEnableFuntion)
        {
            _BackInfoPilot.BackInfoPilot.SpeedManualMode = false;
            KeySimpleGl28.Visible = false;
            KeySimpleGl29.Visible = false;
        }
        _MapCsv.MapCsv.PathWorks = AppState.WorkDirectory;
        _PatronGuieLine.PatronGuieLine.AnchoLabor = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        _PatronGuieLine.PatronGuieLine.Apertura = _BackInfoPilot.BackInfoPilot.iApertura;
        // The "no curve" guide type is not kept. It is replaced by the spiral type and
        // saved back to the settings.
        if (_BackInfoPilot.BackInfoPilot.TypeOfGuie == TypesPoint.TypeCuves.NoUseCuve)
        {
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Spirals;
        }
        _MapJobJr.MapJobJr.PathWorks = AppState.WorkDirectory;
        _MapJobJr.MapJobJr.WidthWork = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        // ZoomGeneral reads StateRatio, so MapJobJr gets the zoom after the 20 to 320 clamp.
        _MapJobJr.MapJobJr.ZoomGeneral = StateRatio;
        _MapJobJr.MapJobJr.ToReferenceToGps = _BackInfoPilot.BackInfoPilot.ShpJobToReferenceToGps;
        _MapJobJr.MapJobJr.DesDistanceRectToPoint = _BackInfoPilot.BackInfoPilot.DesDistanceRectToPoint;
        _MapJobJr.MapJobJr.DistanceMinimumTwoPoint = _BackInfoPilot.BackInfoPilot.DistanceMinimumTwoPoint;
        _MapJobJr.MapJobJr.DistanceMaximumTwoPoint = _BackInfoPilot.BackInfoPilot.DistanceMaximumTwoPoint;
        _MapJobJr.MapJobJr.ColorNoOverlap = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.ColorNoZolapado));
        _MapJobJr.MapJobJr.ColorPolygonInProcess = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.ColorPalygonInProcess));
        _MapJobJr.MapJobJr.FactorOverlap = _BackInfoPilot.BackInfoPilot.FactorSolapamiento;
        _MapJobJr.MapJobJr.FactorAjusteDiscriminacion = _BackInfoPilot.BackInfoPilot.FactorAjusteDiscriminacion;
        // EnableAllScreen is the inverse of DiscriminationEnable: with discrimination on,
        // all-screen is off.
        _MapJobJr.MapJobJr.EnableAllScreen = !_BackInfoPilot.BackInfoPilot.DiscriminationEnable;
        _MapJobJr.MapJobJr.Alfa = _BackInfoPilot.BackInfoPilot.MapShpAlfa;
        _MapJobJr.MapJobJr.TypeOfZolapamiento = _BackInfoPilot.BackInfoPilot.TypeOfZolapamiento;
        _MapJobJr.MapJobJr.DesAngular = _BackInfoPilot.BackInfoPilot.DesAngular;
        _MapJobJr.MapJobJr.SectionsEnablePaint = _BackInfoPilot.BackInfoPilot.SectionsEnablePaint;
        _MapJobJr.MapJobJr.Setup.AnticipoOnTimerMs = _BackInfoPilot.BackInfoPilot.SectAnticipoOnTimerMs;
        _MapJobJr.MapJobJr.Setup.AnticipoOffTimerMs = _BackInfoPilot.BackInfoPilot.SectAnticipoOffTimerMs;
        _MapJobJr.MapJobJr.MapJobEnableMarkAnticipo = _BackInfoPilot.BackInfoPilot.MapJobEnableMarkAnticipo;
        _MapJobJr.MapJobJr.Setup.EnableAngularComponent = _BackInfoPilot.BackInfoPilot.CorVirProEnableAngularComponent;
        // Set from the flag worked out from the antenna Y offset above.
        _MapJobJr.MapJobJr.Setup.ToUseVirtualAntenna = ModeFlags.UseVirtualAntenna;
        _MapJobJr.MapJobJr.SpAnAverageCount = _BackInfoPilot.BackInfoPilot.CuMaSpAnAverageCount;
        _MapJobJr.MapJobJr.TrajectoryAverageCount = _BackInfoPilot.BackInfoPilot.CuMaTrayectoryAverageCount;
        _MapJobJr.MapJobJr.FactorAjustmentSpeedAngular = _BackInfoPilot.BackInfoPilot.MapJobFactorAjustmentSpeedAngular;
        // ModeAddPoint is cast to MapJobJr's ModeAddPoint enum, so the stored number selects the
        // member with that value; a number with no matching member is still accepted by the cast.
        _MapJobJr.MapJobJr.Setup.ModeAddPoint1 = (_MapJobJr.MapJobJr.ModeAddPoint)_BackInfoPilot.BackInfoPilot.MapShp.ModeAddPoint;
        _MapJobJr.MapJobJr.Setup.FactoOverlapNozzle = _BackInfoPilot.BackInfoPilot.SectionsOverPorcent;
        // The stored spacing is divided by 100 as a float, so 50 becomes 0.5 and 35 becomes 0.35.
        _MapJobJr.MapJobJr.Setup.DistanceBetweenNozzle = (float)_BackInfoPilot.BackInfoPilot.DistanceBetweenNpzzle / 100f;
        // MapJobJr here and MachineGl further down are given the same SectionsCount and
        // SectionsLength.
        _MapJobJr.MapJobJr.UpdateSectionsLists(_BackInfoPilot.BackInfoPilot.SectionsCount, _BackInfoPilot.BackInfoPilot.SectionsLength);
        _ShpAppJr.ShpAppJr.PathWorks = AppState.DataDirectory;
        // The map image size follows the size of the miniMap control at the time of the call.
        _ShpAppJr.ShpAppJr.SizeImage = miniMap.Size;
        _ShpAppJr.ShpAppJr.DosisCol = _BackInfoShpApp.BackInfoShpApp.ColumnaDosis;
        _ShpAppJr.ShpAppJr.ZoomGrf = _BackInfoPilot.BackInfoPilot.MapAppZoomGrf;
        // Outside replay the application map is referenced to the centre and not to the GPS;
        // during replay both flags keep the values they already had.
        if (!ModeFlags.ReplayActive)
        {
            _ShpAppJr.ShpAppJr.ToReferenceToGps = false;
            _ShpAppJr.ShpAppJr.ToReferenceToCentro = true;
        }
        _ShpAppJr.ShpAppJr.DosisNoColor = _BackInfoShpApp.BackInfoShpApp.DosisNoColor;
        _ShpAppJr.ShpAppJr.MaxDistanceToDraw = _BackInfoShpApp.BackInfoShpApp.MaxDistanceToDrawStop;
        _MachineGl.MachineGl.AnchoLabor = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        _MachineGl.MachineGl.ColorTractor = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.MachineColorTractor));
        _MachineGl.MachineGl.ColorTriangle = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.MachineColorTriangle));
        _MachineGl.MachineGl.ColorBarA = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.MachineColorBar));
        _MachineGl.MachineGl.ColorBarB = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.MachineColorBarB));
        _MachineGl.MachineGl.AlfaTractor = _BackInfoPilot.BackInfoPilot.MachineAlfaTractor;
        _MachineGl.MachineGl.AlfaTriangle = _BackInfoPilot.BackInfoPilot.MachineAlfaTriangle;
        _MachineGl.MachineGl.AlfaBar = _BackInfoPilot.BackInfoPilot.MachineAlfaBar;
        _MachineGl.MachineGl.SectionsUpdateLists(_BackInfoPilot.BackInfoPilot.SectionsCount, _BackInfoPilot.BackInfoPilot.SectionsLength);
        _FlagGl.FlagGl.PathWorks = AppState.WorkDirectory;
        // The flag drawing uses a fixed scale, transparency 0.7 and colours written in the code,
        // not taken from settings.
        _FlagGl.FlagGl.FactorScale = 0.1f;
        _FlagGl.FlagGl.AlfaBanderin = 0.7f;
        _FlagGl.FlagGl.AlfaBase = 0.7f;
        _FlagGl.FlagGl.AlfaMastil = 0.7f;
        _FlagGl.FlagGl.ColorBanderin = System.Drawing.Color.Red;
        _FlagGl.FlagGl.ColorMastil = System.Drawing.Color.Black;
        _FlagGl.FlagGl.ColorBase = System.Drawing.Color.Brown;
        // Each interval is a count of RefreshTimer ticks, made by dividing a period in
        // milliseconds by the tick interval Timer.Patron. The division is integer division and
        // truncates: with Patron = 150, 5000 gives 33 ticks and 300 gives 2. A Patron of zero
        // throws DivideByZeroException. A Patron larger than a period gives 0 ticks.
        RefreshTimer.Interval = _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval5000Ms = 5000 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval3000Ms = 3000 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval2000Ms = 2000 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval1500Ms = 1500 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval1000Ms = 1000 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval500Ms = 500 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        Interval300Ms = 300 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        // The periods taken from settings follow the same tick conversion: BarMs of 300 with
        // Patron 100 gives 3 ticks.
        LightBarInterval = _BackInfoPilot.BackInfoPilot.Timer.BarMs / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        ExecutionRateInterval = _BackInfoPilot.BackInfoPilot.Timer.ShpJobMs / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        GpsFrameInterval = _BackInfoPilot.BackInfoPilot.Timer.RMCandVTG / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        SimulatorReadInterval = _BackInfoPilot.BackInfoPilot.Timer.SimUpdate / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        SectionsUpdateInterval = _BackInfoPilot.BackInfoPilot.Timer.UpdateCorteAllMs / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        // SaveMapJobSeg is in seconds, so it is multiplied by 1000 before the division: 60 s with
        // Patron 150 gives 60000 / 150 = 400 ticks.
        AutoSaveInterval = _BackInfoPilot.BackInfoPilot.Timer.SaveMapJobSeg * 1000 / _BackInfoPilot.BackInfoPilot.Timer.Patron;
        // These two counts divide by MyThreads.AuxSleep1 and not by Timer.Patron, so they are
        // measured in units of that value; 100 ms with AuxSleep1 of 20 gives 5.
        GpsSendInterval = _BackInfoPilot.BackInfoPilot.Timer.SendMsnNmea2KFastMs / _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1;
        PositionSendInterval = _BackInfoPilot.BackInfoPilot.Timer.SendMsnNmea2KGpdMs / _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1;
        sectionCutPanel.UEnableSecctionOffWithPlayModeManual = _BackInfoPilot.BackInfoPilot.EnableSecctionOffWithPlayModeManual;
        // The tank level check is on unless RegLevelMinimumTank is exactly 0, so 0 serves as the
        // off setting.
        ModuleEnableFlags.TankLevelCheckEnabled = true;
        if (_BackInfoPilot.BackInfoPilot.RegLevelMinimumTank == 0)
        {
            ModuleEnableFlags.TankLevelCheckEnabled = false;
        }
        // The tolerance check is off only for exactly 0f; 0.001 keeps it on.
        DoseToleranceState.ToleranceCheckEnabled = true;
        if (_BackInfoPilot.BackInfoPilot.RegPorcentToleranceOK == 0f)
        {
            DoseToleranceState.ToleranceCheckEnabled = false;
        }
        // All three dose keys are switched off first, so at most one is active after the switch: 1
        // selects KeySimpleGl41, 2 KeySimpleGl40 and 3 KeySimpleGl39, while any other number
        // leaves all three off.
        KeySimpleGl41.KeyActive = false;
        KeySimpleGl40.KeyActive = false;
        KeySimpleGl39.KeyActive = false;
        // Each key shows its manual dose with two decimals, 12.5 as "12.50".
        KeySimpleGl41.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual1.ToString("0.00");
        KeySimpleGl40.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual2.ToString("0.00");
        KeySimpleGl39.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual3.ToString("0.00");
        KeySimpleGl41.TimerSetMs = 1200;
        KeySimpleGl40.TimerSetMs = 1200;
        KeySimpleGl39.TimerSetMs = 1200;
        switch (_BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected)
        {
            case 1:
                KeySimpleGl41.KeyActive = true;
                break;
            case 2:
                KeySimpleGl40.KeyActive = true;
                break;
            case 3:
                KeySimpleGl39.KeyActive = true;
                break;
        }
        masterFlowPort.serialPort1.BaudRate = _BackInfoPilot.BackInfoPilot.PortModuleMFRSpeed;
        masterFlowPort.serialPort1.PortName = _BackInfoPilot.BackInfoPilot.PortModuleMFRNumber;
        masterFlowPort.AnchoLabor = _BackInfoPilot.BackInfoPilot.AnchoLabor;
        // The flow resolution is taken from sectionSync as it stands when this runs.
        masterFlowPort.Resolution = sectionSync.FlowResolution;
        // All flow module flags are cleared before the switch. OnlyMaster uses the master
        // function only. OnlyFlow uses the flow function only. MasteAndFlow uses both. Any other
        // mode leaves the module disabled. ModeFlags.FlowModuleEnabled, set here, later decides
        // whether the dose keys are enabled.
        masterFlowPort.EnableModulo = false;
        masterFlowPort.EnableUseMaster = false;
        masterFlowPort.EnableUseFlow = false;
        ModeFlags.FlowModuleEnabled = false;
        switch (_BackInfoPilot.BackInfoPilot.ModuleMFRMode1)
        {
            case _BackInfoPilot.ModuleMFRMode.OnlyMaster:
                masterFlowPort.EnableModulo = true;
                masterFlowPort.EnableUseMaster = true;
                break;
            case _BackInfoPilot.ModuleMFRMode.MasteAndFlow:
                masterFlowPort.EnableModulo = true;
                masterFlowPort.EnableUseMaster = true;
                masterFlowPort.EnableUseFlow = true;
                ModeFlags.FlowModuleEnabled = true;
                break;
            case _BackInfoPilot.ModuleMFRMode.OnlyFlow:
                masterFlowPort.EnableModulo = true;
                masterFlowPort.EnableUseFlow = true;
                ModeFlags.FlowModuleEnabled = true;
                break;
        }
        // The switcher port name and speed are applied in every mode; only EnableModulo depends on
        // ModuleSwichera1 being Active.
        SwitcherComPort.serialPort1.BaudRate = _BackInfoPilot.BackInfoPilot.PortModuleSwicheraSpeed;
        SwitcherComPort.serialPort1.PortName = _BackInfoPilot.BackInfoPilot.PortModuleSwicheraNumber;
        _SwicherRs232Com.SwicherRs232Com.EnableModulo = false;
        if (_BackInfoPilot.BackInfoPilot.ModuleSwichera1 == _BackInfoPilot.ModuleSwichera.Active)
        {
            _SwicherRs232Com.SwicherRs232Com.EnableModulo = true;
        }
        // ToolMonitor gets only its port name and enable flag from settings here.
        ToolMonitor.serialPort1.PortName = _BackInfoPilot.BackInfoPilot.ToolMonitorPortName;
        ToolMonitor.EnableModule = _BackInfoPilot.BackInfoPilot.ToolMonitorRunAppEnable;
        // VirtualAntenna shares CuMaSpAnAverageCount and CuMaTrayectoryAverageCount with MapJobJr,
        // but it takes CuMaFactorAjustmentSpeedAngular where MapJobJr takes
        // MapJobFactorAjustmentSpeedAngular.
        _VirtualAntenna.VirtualAntenna.Setup.EnableReverseDetection = _BackInfoPilot.BackInfoPilot.MarchaR.EnableInvertHeading;
        // OffsetVertical reads the setting after the clamp above, with its sign, so -0.4 is passed
        // as -0.4f.
        _VirtualAntenna.VirtualAntenna.Setup.OffsetVertical = (float)_BackInfoPilot.BackInfoPilot.OffsetAntenaY;
        _VirtualAntenna.VirtualAntenna.Setup.SpeedAngularAverageCount = _BackInfoPilot.BackInfoPilot.CuMaSpAnAverageCount;
        _VirtualAntenna.VirtualAntenna.Setup.FactorAjustmentSpeedAngular = _BackInfoPilot.BackInfoPilot.CuMaFactorAjustmentSpeedAngular;
        _VirtualAntenna.VirtualAntenna.Setup.ResuAzimutRadAverageCount = _BackInfoPilot.BackInfoPilot.CuMaTrayectoryAverageCount;
        _VirtualAntenna.VirtualAntenna.Setup.MaxDistanceAllowedInReverse = _BackInfoPilot.BackInfoPilot.MarchaR.DistanceMaxInvertToMarchaF;
        _VirtualAntenna.VirtualAntenna.Setup.DistanceToGetDirection = _BackInfoPilot.BackInfoPilot.MarchaR.DistanceToGetDirection;
        _VirtualAntenna.VirtualAntenna.Setup.FilterLockAlgorithm = _BackInfoPilot.BackInfoPilot.MarchaR.FilterLockAlgorithm;
        // Only the two listed interface variants change KeySimpleGl38's image, position and size;
        // any other CustomInterfazJob value leaves the key as it was.
        switch (_BackInfoPilot.BackInfoPilot.Menu.CustomInterfazJob)
        {
            case _BackInfoPilot.BackInfoPilot.CustomInterfaz.RendimientoFastAllInOne:
                KeySimpleGl38.BkgndImgName = "FastIcon_v4_xxx_icono_font_chico1.png";
                KeySimpleGl38.Location = new System.Drawing.Point(768, 126);
                KeySimpleGl38.Size = new System.Drawing.Size(94, 84);
                break;
            case _BackInfoPilot.BackInfoPilot.CustomInterfaz.M3TseedV1:
                KeySimpleGl38.BkgndImgName = "Icon_m3tseedv1_garriria1.png";
                KeySimpleGl38.Location = new System.Drawing.Point(663, 536);
                KeySimpleGl38.Size = new System.Drawing.Size(133, 133);
                break;
        }
        ApplyTitleTexts();
        SyncGuideTypeSelection();
        InfoLabel13.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(378);
        // KeySimpleGl14 gets one image when pattern guidance is on and another when it is off.
        if (ModeFlags.PatternGuideEnabled)
        {
            KeySimpleGl14.BkgndImgName = "Botones_garriria_v1_100003.png";
        }
        else
        {
            KeySimpleGl14.BkgndImgName = "Botones_garriria_v1_100001.png";
        }
        UpdateAuxPanelVisibility();
        // The dose and tank keys are enabled and drawn in white when either the dosing or the flow
        // module is on. FlowModuleEnabled was set from ModuleMFRMode1 just above, so this test
        // must come after that switch. Otherwise the keys are greyed, given a different right-hand
        // image and disabled.
        if (ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled)
        {
            KeyInfoGl11.TitleTxtColor0 = _RenderingEngine.SolidColor.White;
            KeyInfoGl11.TitleTxtColor1 = _RenderingEngine.SolidColor.White;
            KeyInfoGl11.ContentTxtColor0 = _RenderingEngine.SolidColor.White;
            KeyInfoGl11.ContentTxtColor1 = _RenderingEngine.SolidColor.White;
            KeyInfoGl11.ForeColor = _RenderingEngine.SolidColor.White;
            KeyInfoGl11.ContentRightImgName0 = "Botones_garriria_v1_100006.png";
            KeyInfoGl11.ContentRightImgName1 = "Botones_garriria_v1_100006.png";
            KeyInfoGl11.Enabled = true;
            KeyInfoGl10.TitleTxtColor0 = _RenderingEngine.SolidColor.White;
            KeyInfoGl10.ContentTxtColor0 = _RenderingEngine.SolidColor.White;
            KeyInfoGl10.ForeColor = _RenderingEngine.SolidColor.White;
            KeyInfoGl10.Enabled = true;
            KeyInfoGl9.Enabled = true;
            WaterTankGl.TitleTxtColor0 = _RenderingEngine.SolidColor.White;
            WaterTankGl.Enabled = true;
        }
        else
        {
            KeyInfoGl11.TitleTxtColor0 = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl11.TitleTxtColor1 = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl11.ContentTxtColor0 = _RenderingEngine.SolidColor.Grey;
            KeyInfoGl11.ContentTxtColor1 = _RenderingEngine.SolidColor.Grey;
            KeyInfoGl11.NormalImgColor0 = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl11.NormalImgColor1 = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl11.ContentRightImgName0 = "Botones_garriria_v1_100009.png";
            KeyInfoGl11.ContentRightImgName1 = "Botones_garriria_v1_100009.png";
            KeyInfoGl11.ForeColor = _RenderingEngine.SolidColor.Grey;
            KeyInfoGl11.Enabled = false;
            KeyInfoGl10.TitleTxtColor0 = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl10.ContentTxtColor0 = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl10.ForeColor = _RenderingEngine.VertGradientColor.Gray2;
            KeyInfoGl10.Enabled = false;
            KeyInfoGl9.Enabled = false;
            WaterTankGl.TitleTxtColor0 = _RenderingEngine.VertGradientColor.Gray2;
            WaterTankGl.Enabled = false;
        }
        // The two status labels take their font sizes from the Rendering settings.
        GlLabel1.FontSize = _BackInfoPilot.BackInfoPilot.Rendering.ZocaloMain1FontSize;
        statusLabel.FontSize = _BackInfoPilot.BackInfoPilot.Rendering.ZocaloMain2FontSize;
        // MessageTimeout is reached through the type name, so this limit is one value shared by
        // every MainForm instance.
        MainForm.MessageTimeout.MaxWithoutOkMs = _BackInfoPilot.BackInfoPilot.Timer.MsnWithoutOkTimeCountMsMax;
        // Imperial and Metric each set their own icon; any other unit value leaves the icon
        // unchanged.
        switch (_BackInfoPilot.BackInfoPilot.UnitToUse1)
        {
            case _BackInfoPilot.BackInfoPilot.UnitToUse.Imperial:
                KeyInfoGl8.ContentRightImgName0 = "Botones_garriria_v1_100047.png";
                break;
            case _BackInfoPilot.BackInfoPilot.UnitToUse.Metric:
                KeyInfoGl8.ContentRightImgName0 = "Botones_garriria_v1_100004.png";
                break;
        }
        CentreGuideGl.ModeBar = _BackInfoPilot.BackInfoPilot.ModoTrabajoBarra;
        // Setting Checked raises CheckedChanged when the value changes, so any handler on these
        // three boxes runs during this call.
        CheckBox3.Checked = _BackInfoPilot.BackInfoPilot.Pilot.EnableCode1;
        CheckBox4.Checked = _BackInfoPilot.BackInfoPilot.Pilot.EnableCode2;
        CheckBox5.Checked = _BackInfoPilot.BackInfoPilot.Pilot.EnableCode3;
        // In replay mode the GPS simulator's reference is the centre of the ShpAppJr map, with Y
        // passed first, X second and altitude 0. It runs last, so it reads the map info as it
        // stands at the end of the method.
        if (ModeFlags.ReplayActive)
        {
            _SimuGPSsms.SimuGPSsms.LoadRef(new _GnssUtils.GnssUtils.LLApointD(_ShpAppJr.ShpAppJr.InfoMap.PointCentralGrade.Y, _ShpAppJr.ShpAppJr.InfoMap.PointCentralGrade.X, 0.0));
        }
    }
}
