using System.Collections.Generic;
using System.Windows.Forms;
using TypesPoint;

public sealed partial class MainForm : Form
{
    private void SaveBezierJob()
    {
        _CurvesMat.CurvesMat.ProccessFile.LoadListsFromFileCur(_BackInfoPilot.BackInfoPilot.FileToJob);
        CPointF[] pattern = _CurvesMat.CurvesMat.Curves.Job.Pattern.ToArray();
        CPointD[] points = new CPointD[pattern.Length];
        int i;
        for (i = 0; i < pattern.Length; i++)
        {
            points[i].X = pattern[i].X;
            points[i].Y = pattern[i].Y;
        }
        List<_PilotHelper.PilotHelper.CubicCoeficients> coeficients = _CurvesCreate.CurvesCreate.ToCubicCoeficients(points);
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, coeficients.ToArray());
        _FileFuntions.FileFuntions.SaveBytesToFile(data, AppState.WorkDirectory + StringTable.ee(1550428136) + _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.ee(1550427099));
    }

    private void LoadOrgPattern()
    {
        string path = AppState.WorkDirectory + StringTable.ee(1550428136) + _BackInfoPilot.BackInfoPilot.FileToJob;
        CPointF[] pattern = _CurvesMat.CurvesMat.Curves.Org.Pattern.ToArray();
        _CurvesCreate.CurvesCreate.SetPatternCurve(pattern, path);
        _CurvesMat.CurvesMat.ProccessFile.LoadListsFromFileParalell(_BackInfoPilot.BackInfoPilot.FileToJob);
    }

    private void SaveLinePattern(CPointF pointA, CPointF pointB)
    {
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetFullLineCanSteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, pointA, pointB);
        _FileFuntions.FileFuntions.SaveBytesToFile(data, AppState.WorkDirectory + StringTable.ee(1550428136) + _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.ee(1550427070));
    }

    private void CreateLinePatternFromAux()
    {
        CPointF pointA = _GeometryGuaja.GeometryGua.GetNewPointOrgAngleInvLong(_GpsHelperComun.GpsHelperComun.Points.Aux, _GpsHelperComun.GpsHelperComun.Heading.ValueMapDegreeAv, _BackInfoPilot.BackInfoPilot.ExtendRectaAB);
        CPointF pointB = _GeometryGuaja.GeometryGua.GetNewPointOrgAngleLong(_GpsHelperComun.GpsHelperComun.Points.Aux, _GpsHelperComun.GpsHelperComun.Heading.ValueMapDegreeAv, _BackInfoPilot.BackInfoPilot.ExtendRectaAB);
        _LinePatron.LinePatron.LoadPatronFromTwoPoint(false, pointA, pointB);
        this.SaveLinePattern(pointA, pointB);
    }

    private void SaveBezierPattern()
    {
        if (_CurvesMat.CurvesMat.Curves.Job.Pattern.Count < 3)
        {
            return;
        }
        List<_PilotHelper.PilotHelper.CubicCoeficients> coeficients = _CurvesCreate.CurvesCreate.ToCubicCoeficientsWithoutSmooth(_CurvesMat.CurvesMat.Curves.Job.Pattern);
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, coeficients.ToArray());
        _FileFuntions.FileFuntions.SaveBytesToFile(data, AppState.WorkDirectory + StringTable.ee(1550428136) + _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.ee(1550427099));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && Components != null)
        {
            Components.Dispose();
        }
        base.Dispose(disposing);
    }
}
