#pragma warning disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using _MensajesPro;
using _GetStringIdioma;
using _GuruCom;
using _TeclaFPSimple;
using Timer = System.Windows.Forms.Timer;

[DebuggerNonUserCode]
internal sealed class LocalizedResources
{
  private static ResourceManager resourceManager;

  private static CultureInfo culture;

  internal LocalizedResources()
  {
  }

  /// <summary>
  /// Builds the resource manager on the first call and caches it in the static field, so every
  /// later call returns the same instance.
  /// </summary>
  internal static ResourceManager GetResourceManager()
  {
    if (object.ReferenceEquals(resourceManager, null)) {
      ResourceManager manager = new ResourceManager(StringTable.GetString(740392821), typeof(LocalizedResources).Assembly);
      resourceManager = manager;
    }
    return resourceManager;
  }

  internal static CultureInfo GetCulture()
  {
    return culture;
  }

  internal static void SetCulture(CultureInfo value)
  {
    culture = value;
  }

  /// <summary>
  /// Looks up an image for the culture set through SetCulture; while that culture is null,
  /// ResourceManager falls back to the current UI culture.
  /// </summary>
  internal static Bitmap GetBitmap()
  {
    object obj = GetResourceManager().GetObject(StringTable.GetString(740392800), culture);
    return (Bitmap)obj;
  }
}

namespace _PilotSyncroInfoSms
{
  public class PilotSyncroInfoSms : Form
  {
    /// <summary>
    /// Set true only when the send timer sees every page of every PGN confirmed; ShowReport sets it
    /// false when the user exits early.
    /// </summary>
    public bool ResuOk;

    private Mensaje mensaje;

    private int idioma;

    private string appPath;

    private string dataPath;

    private ushort reserved;

    /// <summary>
    /// Position in the current PGN's page list; it is advanced before each send and wraps to 0.
    /// </summary>
    private int pageIndex;

    /// <summary>
    /// Index into ListPgns of the PGN currently requested, sent and checked; only CheckCurrentPgn
    /// moves it.
    /// </summary>
    private int pgnIndex;

    /// <summary>
    /// The timer handlers index into this list without checks, so it must hold at least one PGN
    /// with at least one page before the message loop delivers the first tick.
    /// </summary>
    public List<ItemPgn> ListPgns;

    private IContainer components;

    private TeclaFPSimple exitKey;

    private Timer updateTimer;

    private Timer sendTimer;

    private ProgressBar progressBar;

    private Timer requestTimer;

    private Button autoguideButton;

    private Button sendAllButton;

    public GuruCom guruCom1;

    /// <summary>
    /// Enabling the timers here does not run them yet; their ticks arrive only once the form's
    /// message loop is running, which leaves the caller time to fill ListPgns.
    /// </summary>
    public PilotSyncroInfoSms(int Caption, int Idioma, string FileFilter)
    {
      ListPgns = new List<ItemPgn>();
      InitializeComponent();
      base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
      idioma = Idioma;
      Text = GetStringIdioma.GetString(Idioma, Caption);
      appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
      dataPath = appPath + StringTable.GetString(740392854);
      mensaje = new Mensaje();
      guruCom1.OpenPort(1u, 128, FileFilter);
      GuruCom.Setup.AdaptToSms = true;
      requestTimer.Enabled = true;
      sendTimer.Enabled = true;
      updateTimer.Enabled = true;
    }

    private void SetControlsVisible(bool visible)
    {
      foreach (Control control in base.Controls) {
        control.Visible = visible;
      }
    }

    /// <summary>
    /// Runs at a 1 ms interval, so the port object is polled for pending events as often as the
    /// message loop allows.
    /// </summary>
    private void UpdateTimer_Tick(object sender, EventArgs e)
    {
      guruCom1.UpdateEvent();
    }

    /// <summary>
    /// Sends one 8-byte frame of the current PGN every 150 ms, round-robin over its pages. With 3
    /// pages, pageIndex goes 0 → 1 → 2 → 0, so the first frame sent is page 1. The progress bar
    /// (maximum 40) stops at full after 40 ticks.
    /// </summary>
    private void SendTimer_Tick(object sender, EventArgs e)
    {
      pageIndex++;
      if (pageIndex >= ListPgns[pgnIndex].ListPages.Count) {
        pageIndex = 0;
      }
      guruCom1.flexCAN.WriteFrame(ListPgns[pgnIndex].Pgn, 8, ListPgns[pgnIndex].ListPages[pageIndex].Buffer);
      if (progressBar.Value < progressBar.Maximum) {
        progressBar.Value++;
      }
      if (AllPagesReady()) {
        ResuOk = true;
        Finish();
      }
    }

    /// <summary>
    /// Timers stop before the port closes, so no tick can write to a closed port.
    /// </summary>
    private void Finish()
    {
      sendTimer.Enabled = false;
      updateTimer.Enabled = false;
      requestTimer.Enabled = false;
      guruCom1.ClosePort(1u);
      Close();
    }

    /// <summary>
    /// Every 200 ms, writes a frame for the current PGN, then checks whether all of that PGN's
    /// pages have been confirmed.
    /// </summary>
    private void RequestTimer_Tick(object sender, EventArgs e)
    {
      if (pgnIndex < ListPgns.Count) {
        guruCom1.flexCAN.WriteFrame(ListPgns[pgnIndex].Pgn, byte.MaxValue);
      }
      CheckCurrentPgn();
    }

    private void AutoguideButton_Click(object sender, EventArgs e)
    {
      guruCom1.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, byte.MaxValue);
    }

    /// <summary>
    /// Writes every page back to back, with a 10 ms sleep between pages; the UI thread blocks for
    /// the whole loop.
    /// </summary>
    private void SendAllButton_Click(object sender, EventArgs e)
    {
      for (int index = 0; index < ListPgns[pgnIndex].ListPages.Count; index++) {
        guruCom1.flexCAN.WriteFrame(ListPgns[pgnIndex].Pgn, 8, ListPgns[pgnIndex].ListPages[index].Buffer);
        Thread.Sleep(10);
      }
    }

    /// <summary>
    /// Matches an incoming frame to a page of the current PGN by its first byte, then compares
    /// bytes 1–7 with the stored buffer. For example, stored {2,10,20,…} and received {2,10,20,…}
    /// marks page 2 ready. A page that is already ready is not compared again.
    /// </summary>
    public void pilotCom1_EventCcFFC0P00(object sender, GuruCom.MyEventArgsBuffer e)
    {
      int index, byteIndex;
      int found = 0;
      bool isFound = false;
      for (index = 0; index < ListPgns[pgnIndex].ListPages.Count; index++) {
        if (ListPgns[pgnIndex].ListPages[index].Page == e.Buffer[0]) {
          found = index;
          isFound = true;
          break;
        }
      }
      if (!ListPgns[pgnIndex].ListPages[found].Redy) {
        if (isFound) {
          bool matches = true;
          for (byteIndex = 1; byteIndex < 8; byteIndex++) {
            if (ListPgns[pgnIndex].ListPages[found].Buffer[byteIndex] != e.Buffer[byteIndex]) {
              matches = false;
              break;
            }
          }
          ListPgns[pgnIndex].ListPages[found].Redy = matches;
        }
      }
    }

    /// <summary>
    /// Stops all timers first so nothing sends while the report dialog is open, then lists the
    /// pages still unconfirmed.
    /// </summary>
    private void ExitKey_Click(object sender, EventArgs e)
    {
      updateTimer.Enabled = false;
      sendTimer.Enabled = false;
      requestTimer.Enabled = false;
      ShowReport();
      guruCom1.ClosePort(1u);
      Close();
    }

    /// <summary>
    /// Adds one report line for each page not yet ready, combining its PGN and page number.
    /// </summary>
    private void ShowReport()
    {
      ResuOk = false;
      _ReportInfoMax7.ReportInfoMax7 report = new _ReportInfoMax7.ReportInfoMax7();
      report.ListReport.Items.Clear();
      for (int pgn = 0; pgn < ListPgns.Count; pgn++) {
        for (int page = 0; page < ListPgns[pgn].ListPages.Count; page++) {
          if (!ListPgns[pgn].ListPages[page].Redy) {
            string line = StringTable.GetString(740392834) + string.Format(StringTable.GetString(740392844), ListPgns[pgn].Pgn) + StringTable.GetString(740392889) + string.Format(StringTable.GetString(740392873), ListPgns[pgn].ListPages[page].Page);
            report.ListReport.Items.Add(line);
          }
        }
      }
      report.ShowDialog();
      report.Close();
    }

    /// <summary>
    /// True only if no page in any PGN still lacks confirmation.
    /// </summary>
    private bool AllPagesReady()
    {
      bool ready = true;
      for (int pgn = 0; pgn < ListPgns.Count; pgn++) {
        for (int page = 0; page < ListPgns[pgn].ListPages.Count; page++) {
          if (!ListPgns[pgn].ListPages[page].Redy) {
            ready = false;
            break;
          }
        }
      }
      return ready;
    }

    /// <summary>
    /// Once every page of the current PGN is ready, marks the PGN and moves on, wrapping to 0. With
    /// 3 PGNs, index 2 becomes 3 and then resets to 0. pageIndex is not reset here.
    /// </summary>
    private void CheckCurrentPgn()
    {
      bool ready = true;
      for (int page = 0; page < ListPgns[pgnIndex].ListPages.Count; page++) {
        if (!ListPgns[pgnIndex].ListPages[page].Redy) {
          ready = false;
          break;
        }
      }
      if (ready) {
        ListPgns[pgnIndex].Redy = true;
        if (pgnIndex < ListPgns.Count) {
          pgnIndex++;
        }
        if (pgnIndex >= ListPgns.Count) {
          pgnIndex = 0;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (object)components != null) {
        ((IDisposable)components).Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PilotSyncroInfoSms));
      exitKey = new TeclaFPSimple();
      updateTimer = new Timer();
      sendTimer = new Timer();
      progressBar = new ProgressBar();
      requestTimer = new Timer();
      autoguideButton = new Button();
      sendAllButton = new Button();
      guruCom1 = new GuruCom(components);
      base.SuspendLayout();
      exitKey.BackColor = Color.FromArgb(255, 255, 192);
      exitKey.ImageBack0 = (Image)((ResourceManager)resources).GetObject(StringTable.GetString(740392922));
      exitKey.ImageBack1 = (Image)((ResourceManager)resources).GetObject(StringTable.GetString(740392909));
      exitKey.Location = new Point(296, 3);
      ((Control)exitKey).Name = StringTable.GetString(740392932);
      exitKey.Size = new Size(70, 70);
      exitKey.TabIndex = 112;
      exitKey.Click += ExitKey_Click;
      updateTimer.Interval = 1;
      updateTimer.Tick += UpdateTimer_Tick;
      sendTimer.Interval = 150;
      sendTimer.Tick += SendTimer_Tick;
      progressBar.Location = new Point(3, 3);
      progressBar.Maximum = 40;
      ((Control)progressBar).Name = StringTable.GetString(740392720);
      progressBar.Size = new Size(287, 69);
      requestTimer.Interval = 200;
      requestTimer.Tick += RequestTimer_Tick;
      autoguideButton.Location = new Point(185, 3);
      ((Control)autoguideButton).Name = StringTable.GetString(740392711);
      autoguideButton.Size = new Size(72, 69);
      autoguideButton.TabIndex = 113;
      ((Control)autoguideButton).Text = StringTable.GetString(740392711);
      autoguideButton.Visible = false;
      autoguideButton.Click += AutoguideButton_Click;
      sendAllButton.Location = new Point(107, 3);
      ((Control)sendAllButton).Name = StringTable.GetString(740392753);
      sendAllButton.Size = new Size(72, 69);
      sendAllButton.TabIndex = 113;
      ((Control)sendAllButton).Text = StringTable.GetString(740392753);
      sendAllButton.Visible = false;
      sendAllButton.Click += SendAllButton_Click;
      base.AutoScaleDimensions = new SizeF(96f, 96f);
      base.AutoScaleMode = AutoScaleMode.Dpi;
      AutoScroll = true;
      BackColor = Color.Navy;
      base.ClientSize = new Size(372, 77);
      base.ControlBox = false;
      base.Controls.Add(sendAllButton);
      base.Controls.Add(autoguideButton);
      base.Controls.Add(progressBar);
      base.Controls.Add(exitKey);
      Name = StringTable.GetString(740392739);
      Text = StringTable.GetString(740392792);
      base.ResumeLayout(false);
    }

    public class ItemPage
    {
      public bool Redy;

      public byte Page;

      public byte[] Buffer;

      /// <summary>
      /// Copies the caller's bytes into a fresh 8-byte buffer; a shorter source leaves the trailing
      /// bytes zero, and a source longer than 8 bytes makes CopyTo throw.
      /// </summary>
      public ItemPage(byte page, byte[] Buff)
      {
        Buffer = new byte[8];
        Page = page;
        Buff.CopyTo(Buffer, 0);
      }
    }

    public class ItemPgn
    {
      public bool Redy;

      public uint Pgn;

      public List<ItemPage> ListPages = new List<ItemPage>();

      public ItemPgn(uint pgn)
      {
        Pgn = pgn;
      }
    }
  }
}
