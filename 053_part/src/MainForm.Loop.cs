using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using _OpenGL;
using TypesPoint;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// The render thread: one frame per pass while no dialog holds busyDepth, with the render
    /// sleeps of the settings between passes. It ends when IsAutoMode is set: the shutdown paths
    /// set it and join this thread before they set IsBusy for the worker thread.
    /// </summary>
    private void MainLoop()
    {
        if (_BackInfoPilot.BackInfoPilot.MyThreads.MultiCoreEnable)
        {
            _Utility.UtilityJr.CeSetThreadAffinity(_Utility.UtilityJr.GetCurrentThread(), (uint)_BackInfoPilot.BackInfoPilot.MyThreads.RenderCoresNumber);
        }
        while (!IsAutoMode)
        {
            if (busyDepth <= 0)
            {
                DrawFrame();
                Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep1);
            }
            else
            {
                Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep2);
            }
        }
    }

    /// <summary>
    /// One frame: the field scene (coverage, guidance, flags, machine) seen from the camera that
    /// follows the machine, then the key tree on top.
    /// </summary>
    private void DrawFrame()
    {
        JobSession.Instance.Reset();
        try
        {
            // Day or night background; a colour left empty in the settings keeps white by day and
            // black by night.
            string back = _BackInfoPilot.BackInfoPilot.ModeLightingMap == _BackInfoPilot.ModeLighting.Day ? _BackInfoPilot.BackInfoPilot.ColorBackgroundDay : _BackInfoPilot.BackInfoPilot.ColorBackgroundNight;
            OpenGl.colorFondo = string.IsNullOrEmpty(back) ? (_BackInfoPilot.BackInfoPilot.ModeLightingMap == _BackInfoPilot.ModeLighting.Day ? Color.White : Color.Black) : Color.FromName(back);
            OpenGl.PrepareRender();
            if (GuideFlags.Redraw)
            {
                GuideFlags.Redraw = false;
                _MapJobJr.MapJobJr.UpdateDiscriminate();
            }
            CPointF p;
            float heading;
            lock (UpdateLock)
            {
                p = CurveData.PointCurrentAverage;
                heading = CurveData.HeadingCurrentAverage;
            }
            // The camera distance: 793 / (2 tan 12.5) / zoom shows zoom pixels per metre over the
            // 793-pixel high viewport and the 25 degree view of MoveCamara; the 64 m added keep the
            // machine, which MoveCamara places 13 m below the centre of the view, on screen at
            // every zoom the settings allow.
            float zoom = _BackInfoPilot.BackInfoPilot.Zoom;
            float distance = 1788.6f / (zoom > 0f ? zoom : 1f) + 64f;
            // A drag in progress adds its offsets to the kept camera angles.
            OpenGl.MoveCamara(p.X, p.Y, distance, heading, SpeedValue + OffsetX, MinimumHeading + OffsetY);
            _MapJobJr.MapJobJr.DrawAllPolygones(p.X, p.Y, heading);
            switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)
            {
                case TypeCuves.Lines:
                case TypeCuves.Heading:
                    // The passes drawn follow the machine: the nearest pass and its neighbours;
                    // the light bar takes the pass it is on.
                    _LinePatron.LinePatron.UpdateThreeParalell(false);
                    _PatronGuieLine.PatronGuieLine.LoadNewRect(_LinePatron.LinePatron.GetPointAFromCurrent(), _LinePatron.LinePatron.GetPointBFromCurrent(), _LinePatron.LinePatron.Status.PatronInfo.SlopeAbGrades, _LinePatron.LinePatron.Status.PatronInfo.SlopeAbRad);
                    _LinePatron.LinePatron.DrawThreeParalell();
                    _LinePatron.LinePatron.DrawGuieLine();
                    _LinePatron.LinePatron.DrawGuieHead();
                    break;
                case TypeCuves.Curve:
                    // The passes follow the machine, and the light bar takes the segment of the
                    // pass it is on.
                    _CurvesMat.CurvesMat.PointCurrent = p;
                    _CurvesMat.CurvesMat.UpdateSegmentToGuie();
                    _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);
                    _CurvesMat.CurvesMat.DrawAllParallel();
                    if (_CurvesMat.CurvesMat.Status.IsProcessCurve)
                    {
                        _CurvesMat.CurvesMat.DrawCurveInProcess();
                    }
                    break;
            }
            _FlagGl.FlagGl.DrawFlag(heading);
            _MachineGl.MachineGl.DrawMachine(p.X, p.Y, heading, heading);
            MapControl.Render();
            OpenGl.CloseModelView();
        }
        finally
        {
            JobSession.Instance.Set();
        }
    }

    /// <summary>
    /// Places the guide-curve panel where the operator last left it (the technical panel is
    /// placed with the configuration).
    /// </summary>
    private void UpdateInfoPanels()
    {
        ControlPanelInfo3.Left = _BackInfoPilot.BackInfoPilot.Menu.PanelPatronGuideCurve_Left;
        ControlPanelInfo3.Top = _BackInfoPilot.BackInfoPilot.Menu.PanelPatronGuideCurve_Top;
    }

    /// <summary>
    /// After the settings dialog: the info panels go back to their stored places.
    /// </summary>
    private void UpdatePanelsLayout()
    {
        ControlPanelInfo2.Left = _BackInfoPilot.BackInfoPilot.Menu.PanelInfoMatu_Left;
        ControlPanelInfo2.Top = _BackInfoPilot.BackInfoPilot.Menu.PanelInfoMatu_Top;
        UpdateInfoPanels();
    }

    /// <summary>
    /// The applied dose in the general keys: in manual mode the job's manual dose is the target;
    /// in map mode the target comes from the map as the labels paint.
    /// </summary>
    private void UpdateInfoAppliedInGeneralKeys()
    {
        if (_BackInfoPilot.BackInfoPilot.VariModeConsigna == _BackInfoPilot.ModeConsigna.Manual)
        {
            AppState.TargetDose = seriInfo.MainInfoCompu.LoteMap.DosisManual;
        }
        this.GlLabel8.Text = AppState.TargetDose.ToString("0.00");
        this.KeyInfoGl11.Text = AppState.TargetDose.ToString("0.0");
    }

    /// <summary>
    /// Opens the steering controller's configuration dialog for the pilot type in use.
    /// </summary>
    private void ShowSteerConfigDialog()
    {
        switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1)
        {
            case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer:
                PilotCanSteerConfig.PilotConfCanSteerUpdate(_BackInfoPilot.BackInfoPilot.Idioma);
                PilotCanSteerConfig.ShowDialog();
                break;
            case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms:
                CanSteerSmsConfig.ConfCanSteerSmsUpdate(_BackInfoPilot.BackInfoPilot.Idioma);
                CanSteerSmsConfig.ShowDialog();
                break;
        }
    }
}
