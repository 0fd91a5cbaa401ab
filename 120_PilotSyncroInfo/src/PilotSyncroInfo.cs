using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;
using _GuruCom;
using _TeclaFPSimple;
using Timer = System.Windows.Forms.Timer;

namespace _PilotSyncroInfo
{
  /// <summary>
  /// Writes parameter pages to the CAN steering controller until the controller has echoed each
  /// one. ListRequest holds the PGNs, worked one after another; ListItems holds the pages. The
  /// dialog closes by itself with ResuOk set once every page is confirmed. The exit key stops,
  /// lists the pages still unconfirmed and leaves ResuOk false.
  /// </summary>
  public class PilotSyncroInfo : Form
  {
    public bool ResuOk;

    public List<ItemRequest> ListRequest;

    public List<ItemParameter> ListItems;

    private int idioma;

    private int pgnIndex;

    private int itemIndex;

    private IContainer components;

    private TeclaFPSimple exitKey;

    private Timer updateTimer;

    private Timer sendTimer;

    private ProgressBar progressBar;

    private Timer requestTimer;

    public GuruCom guruCom1;

    /// <summary>
    /// Timers tick only once the message loop runs, so the caller fills the lists after
    /// construction.
    /// </summary>
    public PilotSyncroInfo(int Caption, int Idioma, string FileFilter)
    {
      ListRequest = new List<ItemRequest>();
      ListItems = new List<ItemParameter>();
      InitializeComponent();
      base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
      idioma = Idioma;
      Text = GetStringIdioma.GetString(Idioma, Caption);
      guruCom1.OpenPort(1u, 128, FileFilter);
      // The configure-page echoes are told apart by the low nibble of their first byte.
      GuruCom.Setup.AdaptToSms = false;
      requestTimer.Enabled = true;
      sendTimer.Enabled = true;
      updateTimer.Enabled = true;
    }

    private void UpdateTimer_Tick(object sender, EventArgs e)
    {
      guruCom1.UpdateEvent();
    }

    private uint CurrentPgn()
    {
      return ListRequest[pgnIndex].Pgn;
    }

    private List<ItemParameter> PendingItems()
    {
      List<ItemParameter> pending = new List<ItemParameter>();
      if (pgnIndex < ListRequest.Count) {
        foreach (ItemParameter item in ListItems) {
          if (item.Pgn == CurrentPgn() && !item.Redy) {
            pending.Add(item);
          }
        }
      }
      return pending;
    }

    /// <summary>
    /// Every 150 ms the next unconfirmed page of the current PGN is written, in turn.
    /// </summary>
    private void SendTimer_Tick(object sender, EventArgs e)
    {
      List<ItemParameter> pending = PendingItems();
      if (pending.Count > 0) {
        itemIndex = (itemIndex + 1) % pending.Count;
        guruCom1.flexCAN.WriteFrame(pending[itemIndex].Pgn, 8, pending[itemIndex].Buffer);
      }
      // The bar counts send ticks, not confirmed pages, and stops at its Maximum.
      if (progressBar.Value < progressBar.Maximum) {
        progressBar.Value++;
      }
      if (AllItemsReady()) {
        ResuOk = true;
        Finish();
      }
    }

    /// <summary>
    /// Every 200 ms the current PGN is requested; once its pages are all confirmed the next PGN
    /// is taken, wrapping to the first after the last.
    /// </summary>
    private void RequestTimer_Tick(object sender, EventArgs e)
    {
      if (pgnIndex < ListRequest.Count) {
        guruCom1.flexCAN.WriteFrame(CurrentPgn(), byte.MaxValue);
      }
      if (PendingItems().Count == 0) {
        pgnIndex++;
        if (pgnIndex >= ListRequest.Count) {
          pgnIndex = 0;
        }
      }
    }

    private void Finish()
    {
      sendTimer.Enabled = false;
      updateTimer.Enabled = false;
      requestTimer.Enabled = false;
      guruCom1.ClosePort(1u);
      Close();
    }

    private void GuruCom1_EventCc(object sender, GuruCom.MyEventArgsBuffer e)
    {
      ConfirmItems(GuruCom.CC.PGN_CONFIGURE_COMMAND, e.Buffer);
    }

    private void GuruCom1_EventAgc(object sender, GuruCom.MyEventArgsBuffer e)
    {
      ConfirmItems(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, e.Buffer);
    }

    /// <summary>
    /// An echo confirms the page of its PGN with the same page number (and, for paged items, the
    /// same second byte) when bytes 1 to 7 match what was sent. A byte sent as 255 is filler the
    /// controller keeps its own value for, so it is not compared.
    /// </summary>
    private void ConfirmItems(uint pgn, byte[] buffer)
    {
      foreach (ItemParameter item in ListItems) {
        if (item.Pgn != pgn || item.Page != buffer[0] || (item.IsSub && item.Sub != buffer[1])) {
          continue;
        }
        bool matches = true;
        for (int index = 1; index < 8; index++) {
          if (item.Buffer[index] != byte.MaxValue && item.Buffer[index] != buffer[index]) {
            matches = false;
            break;
          }
        }
        if (matches) {
          item.Redy = true;
        }
      }
    }

    private bool AllItemsReady()
    {
      foreach (ItemParameter item in ListItems) {
        if (!item.Redy) {
          return false;
        }
      }
      return true;
    }

    private void ExitKey_Click(object sender, EventArgs e)
    {
      // The timers stop before the report opens, so no frames go out while it is shown.
      updateTimer.Enabled = false;
      sendTimer.Enabled = false;
      requestTimer.Enabled = false;
      ShowReport();
      guruCom1.ClosePort(1u);
      Close();
    }

    private void ShowReport()
    {
      ResuOk = false;
      _ReportInfoMax7.ReportInfoMax7 report = new _ReportInfoMax7.ReportInfoMax7();
      report.ListReport.Items.Clear();
      foreach (ItemParameter item in ListItems) {
        if (!item.Redy) {
          report.ListReport.Items.Add("ERROR PGN=" + string.Format("0x{0:X4}", item.Pgn) + " Buffer=" + item.Page.ToString());
        }
      }
      report.ShowDialog();
      report.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      exitKey = new TeclaFPSimple();
      updateTimer = new Timer();
      sendTimer = new Timer();
      progressBar = new ProgressBar();
      requestTimer = new Timer();
      guruCom1 = new GuruCom(components);
      base.SuspendLayout();
      exitKey.BackColor = Color.FromArgb(255, 255, 192);
      exitKey.Location = new Point(296, 3);
      exitKey.Name = "exitKey";
      exitKey.Size = new Size(70, 70);
      exitKey.TabIndex = 112;
      exitKey.Click += ExitKey_Click;
      updateTimer.Interval = 1;
      updateTimer.Tick += UpdateTimer_Tick;
      sendTimer.Interval = 150;
      sendTimer.Tick += SendTimer_Tick;
      progressBar.Location = new Point(3, 3);
      progressBar.Maximum = 40;
      progressBar.Name = "progressBar";
      progressBar.Size = new Size(287, 69);
      requestTimer.Interval = 200;
      requestTimer.Tick += RequestTimer_Tick;
      guruCom1.EventCcFFC0P00 += GuruCom1_EventCc;
      guruCom1.EventCcFFC0P01 += GuruCom1_EventCc;
      guruCom1.EventCcFFC0P02 += GuruCom1_EventCc;
      guruCom1.EventCcFFC0P03 += GuruCom1_EventCc;
      guruCom1.EventCcFFC0P04 += GuruCom1_EventCc;
      guruCom1.EventCcFFC0P05 += GuruCom1_EventCc;
      guruCom1.EventAgcFFF8P31 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P32 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P33T0 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P33T1 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P34 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P35 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P41 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P46 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P56 += GuruCom1_EventAgc;
      guruCom1.EventAgcFFF8P64 += GuruCom1_EventAgc;
      base.AutoScaleDimensions = new SizeF(96f, 96f);
      base.AutoScaleMode = AutoScaleMode.Dpi;
      AutoScroll = true;
      BackColor = Color.Navy;
      base.ClientSize = new Size(372, 77);
      base.ControlBox = false;
      base.Controls.Add(progressBar);
      base.Controls.Add(exitKey);
      Name = "PilotSyncroInfo";
      base.ResumeLayout(false);
    }

    public class ItemRequest
    {
      public uint Pgn;

      public ItemRequest(uint pgn)
      {
        Pgn = pgn;
      }
    }

    /// <summary>
    /// The data is copied, so a caller may reuse its buffer for the next page.
    /// </summary>
    public class ItemParameter
    {
      public bool Redy;

      public uint Pgn;

      public byte Page;

      public bool IsSub;

      public byte Sub;

      public byte[] Buffer;

      public ItemParameter(uint pgn, byte page, byte[] data)
      {
        Buffer = new byte[8];
        Pgn = pgn;
        Page = page;
        data.CopyTo(Buffer, 0);
      }

      /// <summary>
      /// For pages split by their second byte: the echo must carry sub there.
      /// </summary>
      public ItemParameter(uint pgn, byte page, byte sub, byte[] data) : this(pgn, page, data)
      {
        IsSub = true;
        Sub = sub;
      }
    }
  }
}
