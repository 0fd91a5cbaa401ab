/*
 * Loads the active job's guidance pattern from files in the work directory and, in the dual GNSS
 * mode, uploads the matching .bux data to the device. RefreshGuidanceState picks the guide type,
 * loads lines or curves, and sends the device file. Every upload path ends in SendBytesToDevice,
 * which runs a modal transfer dialog and reports errors and large record counts. Other methods
 * build the steering config CAN frame and decode a received frame into an AB line saved as the
 * pattern. Two more push a simulated or fixed NMEA frame into the shared Rs232 fields that the
 * quality and navigation updates read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    #region Pilot
    /// <summary>
    /// On the first call the guide type comes from which files exist; on later calls the stored
    /// TypeOfGuie is kept and only the loading and upload steps run.
    /// </summary>
    private void RefreshGuidanceState(bool FirstTime)
    {
        TypesPoint.TypeCuves tipeOfFile;
        // Every path is WorkDirectory\FileToJob\name. The .mat files drive local loading and
        // FLAG_OPEN_WORK, while the .bux files drive the upload in dual mode.
        string dataFile = AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_saved.mat";
        string loadFile = AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_load.mat";
        bool dataFileExist = File.Exists(dataFile);
        bool loadFileExist = File.Exists(loadFile);
        string dataFileSMS = AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_saved.bux";
        string loadFileSMS = AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_load.bux";
        bool dataFileExistSMS = File.Exists(dataFileSMS);
        bool loadFileExistSMS = File.Exists(loadFileSMS);
        // Reset on each call, so the flag is true only when at least one .mat file exists right
        // now.
        AppState.FLAG_OPEN_WORK = false;
        if (dataFileExist || loadFileExist == true)
        {
            AppState.FLAG_OPEN_WORK = true;
        }

        if (FirstTime == true)
        {
            // In dual mode the user is asked only when both .bux files exist. With one or none,
            // TypeOfGuie keeps its previous value.
            if (ModeFlags.IsMultiGnssDuo)
            {
                if (dataFileExistSMS == true)
                {
                    if (loadFileExistSMS == true)
                    {
                        ModeDialog respuestaType;
                        respuestaType = new ModeDialog();
                        // ShowDialog blocks until the user closes it. XGuie true selects Lines,
                        // anything else selects Curve.
                        respuestaType.ShowDialog();
                        if (respuestaType.XGuie == true)
                        {
                            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Lines;
                        }
                        else
                        {
                            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curve;
                        }
                        respuestaType.Close();
                    }
                }
            }
            else
            {
                // Both files present means the user chooses. Only _saved.mat gives Lines, only
                // _load.mat gives Curve, and neither leaves the type unchanged.
                if ((dataFileExist == true)&&(loadFileExist == true))
                {
                    ModeDialog respuestaType;
                    respuestaType = new ModeDialog();
                    respuestaType.ShowDialog();
                    if (respuestaType.XGuie == true)
                    {
                        _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Lines;
                    }
                    else
                    {
                        _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curve;
                    }
                    respuestaType.Close();
                }
                else if (dataFileExist == true)
                {
                    _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Lines;
                }
                else if (loadFileExist == true)
                {
                    _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curve;
                }
            }

        }
        tipeOfFile = _BackInfoPilot.BackInfoPilot.TypeOfGuie;
        switch (tipeOfFile)
        {
            case TypesPoint.TypeCuves.Lines:
            // Heading is handled exactly like Lines.
            case TypesPoint.TypeCuves.Heading:
                // Any open curve work is closed before the line pattern is loaded.
                _CurvesMat.CurvesMat.CloseWork();
                if (dataFileExist == true)
                {
                    _LinePatron.LinePatron.LoadPatronFromFile(_BackInfoPilot.BackInfoPilot.FileToJob);
                }
                if ((ModeFlags.IsMultiGnssDuo) && (dataFileExistSMS == true))
                {
                    // Ports are disabled for the transfer and then set to true, true, true,
                    // whatever they were before. Points A and B go out before the file, which is
                    // sent with code 411.
                    SetPortsState(false, false, false);
                    SendPatternPoints(_LinePatron.LinePatron.GetPointAFromOrg(), _LinePatron.LinePatron.GetPointBFromOrg());
                    SendFileToDevice(dataFileSMS, 411);
                    SetPortsState(true, true, true);
                }
                break;
            case TypesPoint.TypeCuves.Curve:
                // seriInfo is saved on every curve refresh, even when no _load.mat exists.
                seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);
                if (loadFileExist == true)
                {
                    _CurvesMat.CurvesMat.ProccessFile.LoadListsFromFileParalell(_BackInfoPilot.BackInfoPilot.FileToJob);
                }
                if (ModeFlags.IsMultiGnssDuo)
                {
                    if (loadFileExistSMS == true)
                    {
                        SetPortsState(false, false, false);
                        SendFileToDevice(loadFileSMS, 412);
                        // After a curve upload the segment index restarts at 0. A resend is
                        // flagged only when TypePilot1 equals Nacional.
                        JobSession.Guide.CurrentSegment = 0;
                        if (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1 == _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.Nacional)
                        {
                            JobSession.Guide.ResendPending = true;
                        }
                        SetPortsState(true, true, true);
                    }
                }
                // Runs whether or not a file was loaded above.
                _CurvesMat.CurvesMat.UpdateSegmentToGuie();
                break;
        }

        // Runs for every guide type, including a value that matches neither case.
        JobSession.SpeedPanel.ComputedSpeedCurveGuidance();
    }

    private void SendFileToDevice(string path, int code)
    {
        // The record count shown before the transfer is the byte length divided by SIZE_ABGC_DATA
        // in integer division, so a trailing partial record is not counted.
        byte[] data = _FileFuntions.FileFuntions.GetBytesFromFile(path);
        if (ControlPanelInfo3.Visible)
        {
            ShowDisplayValues(data.Length / (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA, -1);
        }
        SendBytesToDevice(data, code);
    }

    private void SendBytesToDevice(byte[] data, int code)
    {
        // The dialog carries the code, language, PGN and data, and ShowDialog blocks until the
        // transfer ends. On ResuError the message joins localized strings 407 and 415.
        _PilotSendTpFromBuff.PilotSendTpFromBuff sender = new _PilotSendTpFromBuff.PilotSendTpFromBuff(code, _BackInfoPilot.BackInfoPilot.Idioma, _GuruCom.GuruCom.ABGC.PGN_ABGC_DATA, data, "");
        sender.ShowDialog();
        if (sender.ResuError)
        {
            string firstLine = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(407);
            string secondLine = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(415);
            MessageBox.MessageShow("", "", _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), firstLine + " " + secondLine);
        }
        sender.Close();

        // For example, 2400 bytes at 24 bytes per record give 100 records and trigger the warning,
        // while 2399 bytes give 99 and do not.
        int records = data.Length / (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA;
        if (ControlPanelInfo3.Visible)
        {
            ShowDisplayValues(records, -1);
        }
        if (records >= 100)
        {
            string warning = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(419);
            string countText = records.ToString();
            MessageBox.MessageShow("", "", _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), warning + " " + countText);
        }
    }

    private void SendBezierPath(int code)
    {
        // With no cubic pattern nothing is written or sent.
        if (_CurvesCreate.CurvesCreate.GetPatterCurveCubic() == null)
        {
            return;
        }
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(
            _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude,
            _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude,
            _CurvesCreate.CurvesCreate.GetPatterCurveCubic().ToArray());
        // The encoded data overwrites _load.bux before it is sent, so RefreshGuidanceState later
        // finds the same bytes as the curve upload file.
        _FileFuntions.FileFuntions.SaveBytesToFile(data, AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_load.bux");
        SendBytesToDevice(data, code);
    }

    /// <summary>
    /// Null or fewer than 3 points sends nothing. Coefficients are built without smoothing, and
    /// unlike SendBezierPath nothing is saved to disk.
    /// </summary>
    private void SendCurvePoints(int code, TypesPoint.CPointF[] points)
    {
        if (points == null || points.Length < 3)
        {
            return;
        }
        List<_PilotHelper.PilotHelper.CubicCoeficients> coeficients = _CurvesCreate.CurvesCreate.ToCubicCoeficientsWithoutSmooth(points);
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(
            _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude,
            _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude,
            coeficients.ToArray());
        SendBytesToDevice(data, code);
    }

    private void WriteGuideHeader()
    {
        // Two zero shorts fill the 4 bytes, which are handed to EditBytesInFile with 21 on the
        // .bux file that matches the current guide type.
        byte[] header = new byte[4];
        short first = 0;
        short second = 0;
        string path = string.Empty;
        switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)
        {
            case TypesPoint.TypeCuves.Lines:
            case TypesPoint.TypeCuves.Heading:
                path = AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_saved.bux";
                break;
            case TypesPoint.TypeCuves.Curve:
                path = AppState.WorkDirectory + "\\" + _BackInfoPilot.BackInfoPilot.FileToJob + "\\" + "_load.bux";
                break;
        }
        BitConverter.GetBytes(first).CopyTo(header, 0);
        BitConverter.GetBytes(second).CopyTo(header, 2);
        _FileFuntions.FileFuntions.EditBytesInFile(header, 21, path);
        header = _FileFuntions.FileFuntions.GetBytesFromFile(path);
    }

    private void OnGpsFrameTick()
    {
        // Simulator frames are read only once every SimulatorReadInterval ticks. The GGA and RMC handling
        // runs on every tick.
        SimulatorReadCounter++;
        if (SimulatorReadCounter >= SimulatorReadInterval)
        {
            SimulatorReadCounter = 0;
            ReadSimulatorFrames();
        }
        // Each new-frame flag is raised just before the calls that follow it, on every tick.
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew = true;
        UpdateGpsQuality();
        PollGgaFrame();
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew = true;
        UpdateNavigationPoints();
    }

    public void SendSteerConfig()
    {
        byte[] frame = new byte[8];
        // 65535 sets all 16 bits of the mask.
        ushort mask = 65535;
        ushort period = 1000;
        // Pilot heading is reported every 250 against 1000 for GPS. Any other source keeps the 1000
        // default.
        switch (AppState.HeadingSource)
        {
            case _BackInfoPilot.BackInfoPilot.SourceHeading.Gps:
                period = 1000;
                break;
            case _BackInfoPilot.BackInfoPilot.SourceHeading.Pilot:
                period = 250;
                break;
        }
        BitConverter.GetBytes(16774886u).CopyTo(frame, 0);
        BitConverter.GetBytes(mask).CopyTo(frame, 4);
        BitConverter.GetBytes(period).CopyTo(frame, 6);
        CanBus.flexCAN.WriteFrame(_GuruCom.GuruCom.PCFG.PGN_PCFG, _GuruCom.GuruCom.PCFG.SIZE_PCFG, frame);
    }

    public void DecodeGpsFrame(byte[] frame)
    {
        TypesPoint.CPointF pointA = default(TypesPoint.CPointF);
        TypesPoint.CPointF pointB = default(TypesPoint.CPointF);
        _GnssUtils.GnssUtils.LLApointD origin = default(_GnssUtils.GnssUtils.LLApointD);

        // Each value is stored unsigned with an offset. For example, a raw latitude of
        // 1,200,000,000 gives 120 minus 90, which is 30 degrees.
        origin.Latitude = BitConverter.ToUInt32(frame, 7) / 1e+07 - 90d;
        origin.Longitude = BitConverter.ToUInt32(frame, 11) / 1e+07 - 180d;
        origin.Altitude = BitConverter.ToUInt32(frame, 15) / 1000d - 2e+06;

        // The three parameters take 8 bytes each at offsets 74, 82 and 90. The frame therefore
        // needs at least 98 bytes, or BitConverter throws.
        double paramA = ReadSignedFraction(frame, 74);
        FirstLatitudeLabel.Text = "" + paramA.ToString("");
        double paramB = ReadSignedFraction(frame, 82);
        PublicLabel5.Text = "" + paramB.ToString("");
        double paramC = ReadSignedFraction(frame, 90);
        PublicLabel6.Text = "" + paramC.ToString("");

        double displacementX = 0d;
        double displacementY = 0d;
        double heading = 0d;
        // The parameters are turned into a displacement and heading relative to the setup
        // reference position. CanonicalTo2Points then turns these into points A and B, using
        // ExtendRectaAB.
        _CanonicLine.CanonicLine.CanonicalDespl(origin, _GpsHelperComun.GpsHelperComun.Setup.LLAref, paramA, paramB, paramC, ref displacementX, ref displacementY, ref heading);
        DisplacementXLabel.Text = "" + displacementX.ToString("");
        DisplacementYLabel.Text = "" + displacementY.ToString("");
        HeadingLabel.Text = "" + heading.ToString("");

        _CanonicLine.CanonicLine.CanonicalTo2Points(displacementX, displacementY, heading, (double)_BackInfoPilot.BackInfoPilot.ExtendRectaAB, ref pointA, ref pointB);
        PointAXLabel.Text = "" + pointA.X.ToString("");
        PointAYLabel.Text = "" + pointA.Y.ToString("");
        PointBXLabel.Text = "" + pointB.X.ToString("");
        PointBYLabel.Text = "" + pointB.Y.ToString("");
        GpsLatitudeLabel.Text = "" + origin.Latitude.ToString("");
        GpsLongitudeLabel.Text = "" + origin.Longitude.ToString("");
        PublicLabel14.Text = "" + _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude.ToString("");
        PublicLabel15.Text = "" + _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude.ToString("");

        // The decoded line replaces the current pattern and is saved at once.
        _LinePatron.LinePatron.LoadPatronFromTwoPoint(false, pointA, pointB);
        _LinePatron.LinePatron.SavePatronToFile(false);
    }

    /// <summary>
    /// The low two bits of the first uint are the sign flag and the upper 30 bits are the integer
    /// part. The second uint divided by 4.211081216e+09 is added as the fraction. For example, a
    /// first value of 21 gives sign 1 and integer 5, so +5. A first value of 20 gives sign 0, so
    /// −5.
    /// </summary>
    private static double ReadSignedFraction(byte[] frame, int offset)
    {
        uint integerPart = BitConverter.ToUInt32(frame, offset);
        uint sign = integerPart & 3u;
        double value = integerPart >> 2;
        value += BitConverter.ToUInt32(frame, offset + 4) / 4.211081216e+09;
        // Only a sign flag of 0 negates; 1, 2 and 3 all stay positive.
        if (sign == 0u)
        {
            value *= -1d;
        }
        return value;
    }
    #endregion

    #region Comm
    private void FeedGpsFrames()
    {
        // Communication is marked present and a fixed GGA sentence is loaded on every call.
        _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,115739.00,4158.8441367,N,09147.4416929,W,4,13,0.9,255.747,M,-32.00,M,01,0000*6E";
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew = true;
        // Rs232Nmea polls the GGA frame and ISOBus2NmeaGPS counts the comm timeout. Any other mode
        // does neither.
        switch (AppState.ReadInfoGpsMode)
        {
            case (_BackInfoPilot.BackInfoPilot.ModeReadInfoGps.Rs232Nmea):
                PollGgaFrame();
                break;
            case (_BackInfoPilot.BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS):
                CountCommTimeout();
                break;
        }

        UpdateGpsQuality();
        // The RMC sentence is generated from the simulator's demo speed and wheel angle after the
        // quality update. It is then flagged as new for the navigation update.
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = _SimuGPSsms.SimuGPSsms.GetRMCfromSimulator(
            _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_Speed_kph, 
            _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg);
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew = true;
        UpdateNavigationPoints();

    }
    #endregion

}
