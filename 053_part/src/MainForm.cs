/*
 * Builds the main terminal window and drives the capture of guidance patterns. The constructor
 * loads the stored settings and language and works out the application folders and sounds. It then
 * loops until a licence key is accepted or the user gives up, and closes the window in that case.
 * Licence results switch off the section, flow and pilot modes that are not unlocked and store
 * that choice; the configuration is then applied, the info panels are filled and the main and
 * worker threads start. RunLineGuidance and RunCurveGuidance each take two calls, the first
 * recording point A and returning and the second recording point B and sending the pattern when
 * the pilot is enabled, while RunHeadingGuidance completes in one call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TypesPoint;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Static, so one thread object is shared by every MainForm; it is created with MainLoop as its
    /// body and started near the end of the constructor, after the licence check has passed.
    /// </summary>
    private static System.Threading.Thread UpdateThread;
    private _OpenGLControl.OpenGLControl MapControl;
    private _NotificationBtnGl.NotificationBtnGl NotificationButtonGl;
    private _LabelGl.LabelGl GlLabel1;
    private _LabelGl.LabelGl statusLabel;
    private _LabelGl.LabelGl GlLabel3;
    private _LabelGl.LabelGl GlLabel4;
    private _LabelGl.LabelGl GlLabel5;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl1;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl2;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl3;
    private _KeyMultiInfoGl.KeyMultiInfoGl GlControl;
    private _CentroGuideGl.CentroGuideGl CentreGuideGl;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl5;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl6;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl7;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl8;
    private _WaterSupplyLevelTankGl.WaterSupplyLevelTankGl WaterTankGl;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl1;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl2;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl3;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl4;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl5;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl6;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl7;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl8;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl9;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl10;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl11;
    private _OpenGLControl.OpenGLControl GlControl2;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl12;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl13;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl14;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl15;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl16;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl17;
    private _LabelGl.LabelGl GlLabel6;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl18;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl19;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl20;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl21;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl22;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl23;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl24;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl25;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl26;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl27;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl28;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl29;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl30;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl31;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl32;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl33;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl34;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl35;
    private _PanelSectCorteGl.PanelSectCorteGl sectionCutPanel;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeyMultiInfoPanel;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl37;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl38;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl9;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl10;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl11;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl12;
    private _OpenGLControl.OpenGLControl GlControl3;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl13;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl39;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl40;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl41;
    private _OpenGLControl.OpenGLControl GlControl4;
    private _KeyMultiInfoGl.KeyMultiInfoGl KeyInfoGl14;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl42;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl43;
    private _MiniMapGl.MiniMapGl miniMap;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl44;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl45;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl46;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl47;
    private _OpenGLControl.OpenGLControl GlControl5;
    private _OpenGLControl.OpenGLControl GlControl6;
    private _LabelGl.LabelGl GlLabel7;
    private _LabelGl.LabelGl GlLabel8;
    private _LabelGl.LabelGl GlLabel9;
    private _LabelGl.LabelGl GlLabel10;
    private _LabelGl.LabelGl GlLabel11;
    private _OpenGLControl.OpenGLControl GlControl7;
    /// <summary>
    /// A public field named MessageBox: inside MainForm the bare name MessageBox resolves to this
    /// field, not to the System.Windows.Forms class, so calls to the standard box need the full
    /// type name here.
    /// </summary>
    public _MessageBoxGl.MessageBoxGl MessageBox;
    private _OpenGLControl.OpenGLControl GlControl8;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl48;
    private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl KeySimpleGl49;
    private bool StartupElapsed;
    private bool CameraMoveRequested;
    private bool JobListsLoaded;
    private bool SystemTimeSet;
    /// <summary>
    /// The four sound objects are built in the constructor from files under the application
    /// directory, so they exist only after AppDirectory has been resolved.
    /// </summary>
    private _Sound.Sound SoundFirst;
    private _Sound.Sound SoundSecond;
    private _Sound.Sound SoundThird;
    private _Sound.Sound SoundFourth;
    private int StartTick;
    private double StateTime;
    private bool HookPending;
    private bool CapacityMessageShown;
    private int LightBarCounter;
    private int LightBarInterval;
    private int ExecutionRateCounter;
    private int ExecutionRateInterval;
    private int AutoSaveCounter;
    private int AutoSaveInterval;
    private int GpsFrameCounter;
    private int GpsFrameInterval;
    private int SimulatorReadCounter;
    private int SimulatorReadInterval;
    private int StartupCounter;
    private int SectionsUpdateCounter;
    private int SectionsUpdateInterval;
    private int GpsSendCounter;
    private int GpsSendInterval;
    private int PositionSendCounter;
    private int PositionSendInterval;
    private int Counter5000Ms;
    private int Interval5000Ms;
    private int Counter3000Ms;
    private int Interval3000Ms;
    private int Interval2000Ms;
    private int Counter1500Ms;
    private int Interval1500Ms;
    private int Counter1000Ms;
    private int Interval1000Ms;
    private int Counter500Ms;
    private int Interval500Ms;
    private bool HalfSecondToggle;
    private int Counter300Ms;
    private int Interval300Ms;
    /// <summary>
    /// Created in the constructor before the licence loop, which uses it for every OK and yes/no
    /// prompt, so it must exist before that loop runs.
    /// </summary>
    private _MensajesPro.Mensaje MessageDialogs;
    private System.DateTime LastUpdateTime;
    private System.DateTime LastSyncTime;
    /// <summary>
    /// Built from WorkDirectory, which is why the constructor creates it only after the folder
    /// paths are set.
    /// </summary>
    private _SeriInfoPilot.SeriInfo seriInfo;
    /// <summary>
    /// Client and the map and steering configuration objects below are created only after a licence
    /// has been accepted; if the window closes during the licence loop they stay null.
    /// </summary>
    private _Max10SectConfMain.Cliente Client;
    private _GestionMapPilot.GestionMapPilot MapManager;
    private _PilotConfCanSteer.PilotConfCanSteer PilotCanSteerConfig;
    private _ConfCanSteerSms.ConfCanSteerSms CanSteerSmsConfig;
    private int PreviousAntennaType;
    private float StateRatio;
    private System.Drawing.Point TestDriftDragStart;
    private System.Drawing.Point SupportDragStart;
    private System.Drawing.Point DriveDragStart;
    private System.Drawing.Point InfoDragStart;
    private System.Drawing.Point SearchDragStart;
    private System.Drawing.Point SpareDragStart;
    /// <summary>
    /// Public, so code outside the form can reach the worker thread; it runs RunWorkerLoop and is
    /// started right after UpdateThread.
    /// </summary>
    public System.Threading.Thread ProcessingThread;
    public bool IsBusy;
    private int LastActionTick;
    private System.ComponentModel.IContainer Components;
    private System.Windows.Forms.Timer RefreshTimer;
    private System.Windows.Forms.Label InfoLabel1;
    private System.Windows.Forms.Label InfoLabel2;
    private System.Windows.Forms.Label InfoLabel3;
    private System.Windows.Forms.Button Button1;
    private System.Windows.Forms.Button Button2;
    private System.Windows.Forms.Panel Panel1;
    private System.Windows.Forms.Label InfoLabel4;
    private System.Windows.Forms.CheckBox CheckBox1;
    private System.Windows.Forms.CheckBox CheckBox2;
    private System.Windows.Forms.Panel Panel2;
    private System.Windows.Forms.Label InfoLabel5;
    private System.Windows.Forms.Label InfoLabel6;
    private System.Windows.Forms.Label InfoLabel7;
    private System.Windows.Forms.Label InfoLabel8;
    private System.Windows.Forms.Label InfoLabel9;
    private System.Windows.Forms.Label InfoLabel10;
    private System.Windows.Forms.Label InfoLabel11;
    private System.Windows.Forms.Panel Panel3;
    private System.Windows.Forms.Label InfoLabel12;
    private System.Windows.Forms.Label InfoLabel13;
    private System.Windows.Forms.Panel Panel4;
    private System.Windows.Forms.Label InfoLabel14;
    private _MasterFlowRs232Com.MasterFlowRs232Com masterFlowPort;
    private _SwicherRs232Com.SwicherRs232Com SwitcherComPort;
    private System.Windows.Forms.PictureBox LogoPictureBox;
    private System.Windows.Forms.Panel Panel5;
    public System.Windows.Forms.Label DisplacementXLabel;
    public System.Windows.Forms.Label DisplacementYLabel;
    public System.Windows.Forms.Label HeadingLabel;
    public System.Windows.Forms.Label FirstLatitudeLabel;
    public System.Windows.Forms.Label PublicLabel5;
    public System.Windows.Forms.Label PublicLabel6;
    private _ToolMonitorRunApp.ToolMonitorRunApp ToolMonitor;
    private System.Windows.Forms.Panel Panel6;
    public System.Windows.Forms.Label PublicLabel7;
    public System.Windows.Forms.Label PublicLabel8;
    public System.Windows.Forms.Label PublicLabel9;
    private System.Windows.Forms.Button Button3;
    private System.Windows.Forms.CheckBox CheckBox3;
    private System.Windows.Forms.CheckBox CheckBox4;
    private System.Windows.Forms.CheckBox CheckBox5;
    private System.Windows.Forms.Button Button4;
    public System.Windows.Forms.Label PointBXLabel;
    public System.Windows.Forms.Label PointBYLabel;
    public System.Windows.Forms.Label PointAXLabel;
    public System.Windows.Forms.Label PointAYLabel;
    public System.Windows.Forms.Label PublicLabel14;
    public System.Windows.Forms.Label PublicLabel15;
    public System.Windows.Forms.Label GpsLatitudeLabel;
    public System.Windows.Forms.Label GpsLongitudeLabel;
    private System.Windows.Forms.Panel Panel7;
    public System.Windows.Forms.Label PublicLabel18;
    private System.Windows.Forms.Button Button5;
    public System.Windows.Forms.Label PublicLabel19;
    public System.Windows.Forms.Label PublicLabel20;
    public System.Windows.Forms.Label PublicLabel21;
    public System.Windows.Forms.Label PublicLabel22;
    public System.Windows.Forms.Label PublicLabel23;
    public System.Windows.Forms.Label PublicLabel24;
    public System.Windows.Forms.Label PublicLabel25;
    private System.Windows.Forms.Button Button6;
    private System.Windows.Forms.Button Button7;
    public System.Windows.Forms.Label PublicLabel26;
    public System.Windows.Forms.Label PublicLabel27;
    private System.Windows.Forms.Panel Panel8;
    public System.Windows.Forms.Label PublicLabel28;
    private System.Windows.Forms.Button Button8;
    public System.Windows.Forms.Label PublicLabel29;
    public System.Windows.Forms.Label PublicLabel30;
    private System.Windows.Forms.Button Button9;
    private _GuruCom.GuruCom CanBus;
    private System.Windows.Forms.ProgressBar ProgressBar;
    private System.Windows.Forms.Button Button10;
    private _ControlPanelInfoTest.ControlPanelInfoTest ControlPanelInfo1;
    private System.Windows.Forms.Panel Panel9;
    private System.Windows.Forms.Button Button11;
    private System.Windows.Forms.Button Button12;
    private System.Windows.Forms.Button Button13;
    private System.Windows.Forms.Label InfoLabel15;
    private System.Windows.Forms.Label InfoLabel16;
    private System.Windows.Forms.Label InfoLabel17;
    private System.Windows.Forms.Label InfoLabel18;
    private _NmeaUbloxComSms.NmeaUbloxComSms NmeaMessages;
    private _ControlPanelInfoTest.ControlPanelInfoTest ControlPanelInfo2;
    private System.Windows.Forms.Button Button14;
    private System.Windows.Forms.Label InfoLabel19;
    private System.Windows.Forms.Label InfoLabel20;
    private _ControlPanelInfoTest.ControlPanelInfoTest ControlPanelInfo3;

    /// <summary>
    /// coredll.dll is the Windows CE core system library; GetSystemTime fills the struct, passed by
    /// reference, with the current UTC time.
    /// </summary>
    [DllImport( "coredll.dll", EntryPoint = "GetSystemTime" )]
    private static extern void GetSystemTime( ref SystemTime time );

    /// <summary>
    /// Sets the system clock from the struct, read as UTC; the Win32 result is nonzero on success
    /// and zero on failure.
    /// </summary>
    [DllImport( "coredll.dll", EntryPoint = "SetSystemTime" )]
    private static extern uint SetSystemTime( ref SystemTime time );

    /// <summary>
    /// Read from the registry in the constructor; its mode fields can then be forced to NoUse by
    /// the licence checks and are written back afterwards.
    /// </summary>
    private _BackInfoSectSyncro.BackInfoSectSyncro sectionSync;
    private bool IsFirstStart = true;
    /// <summary>
    /// Created with the form, so the constructor can hide the talk bar and its cursor straight
    /// away.
    /// </summary>
    private CWinceSpecial.CTalkBar TalkBar = new CWinceSpecial.CTalkBar();
    private bool IsMapVisible = true;
    private int RetryCount = 2;
    public int BusyCount = 1;

    public MainForm()
    {
        // InitializeControls runs after InitializeComponent and before every line below that
        // touches a control, so the controls exist when they are used.
        InitializeComponent();
        InitializeControls();
        // The cursor is hidden twice, once through the talk bar and once through WinForms, so no
        // pointer shows on the terminal screen.
        TalkBar.ShowCursorEx(false);
        TalkBar.Hide();
        System.Windows.Forms.Cursor.Hide();

        // The order is read, stamp, save: the stored settings are loaded, the running application
        // number is written into them and they go straight back to the registry. Saving before the
        // stamp would leave the previous number stored.
        _BackInfoPilot.BackInfoPilot.GetInfoFromRegistry( StringTable.Get( 1550427150u ), true );
        _BackInfoPilot.BackInfoPilot.VersionAppMain = 50590U;
        _BackInfoPilot.BackInfoPilot.SaveToRegistry( StringTable.Get( 1550427150u ) );
        // The steering, section sync and shape settings are all loaded before the licence checks,
        // because those checks overwrite fields in them.
        _BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry( false );
        _BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry( false );
        sectionSync.GetInfoFromRegistry();
        _BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
        // The language list is loaded from the stored language before any later GetString lookup,
        // so the notices shown by the guidance methods come out in that language.
        _GetStringIdiomaLight.GetStringIdiomaLight.UpdateList( _BackInfoPilot.BackInfoPilot.Idioma );

        // The assembly CodeBase is a URI; converting it to a local path and taking its directory
        // gives the folder the executable runs from. No separator is added to it below, so
        // whatever joins it to the sub-folder names comes from the table strings.
        AppState.AppDirectory = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        AppState.WorkDirectory = AppState.AppDirectory + StringTable.Get( 1550427162u );
        AppState.DataDirectory = AppState.AppDirectory + StringTable.Get( 1550427179u );

        // The sound paths depend on AppDirectory, so these lines must stay after it is set.
        SoundFirst = new _Sound.Sound( AppState.AppDirectory + StringTable.Get( 1550427184u ) );
        SoundThird = new _Sound.Sound( AppState.AppDirectory + StringTable.Get( 1550427200u ) );

        SoundSecond = new _Sound.Sound( AppState.AppDirectory + StringTable.Get( 1550427230u ) );
        SoundFourth = new _Sound.Sound( AppState.AppDirectory + StringTable.Get( 1550427244u ) );
        MessageDialogs = new _MensajesPro.Mensaje();

        // The default port and a speed of 19200 are applied when the port name is empty or null,
        // or the speed is zero. For example, a stored speed of 0 with a valid port name still
        // replaces both the name and the speed.
        if ( _BackInfoPilot.BackInfoPilot.PortAntenaNumber == string.Empty ||
             _BackInfoPilot.BackInfoPilot.PortAntenaNumber == null ||
             _BackInfoPilot.BackInfoPilot.PortAntenaSpeed == 0 )
        {
            _BackInfoPilot.BackInfoPilot.PortAntenaNumber = StringTable.Get( 1550427527u );
            _BackInfoPilot.BackInfoPilot.PortAntenaSpeed = 19200;
        }
        // Needs WorkDirectory, which was assigned a few lines above.
        seriInfo = new _SeriInfoPilot.SeriInfo( AppState.WorkDirectory );

        // When the registry value names a directory that exists, it becomes the USB drive;
        // otherwise DriveUSB keeps the value loaded from the stored settings.
        string lcDrive = _RegistryHelper.RegistryHelper.GetInfoOfKey( Microsoft.Win32.Registry.LocalMachine,
                                                                      StringTable.Get( 1550427532u ), StringTable.Get( 1550427940u ) );
        if ( Directory.Exists( lcDrive ) == true )
        {
            _BackInfoPilot.BackInfoPilot.DriveUSB = lcDrive;//Asigno a la direccion encontrada.
        }

        // Each pass checks the licence first. A success ends the loop; otherwise the user is told
        // a key is needed and asked whether to load a licence file. Answering no ends the loop
        // with the flag still false.
        bool lbExitSystem = false;
        while ( lbExitSystem == false )
        {
            // True means a valid licence was found, and it is the only way lbExitSystem becomes
            // true.
            lbExitSystem = FileWatchState.CheckConnectToDriverAuth();
            if ( lbExitSystem == true )
                break;

            // Shown on every pass where the check fails, including after a licence dialog that did
            // not produce a valid licence.
            MessageDialogs.MostrarOK( _BackInfoPilot.BackInfoPilot.Idioma, 389, 14 );//Se requiere la llave USB para arrancar.

            // Answering no leaves the loop with lbExitSystem false, which closes the window just
            // below.
            if ( MessageDialogs.MostrarSiNo( _BackInfoPilot.BackInfoPilot.Idioma, 389, 11 ) == false ) //Desea cargar un fichero manualmente
            {
                break;
            }
            else
            {
                bool lbMy2UsbKeys = false;
                string lcKeyUsb = string.Empty;
                string lcIdNumberWork = string.Empty;

                // Only entries 0 and 1 can be chosen, so with three or more keys connected any key
                // after the second is never offered.
                if ( _GetID.GetID.ListItemLic.Count > 1 ) //Si existen varias llaves USB se pregunta al usuario cual usar
                {
                    MessageDialogs.MostrarOK( _BackInfoPilot.BackInfoPilot.Idioma, 389, 793 );//Se han detectado 2 USBkeys

                    // The dialog is modal, so UseSecondKey is read after the user has answered and
                    // before the dialog is closed.
                    LicenseChoiceForm lBi = new LicenseChoiceForm();
                    lBi.ShowDialog();
                    lbMy2UsbKeys = lBi.UseSecondKey;
                    lBi.Close();

                    // The chosen entry supplies the key, the disk id and the licence file path.
                    // The path is stored in FileWatchState, so the next pass of the check reads
                    // that file.
                    if ( lbMy2UsbKeys == true )
                    {
                        lcKeyUsb = _GetID.GetID.ListItemLic[1].Key;
                        lcIdNumberWork = _GetID.GetID.ListItemLic[1].Dsk;
                        FileWatchState.License.PathFile = _GetID.GetID.ListItemLic[1].PathFile;
                    }
                    else
                    {
                        lcKeyUsb = _GetID.GetID.ListItemLic[0].Key;
                        lcIdNumberWork = _GetID.GetID.ListItemLic[0].Dsk;
                        FileWatchState.License.PathFile = _GetID.GetID.ListItemLic[0].PathFile;
                    }
                }
                else if ( _GetID.GetID.ListItemLic.Count == 1 ) //Si solo hay una se cargar la unica que hay conectada
                {
                    lcKeyUsb = _GetID.GetID.ListItemLic[0].Key;
                    lcIdNumberWork = _GetID.GetID.ListItemLic[0].Dsk;
                    FileWatchState.License.PathFile = _GetID.GetID.ListItemLic[0].PathFile;
                }
                else
                {
                    // With no key plugged in there is no licence to load: the key is asked for
                    // again.
                    continue;
                }

                // Built with the selected key, disk id and path; after the dialog closes the loop
                // goes back to the check, so the licence just loaded is tested on the next pass.
                _LicenseMax10Dll.LicenseMax lLicen = new _LicenseMax10Dll.LicenseMax( _BackInfoPilot.BackInfoPilot.Idioma, FileWatchState.License.PathFile,
                                                                                                            lcKeyUsb, 0, lcIdNumberWork );
                lLicen.ShowDialog();
                lLicen.Close();
            }

        }// End while.

        // If the loop ended without a valid key, the form is closed and the terminal does not run:
        // nothing after this point is set up.
        if ( lbExitSystem == false )
        {
            // The main timer, started with the controls, is not one of the window's components:
            // closing the window would leave it firing.
            RefreshTimer.Enabled = false;
            Close();
            return;
        }

        // All three unlock flags start false, and only a licence type accepted by CheckIDValided
        // lets them be computed. Otherwise every mode tied to them is switched off below.
        FileWatchState.Unlock.TestSectionManager = false;
        FileWatchState.Unlock.TestCanBus = false;
        FileWatchState.Unlock.TestRs232 = false;

        if ( _GetID.GetID.CheckIDValided( FileWatchState.License.Type ) == true )
        {
            FileWatchState.Unlock.TestRs232 = FileWatchState.CheckFunctionsUnlockRs232();
            FileWatchState.Unlock.TestCanBus = FileWatchState.CheckFunctionCanBus();
            FileWatchState.Unlock.TestSectionManager = FileWatchState.CheckFunctionSectManager();
        }
        // Without the Rs232 unlock, the section mode and the general cut mode go to NoUse unless
        // the section mode is Max6Section, which is left as it is. Section cutting for spraying
        // and the dosing module are switched off in every case.
        if ( FileWatchState.Unlock.TestRs232 == false )
        {
            if ( sectionSync.SectionsModeWork1 != _SectClassAux.SectionsModeWork.Max6Section )
            {
                sectionSync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.NoUse;
                sectionSync.CorteGeneralModeWork1 = _SectClassAux.CorteGeneralModeWork.NoUse;
            }
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveCorteSections = false;
            ModeFlags.DosingModuleEnabled = false;
        }
        // Without the CAN bus unlock, the regulating valve and flowmeter modes go to NoUse and
        // flow control is switched off both in the stored settings and in ModeFlags.
        if ( FileWatchState.Unlock.TestCanBus == false )
        {
            sectionSync.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.NoUse;
            sectionSync.CaudalimetroModeWork1 = _SectClassAux.CaudalimetroModeWork.NoUse;
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveControlFlow = false;
            ModeFlags.FlowControlEnabled = false;
        }
        // The pilot mode is gated by the section manager unlock: when that check fails, the pilot
        // is switched off in the stored settings and in ModeFlags.
        if ( FileWatchState.Unlock.TestSectionManager == false )
        {
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot = false;
            ModeFlags.PilotEnabled = false;
        }
        // The reduced modes are written back, so the registry holds them from now on. Nothing
        // shown here sets them true again when a later start has a wider licence.
        _BackInfoPilot.BackInfoPilot.SaveToRegistry( StringTable.Get( 1550427150u ) );
        sectionSync.SaveToRegistry();

        // Manual speed is cleared at each start, whatever value was stored.
        _BackInfoPilot.BackInfoPilot.SpeedManualMode = false;
        // The configuration is applied both before and after the work modes, so the second pass
        // runs with the modes the licence checks and ApplyWorkModes left. IsConfigured is set only
        // after all of them.
        ApplyConfiguration();
        ApplyWorkModes();
        ApplyConfiguration();
        RefreshModeDisplay();
        UpdateInfoPanels();
        AppState.IsConfigured = true;

        //Modo Cliente
        Client = new _Max10SectConfMain.Cliente();
        MapManager = new _GestionMapPilot.GestionMapPilot( StringTable.Get( 1550427150u ) );
        PilotCanSteerConfig = new _PilotConfCanSteer.PilotConfCanSteer();
        CanSteerSmsConfig = new _ConfCanSteerSms.ConfCanSteerSms();


        //Control Files
        ControlPanelInfo1.TitleMain.Text = StringTable.Get( 1550427578u );
        ControlPanelInfo1.AddItem( StringTable.Get( 1550427593u ), StringTable.Get( 1550427609u ) );
        ControlPanelInfo1.AddItem( StringTable.Get( 1550427630u ), StringTable.Get( 1550427646u ) );

        //Control tecnico
        ControlPanelInfo2.TitleMain.Text = StringTable.Get( 1550427393u );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550427408u ), StringTable.Get( 1550427646u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550427434u ), StringTable.Get( 1550427646u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550427449u ), StringTable.Get( 1550427474u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550427482u ), StringTable.Get( 1550427511u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550427514u ), StringTable.Get( 1550427511u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426771u ), StringTable.Get( 1550427511u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426796u ), StringTable.Get( 1550427511u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426821u ), StringTable.Get( 1550427646u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426833u ), StringTable.Get( 1550427646u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426862u ), StringTable.Get( 1550427646u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426877u ), StringTable.Get( 1550426634u ) );
        ControlPanelInfo2.AddItem( StringTable.Get( 1550426640u ), StringTable.Get( 1550427474u ) );

        //Control histórico
        ControlPanelInfo3.TitleMain.Text = StringTable.Get( 1550426666u );
        ControlPanelInfo3.AddItem( StringTable.Get( 1550426680u ), string.Empty );
        ControlPanelInfo3.AddItem( StringTable.Get( 1550426717u ), string.Empty );
        ControlPanelInfo3.AddItem( StringTable.Get( 1550426738u ), StringTable.Get( 1550427474u ) );

        //Creo Thread principal
        UpdateThread = new System.Threading.Thread( MainLoop );
        UpdateThread.Start();

        ProcessingThread = new System.Threading.Thread( RunWorkerLoop );
        ProcessingThread.Start();

        // busyDepth starts at 1 and drops to 0 only here, after both threads are already running.
        // The loops can therefore see 1 for a short time, and ports are set and IsStarting cleared
        // only after the drop.
        busyDepth = 0;
        SetPortsState( true, true, true );
        AppState.IsStarting = false;
    }

    /// <summary>
    /// Static, so it is shared by every instance and by both threads started in the constructor;
    /// its start value of 1 holds until the end of the constructor.
    /// </summary>
    private static int busyDepth = 1;
    private static bool IsAutoMode = false;
    private static float SpeedValue = 0.0f;
    private static float MinimumHeading = -93f;
    private static int mouseDownX = -9999;
    private static int mouseDownY = -9999;

    private static float OffsetX = 0;
    private static float OffsetY = 0;

    /// <summary>
    /// Both lock objects are static, so every instance and thread that locks them waits on the same
    /// object.
    /// </summary>
    private static object SendLock = new object();
    private static object UpdateLock = new object();

    /// <summary>
    /// Works in two calls. When LinePatron has no processed line, the current averaged position is
    /// recorded as the start point and the method returns. On the next call the end point is
    /// recorded, the pattern is sent when the pilot is enabled and guidance is marked active.
    /// </summary>
    private void RunLineGuidance()
    {
        // The job header takes its guide type from the settings on every call, including the first
        // one.
        _MapJobJr.MapJobJr.MainFileHeader.TypeGuie = ( int ) _BackInfoPilot.BackInfoPilot.TypeOfGuie;
        if ( ! _LinePatron.LinePatron.Status.IsProcessLine )
        {
            // While point A is waiting for point B, KeySimpleGl26 is shown and KeySimpleGl22 shows
            // its item 3 image; the second call hides KeySimpleGl26 again.
            KeySimpleGl26.Visible = true;

            KeySimpleGl22.ItemIndex = 3;
            KeySimpleGl22.NormalImgName3 = StringTable.Get( 1550427020u );

            AppState.IsSettingPattern = true;
            // The start point comes from CurveData.PointCurrentAverage, so point A is the averaged
            // position at the moment of the call.
            _LinePatron.LinePatron.ProcessTypePoint( CurveData.PointCurrentAverage, TypesPoint.TypePointCuves.StartLine,
                                                           TypesPoint.TypeReferToGenerateCurve.None );
            // With the pilot, a new pattern sends a CAN command, and the reload types show the
            // same notice as the no-pilot path. Any other process type does nothing more.
            if ( ModeFlags.PilotEnabled )
            {
                switch ( _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 )
                {
                    case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1 :
                        // The line frames differ only in the second argument, 0 here for the first
                        // point and 1 for the second. The curve frames carry 1 instead of 0 in the
                        // fourth argument.
                        CanBus.flexCAN.WriteFrame( _GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, ( byte )0, ( byte )255, ( byte )0, uint.MaxValue);
                        break;
                    case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                    case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                        {
                            string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 766 );
                            Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );
                        }
                        break;
                    default:
                        break;
                }// End switch.
            }
            else
            {
                string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 766 );
                Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );
            }
            // Returning here leaves IsGuideActive unchanged. The next call takes the end-point
            // branch only once LinePatron reports a processed line.
            return;
        }// End statement.
        
        if ( ModeFlags.PilotEnabled )
        {
            // The mode is set before the end point is recorded, so anything reading ProcessState
            // during ProcessTypePoint already sees point B being processed.
            ProcessState.Mode = ProcessMode.ProcessingPointB;

            _LinePatron.LinePatron.ProcessTypePoint( CurveData.PointCurrentAverage, TypesPoint.TypePointCuves.EndLine,
                                                           TypesPoint.TypeReferToGenerateCurve.None );
            switch ( _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 )
            {
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    CanBus.flexCAN.WriteFrame( _GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, ( byte )1, ( byte )255, ( byte )0, uint.MaxValue );
                    break;
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                    {
                        // Reloading shows notice 767, then sends points A and B taken relative to
                        // the origin, followed by the job file. Its path is WorkDirectory, a table
                        // string, FileToJob and another table string joined in that order, and 411
                        // is passed with it.
                        string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 767 );
                        Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );

                        SetBusyState( false, true );//Deshabilitar los iconos principales mientras dure el proceso de escritura y carga del patron de vuelta.
                        SendPatternPoints( _LinePatron.LinePatron.GetPointAFromOrg(), _LinePatron.LinePatron.GetPointBFromOrg() );
                        SendFileToDevice( AppState.WorkDirectory + StringTable.Get( 1550428136u ) + _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.Get( 1550427070u ), 411 );
                        SetBusyState( true, true );//Habilitar los iconos principales mientras dure el proceso de escritura y carga del patron de vuelta.
                    }
                    break;
                default:
                    break;
            }// End switch.
        }
        else
        {
            // Without the pilot the end point is still recorded, so the pattern exists locally
            // even though nothing is sent.
            _LinePatron.LinePatron.ProcessTypePoint( CurveData.PointCurrentAverage, TypesPoint.TypePointCuves.EndLine,
                                                            TypesPoint.TypeReferToGenerateCurve.None );
            string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 767 );
            Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );
        }

        // Runs after every second call, with or without the pilot and for any process type, so the
        // capture always ends with guidance active and capture mode off.
        KeySimpleGl26.Visible = false;
        SyncGuideTypeSelection();

        AppState.IsGuideActive = true;
        AppState.IsSettingPattern = false;
    }

    /// <summary>
    /// Same two-call flow as RunLineGuidance, but points A and B go to CurvesMat and the pattern is
    /// saved to a file before anything is sent.
    /// </summary>
    private void RunCurveGuidance()
    {
        // Unlike the line case, the header is always set to Curve, whatever guide type the
        // settings hold.
        _MapJobJr.MapJobJr.MainFileHeader.TypeGuie = ( int ) TypesPoint.TypeCuves.Curve;

        if ( ! _CurvesMat.CurvesMat.Status.IsProcessCurve )
        {
            KeySimpleGl26.Visible = true;

            KeySimpleGl22.ItemIndex = 3;
            KeySimpleGl22.NormalImgName3 = StringTable.Get( 1550427020u );

            AppState.IsSettingPattern = true;
            // Point A of the curve is marked inside CurvesMat; no position is passed here.
            _CurvesMat.CurvesMat.ProcessLoadPatron.SetPointA();

            if ( ModeFlags.PilotEnabled )
            {
                switch ( _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 )
                {
                    case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                        CanBus.flexCAN.WriteFrame( _GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, ( byte )0, ( byte )255, ( byte )1, uint.MaxValue );
                        break;
                    case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                    case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                        {
                            string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 766 );
                            Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );
                        }
                        break;
                    default:
                        break;
                }// End switch.
            }
            else
            {
                string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 766 );
                Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );
            }
            return;
        }//End statement
       
        // Point B is set and the curve lists are saved under FileToJob before the pilot check, so
        // the file is written whether or not the pilot is enabled.
        _CurvesMat.CurvesMat.ProcessLoadPatron.SetPointB();
        _CurvesMat.CurvesMat.ProccessFile.SaveListsOrgToFileCur( _BackInfoPilot.BackInfoPilot.FileToJob );

        if ( ModeFlags.PilotEnabled )
        {
            switch ( _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 )
            {
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    // Same pattern as the line frames: 1 in the second argument for the second
                    // point and 1 in the fourth argument for a curve.
                    CanBus.flexCAN.WriteFrame( _GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, ( byte )1, ( byte )255, ( byte )1, uint.MaxValue);
                    break;
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                    {
                        string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 767 );
                        Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );

                        //Deshabilitar los iconos principales mientras dure el proceso de escritura y carga del patron de vuelta.
                        SetBusyState( false, true );
                        // The saved pattern is loaded back and then sent as a Bezier path with the
                        // same 411 used for line files. Loading must come first, since the path is
                        // built from the loaded pattern.
                        LoadOrgPattern();
                        SendBezierPath( 411 );
                        //Habilitar los iconos principales mientras dure el proceso de escritura y carga del patron de vuelta.
                        SetBusyState( true, true );
                    }
                    break;
                default:
                    break;
            }// End switch.
        }
        else
        {
            string lcMessageError = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 767 );
            Notifier.ShowMessage( StringTable.Get( 1550427051u ), lcMessageError );

            // Without the pilot the pattern is still loaded back with the main icons disabled, but
            // nothing is sent.
            SetBusyState( false, true );
            LoadOrgPattern();
            SetBusyState( true, true );
        }

        // Reached on every second call, so KeySimpleGl26 is hidden and capture mode is cleared
        // whatever branch ran.
        KeySimpleGl26.Visible = false;
        SyncGuideTypeSelection();

        AppState.IsGuideActive = true;
        AppState.IsSettingPattern = false;
    }

    /// <summary>
    /// Completes in one call. Without the pilot it only marks guidance active; with it, the guide
    /// type is set and the heading is sent or the line pattern is rebuilt and sent.
    /// </summary>
    private void RunHeadingGuidance()
    {
        if ( ModeFlags.PilotEnabled )//Enviar directamente porque el punto A y B estan incluidos en el patron de linea base.
        {
            // A heading pattern is stored as a base line, and both the settings and the job header
            // record it as Heading.
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Heading;
            _MapJobJr.MapJobJr.MainFileHeader.TypeGuie = ( int ) TypesPoint.TypeCuves.Heading;

            switch ( _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 )
            {
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    // The averaged heading is scaled by 1000 and cast to uint, which drops the
                    // fraction. For example, 12.3456 degrees becomes 12345.6 and is sent as 12345.
                    CanBus.flexCAN.WriteFrame( _GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, ( byte )0, ( byte )255, ( byte )48, ( uint )( _GpsHelperComun.GpsHelperComun.Heading.ValueMapDegreeAv * 1000 ) );
                    break;
                case  _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                    {
                        //Deshabilitar los iconos principales mientras dure el proceso de escritura y carga del patron de vuelta.
                        SetBusyState( false, true );
                        // The line pattern is built from the aux data first, because the file sent
                        // next is the job file under WorkDirectory named by FileToJob.
                        CreateLinePatternFromAux();
                        SendFileToDevice( AppState.WorkDirectory + StringTable.Get( 1550428136u ) + _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.Get( 1550427070u ), 411 );
                        //Habilitar los iconos principales mientras dure el proceso de escritura y carga del patron de vuelta.
                        SetBusyState( true, true );
                    }
                    break;
                default:
                    break;
            }// End switch.
        }//End statement.

        // Set whether or not the pilot is enabled. IsSettingPattern and KeySimpleGl26 are not
        // touched here, because this method never enters the two-call capture state.
        AppState.IsGuideActive = true;
    }
}
