using System.Windows.Forms;
using TypesPoint;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Writes the guide line through A and B to the job's device file, which the caller then
    /// sends to the controller; the points are the job's, from its origin.
    /// </summary>
    private void SendPatternPoints(CPointF pointA, CPointF pointB)
    {
        this.SaveLinePattern(pointA, pointB);
    }

    /// <summary>
    /// The same as SendPatternPoints, for a job reopened with a line.
    /// </summary>
    private void SendLinePoints(CPointF pointA, CPointF pointB)
    {
        this.SendPatternPoints(pointA, pointB);
    }
}
