/*
 * Shows CAN frames received through a GuruCom adapter in a list box. The user can clear the view,
 * pick a .bin file or edit filters, and the last two close and reopen port 1. A background thread
 * polls the adapter FIFO while the port reports open and appends each batch to MsgsStack under the
 * MonitorListClass lock. A 250 ms UI timer drains that list into formatted list box lines. Closing
 * stops the timer, closes the port and sets Join, then waits for the thread before the form
 * closes.
 */
using System;
using System.Collections.Generic;

using System.Reflection;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using ManagedWrappers.FlexCAN;

namespace _GuruCanSpy
    {        
    public class GuruCanSpy : System.Windows.Forms.Form
        {

        System.ComponentModel.IContainer components;

        Button       flexReset;
        System.Windows.Forms.Timer timerli;
        Button       buttonResetCount;

        ListBox      listBoxCanList;

        _GuruCom.GuruCom      flexCOMADAPT;

        Button       buttonClose;
        Button       buttonConfigFilters;
        Button       buttonSelectFile;
        Label        headerLabel;

        /// <summary>
        /// One received frame as queued by the reader thread; DataLen limits how many bytes of Data
        /// the timer prints.
        /// </summary>
        public struct TMsn
            {
            public UInt32 ID;
            public Int32  DataLen;
            public Byte [] Data;
            public TMsn( int Val )
                {
                Data = new Byte [8] {0, 0, 0, 0, 0, 0, 0, 0};
                ID = 0;
                DataLen = 0;
                }
            /// <summary>
            /// Data ends up referring to the caller's array itself, so each queued frame shares the
            /// array taken from the FlexCAN frame.
            /// </summary>
            public TMsn( UInt32 id, Int32 len, byte []dat )
                {
                this.ID = id;
                this.DataLen = len;
                this.Data = new Byte [8];
                this.Data = dat;
                }
            }

        /// <summary>
        /// Send-side layout whose Data marshals as an inline 8-byte array; the constructor defaults
        /// Priority to 6 and DataLen to 8.
        /// </summary>
        public struct TMsnSend
            {
            public UInt32 Priority;
            public UInt32 PGN;
            public UInt32 DataLen;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 8 )]
            public Byte [] Data;
            public TMsnSend( UInt32 pgn )
                {
                Priority = 6;
                PGN = pgn;
                Data = new Byte [8];
                DataLen = 8;
                }
            }
 
        public struct TVarTest
            {
            public Int32 CountMessages;
            public Int32 CountMsnReadFifo;
            }

        TMsn    [] MsgsList    = new TMsn[150];
        /// <summary>
        /// MsgsStack is shared by the reader thread and the UI timer; every access in this class
        /// holds MonitorListClass.
        /// </summary>
        List<TMsn> MsgsStack   = new List<TMsn>();

        Thread       threadGetMsnFIFO;
        string       PathExe;
        TVarTest     VarTest    = new TVarTest();

        /// <summary>
        /// When false, the timer still empties MsgsStack but adds no lines, so frames that arrive
        /// while paused are never shown.
        /// </summary>
        bool         ListRun    = true;

        int          CountCanRead;
        /// <summary>
        /// Stays empty until a file is confirmed in the Select File dialog; every reopen passes it
        /// as the third OpenPort argument.
        /// </summary>
        string       File_Selected = string.Empty;
        /// <summary>
        /// Set by the Close key to end the reader loop.
        /// </summary>
        bool         Join = false;

        int          CountReadItems;
        int          CountMsgsReaded;

        public GuruCanSpy( )
            {
            InitializeComponent();

            //-------->>>>>>>>>
            this.Location = new Point ( (Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            //-------->>>>>>>>>

            PathExe = Path.GetDirectoryName( new Uri( Assembly.GetExecutingAssembly().GetName().CodeBase ).LocalPath );

            timerli.Enabled = true;

            // The first open names GuruCanSpy.dll, while later reopens pass File_Selected instead.
            flexCOMADAPT.OpenPort( 1, 128 /*CAN0*/, @"GuruCanSpy.dll" );
            // A new Thread is a foreground thread by default, so the process cannot exit until
            // this loop ends through Join.
            threadGetMsnFIFO = new Thread(   GuruGetMsnFIFO );
            threadGetMsnFIFO.Start() ;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            if ( disposing && (components != null ) )
                {
                components.Dispose();
                }
            base.Dispose( disposing );
            }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            components = new System.ComponentModel.Container();
            flexReset = new System.Windows.Forms.Button();
            timerli = new System.Windows.Forms.Timer();
            buttonClose = new System.Windows.Forms.Button();
            buttonConfigFilters = new System.Windows.Forms.Button();
            buttonSelectFile = new System.Windows.Forms.Button();
            listBoxCanList = new System.Windows.Forms.ListBox();
            flexCOMADAPT = new _GuruCom.GuruCom( this.components );
            headerLabel = new System.Windows.Forms.Label();
            buttonResetCount = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flexReset
            // 
            flexReset.BackColor = System.Drawing.Color.White;
            flexReset.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Bold );
            flexReset.ForeColor = System.Drawing.Color.Navy;
            flexReset.Location = new System.Drawing.Point( 545, 402 );
            flexReset.Name = "buttonClose";
            flexReset.Size = new System.Drawing.Size( 250, 50 );
            flexReset.TabIndex = 3;
            flexReset.Text = "Close";
            flexReset.Click += new System.EventHandler( buttonClose_Click );
            // 
            // timerli
            // 
            timerli.Interval = 250;
            timerli.Tick += new System.EventHandler( timerli_Tick );
            // 
            // buttonClose
            // 
            buttonClose.BackColor = System.Drawing.Color.White;
            buttonClose.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Bold );
            buttonClose.ForeColor = System.Drawing.Color.Navy;
            buttonClose.Location = new System.Drawing.Point( 545, 197 );
            buttonClose.Name = "buttonErase";
            buttonClose.Size = new System.Drawing.Size( 250, 50 );
            buttonClose.TabIndex = 3;
            buttonClose.Text = "Erase";
            buttonClose.Click += new System.EventHandler( buttonErase_Click );
            // 
            // buttonConfigFilters
            // 
            buttonConfigFilters.BackColor = System.Drawing.Color.White;
            buttonConfigFilters.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Bold );
            buttonConfigFilters.ForeColor = System.Drawing.Color.Navy;
            buttonConfigFilters.Location = new System.Drawing.Point( 545, 141 );
            buttonConfigFilters.Name = "buttonConfigFilters";
            buttonConfigFilters.Size = new System.Drawing.Size( 250, 50 );
            buttonConfigFilters.TabIndex = 2;
            buttonConfigFilters.Text = "Config Filters";
            buttonConfigFilters.Click += new System.EventHandler( buttonStart_Click );
            // 
            // buttonSelectFile
            // 
            buttonSelectFile.BackColor = System.Drawing.Color.White;
            buttonSelectFile.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Bold );
            buttonSelectFile.ForeColor = System.Drawing.Color.Navy;
            buttonSelectFile.Location = new System.Drawing.Point( 545, 85 );
            buttonSelectFile.Name = "buttonSelectFile";
            buttonSelectFile.Size = new System.Drawing.Size( 250, 50 );
            buttonSelectFile.TabIndex = 1;
            buttonSelectFile.Text = "Select File";
            buttonSelectFile.Click += new System.EventHandler( buttonSelectFile_Click1 );
            // 
            // listBoxCanList
            // 
            listBoxCanList.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Regular );
            listBoxCanList.Location = new System.Drawing.Point( 4, 29 );
            listBoxCanList.Name = "listBoxCanList";
            listBoxCanList.Size = new System.Drawing.Size( 535, 393 );
            listBoxCanList.TabIndex = 0;
            // 
            // flexCOMADAPT
            // 
            flexCOMADAPT.EventAgsFFF6P00 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs_FFF6_P00>( flexCOMADAPT_EventAgsFFF6P00 );
            flexCOMADAPT.EventAgcFFF8P30 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs>( flexCOMADAPT_EventAgcFFF8P30 );            
            // 
            // headerLabel
            // 
            headerLabel.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Bold );
            headerLabel.ForeColor = System.Drawing.Color.White;
            headerLabel.Location = new System.Drawing.Point( 4, 0 );
            headerLabel.Name = "labet";
            headerLabel.Size = new System.Drawing.Size( 463, 26 );
            headerLabel.Text = "Messages Read                         Status";
            // 
            // buttonResetCount
            // 
            buttonResetCount.BackColor = System.Drawing.Color.White;
            buttonResetCount.Font = new System.Drawing.Font( "Liberation Sans", 12F, FontStyle.Bold );
            buttonResetCount.ForeColor = System.Drawing.Color.Navy;
            buttonResetCount.Location = new System.Drawing.Point( 545, 29 );
            buttonResetCount.Name = "buttonResetCount";
            buttonResetCount.Size = new System.Drawing.Size( 250, 50 );
            buttonResetCount.TabIndex = 4;
            buttonResetCount.Text = "Reset Count";
            buttonResetCount.Click += new System.EventHandler( buttonResetCount_Click );
            // 
            // FormGuruCanSpy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size( 798, 455 );
            this.ControlBox = false;
            this.Controls.Add( this.buttonResetCount );
            this.Controls.Add( this.headerLabel );            
            this.Controls.Add( this.buttonClose );
            this.Controls.Add( this.flexReset );            
            this.Controls.Add( this.listBoxCanList );            
            this.Controls.Add( this.buttonSelectFile );            
            this.Controls.Add( this.buttonConfigFilters );
            this.Name = "FormGuruCanSpy";
            this.Text = "Guru CAN Spy";
            this.ResumeLayout( false );
            }
        #endregion
        //*******************************
        void flexCOMADAPT_FormClosed( object sender, EventArgs e )
        {
        flexCOMADAPT.ClosePort( 1 );
        }
        //***************
        void buttonClose_Click( object sendert, EventArgs e )
            {
            // The timer stops first so that no tick runs during teardown. Setting Join ends the
            // reader loop, and Thread.Join blocks the UI until the loop returns, including its
            // final 200 ms sleep.
            timerli.Enabled = false;
            flexCOMADAPT.ClosePort( 1 );

            Join = true;
            threadGetMsnFIFO.Join();
            Close();
            }

        //*************************
        void timerli_Enabled( object sender, EventArgs e )
            {
            //-----
            timerli.Enabled = true;
            }
        //***************
        void DisableTimer  (object sendert, EventArgs e)
        {
        //-----
        timerli.Enabled = false;
        }
        //***************
        void buttonSelectFile_Click( object sendert, EventArgs e )
            {

            }
        //***************
        void buttonErase_Click( object sendert, EventArgs e )
            {
            // Unlike Reset Count, this also zeroes the adapter's received and FIFO-level counters
            // and the local event counter.
            listBoxCanList.Items.Clear();
            flexCOMADAPT.flexCAN.CountMsnReceived = 0;
            flexCOMADAPT.flexCAN.CountMsnLevelFIFO = 0;
            CountMsgsReaded = 0;
          }
                 
        //***************
        void buttonConfigFilters_Click(object sendert, EventArgs e)
        {

        }

 
        //********************  CAN Receive

        static object MonitorListClass = new object();
         
        void timerli_Tick(object sender, EventArgs e)
            {
            try
                {
            // These three static GuruCom flags are set on every tick, whether or not any frames
            // are waiting.
            _GuruCom.GuruCom.TimerEventAgsFFF6P00 = true;
            _GuruCom.GuruCom.TimerEventAgsFFF6P01 = true;
            _GuruCom.GuruCom.TimerEventAgsFFF6P03 = true;
            //-------------
            Monitor.Enter( MonitorListClass );
            //-------------                   
            if ( ListRun == true )
                {
                // Each queued frame becomes one line; for example, ID 0x1A2 with bytes 01 FF gives
                // "ID 0x000001a2   Data 0x01  0xff  ".
                for ( int Count = 0; Count < (MsgsStack.Count); Count++ )
                    {
                    String print = "ID 0x" + String.Format( "{0:x8}   ", MsgsStack[Count].ID );
                    String Sdat = "Data ";
                    for ( int j = 0; j < MsgsStack[Count].DataLen; j++ )
                        {
                        Sdat = Sdat + String.Format( "0x{0:x2}", MsgsStack[Count].Data[j] ) + "  ";
                        }
                    listBoxCanList.Items.Add( print + Sdat );
                    //----------------------------              
                    if ( listBoxCanList.Items.Count > 500 )
                        {
                        // When the list passes 500 lines it is emptied, so adding the 501st line
                        // clears the whole list, that line included.
                        listBoxCanList.Items.Clear();
                        }
                    }
                }
                // This runs even when ListRun is false, so the queue is emptied on every tick.
                MsgsStack.Clear();
            //------------   
            }
            //-------
            finally
                {
                //-------------
                Monitor.Exit( MonitorListClass );
                //-------------                       
                }
            }
        //-------------
        void flexCOMADAPT_EventAgcFFF8P30( object sender, _GuruCom.GuruCom.MyEventArgs e )
            {
            // Both adapter events only raise CountMsgsReaded; neither adds a line to the list.
            CountMsgsReaded ++;
            }
        //-------------
        void flexCOMADAPT_EventAgsFFF6P00( object sender, _GuruCom.GuruCom.MyEventArgs_FFF6_P00  e )
            {
            CountMsgsReaded = CountMsgsReaded + 1;
            }
        //********
        void buttonPause_Click( object sender, EventArgs e )
            {
            // No key runs this handler: Select File runs its own. It would show "Pause" on that
            // key while the list is paused.
            ListRun = !ListRun;
            if ( ListRun == true )
                {
                buttonSelectFile.Text = "Select File";
                }
            else
                {
                buttonSelectFile.Text = "Pause";
                }
            }
        //*************
        void buttonStart_Click( object sender, EventArgs e )
            {
            // The port stays closed while the modal filter dialog is open and is reopened after
            // the dialog returns, with File_Selected as the file argument.
            flexCOMADAPT.ClosePort( 1 );
            _GuruConfFilter.GuruConfFilter filter = new _GuruConfFilter.GuruConfFilter( 0 );
            filter.ShowDialog();
            filter.Close();
            flexCOMADAPT.OpenPort( 1, 128 /*CAN0*/, File_Selected );
            }
        //***********
        void buttonStop_Click( object sender, EventArgs e )
            {
            flexCOMADAPT.OpenPort( 1, 128 /*CAN0*/, File_Selected );
            }
        //*********
        void buttonSelectFile_Click1( object sender, EventArgs e )
            {
            flexCOMADAPT.ClosePort( 1 );
            _SelectFile.SelectFile SelectFile = new _SelectFile.SelectFile( PathExe + "\\_SelectFileRoot_\\Boot\\BootCan", "*.bin", ImageResources.GetImage(), 0, 226, "Select File *.bin", false );
            SelectFile.ShowDialog();
            // Only a confirmed selection replaces File_Selected, so cancelling keeps the earlier
            // file.
            if ( SelectFile.ResuSelectFileStates == _SelectFile.SelectFileStates.FileSelected )
                {
                File_Selected = SelectFile.ResuItemSelected;
                }
            SelectFile.Close();

            listBoxCanList.Items.Clear();
            // The port is reopened whether or not a new file was chosen.
            flexCOMADAPT.OpenPort( 1, 128 /*CAN0*/, File_Selected );
            }                                                   
        //********
        void buttonResetCount_Click( object sender, EventArgs e )
            {
            // Only the list is cleared; the counters that Erase zeroes keep their values.
            listBoxCanList.Items.Clear();
            }
        //***************************
        void GuruGetMsnFIFO( )
            {
            while ( !Join )
                {
                // PortOpend is checked on each pass, and while it is false the loop sleeps 200 ms
                // instead of reading.
                if ( _GuruCom.GuruCom.Status.PortOpend )
                    {
                    ManagedWrappers.FlexCAN.FlexCAN.CANFrame[] frames = flexCOMADAPT.flexCAN.ReadFIFO( 0 );
                    // A whole ReadFIFO batch is added under the lock the timer holds while
                    // draining, so no tick sees a partial batch.
                    lock ( MonitorListClass )
                        {
                        for ( int Count = 0; Count < frames.Length; Count++ )
                            {
                            MsgsStack.Add( new TMsn( frames[Count].ID, frames[Count].Data.Length, frames[Count].Data ) );
                            }
                        }
                    // CountReadItems keeps the size of the last batch, and CountCanRead keeps the
                    // running total since start.
                    CountReadItems = frames.Length;
                    CountCanRead += frames.Length;
                    // Pauses 10 ms between reads while the port is open.
                    Thread.Sleep( 10 );
                    }
                else
                    {
                    Thread.Sleep( 200 );
                    }
                }
            Thread.Sleep( 200 );
            }
        //***************************
          }
        }
