using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// With two USB keys plugged in, asks which one holds the licence: one key per medium, named by
/// its device as GetID lists it. UseSecondKey is true when the second is tapped.
/// </summary>
public class LicenseChoiceForm : Form
{
    public bool UseSecondKey = false;

    public LicenseChoiceForm()
    {
        this.BackColor = Color.Navy;
        this.ControlBox = false;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.ClientSize = new Size(456, 195);
        AddKey(0);
        AddKey(1);
    }

    void AddKey(int index)
    {
        Button key = new Button();
        key.BackColor = Color.White;
        key.ForeColor = Color.Navy;
        key.Font = new Font("Arial", 22f, FontStyle.Bold);
        key.Location = new Point(3, 3 + index * 96);
        key.Size = new Size(450, 90);
        key.Text = _GetID.GetID.ListItemLic[index].Dsk;
        key.Click += (sender, e) =>
        {
            UseSecondKey = index == 1;
            Close();
        };
        this.Controls.Add(key);
    }
}
