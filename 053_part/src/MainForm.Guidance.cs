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
}
