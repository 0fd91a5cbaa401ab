namespace _OtherConfPilot
{
    partial class OtherConfPilot
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherConfPilot));

            this.KeypadDevice = new _TeclaFPSimple.TeclaFPSimple();
            this.ActionButton01 = new System.Windows.Forms.Button();
            this.ActionButton02 = new System.Windows.Forms.Button();
            this.ActionButton03 = new System.Windows.Forms.Button();
            this.ActionButton04 = new System.Windows.Forms.Button();
            this.ActionButton05 = new System.Windows.Forms.Button();
            this.ActionButton06 = new System.Windows.Forms.Button();
            this.ActionButton07 = new System.Windows.Forms.Button();
            this.ActionButton08 = new System.Windows.Forms.Button();
            this.ActionButton09 = new System.Windows.Forms.Button();
            this.ActionButton10 = new System.Windows.Forms.Button();
            this.ActionButton11 = new System.Windows.Forms.Button();
            this.ActionButton12 = new System.Windows.Forms.Button();
            this.ActionButton13 = new System.Windows.Forms.Button();
            this.ActionButton14 = new System.Windows.Forms.Button();
            this.ActionButton15 = new System.Windows.Forms.Button();
            this.ActionButton16 = new System.Windows.Forms.Button();
            this.ActionButton17 = new System.Windows.Forms.Button();
            this.ActionButton18 = new System.Windows.Forms.Button();
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.TabPage01 = new System.Windows.Forms.TabPage();
            this.ActionButton20 = new System.Windows.Forms.Button();
            this.ActionButton21 = new System.Windows.Forms.Button();
            this.ActionButton22 = new System.Windows.Forms.Button();
            this.ActionButton23 = new System.Windows.Forms.Button();
            this.TabPage02 = new System.Windows.Forms.TabPage();
            this.ActionButton94 = new System.Windows.Forms.Button();
            this.TabPage03 = new System.Windows.Forms.TabPage();
            this.ActionButton28 = new System.Windows.Forms.Button();
            this.ActionButton29 = new System.Windows.Forms.Button();
            this.ActionButton27 = new System.Windows.Forms.Button();
            this.ActionButton24 = new System.Windows.Forms.Button();
            this.ActionButton25 = new System.Windows.Forms.Button();
            this.ActionButton26 = new System.Windows.Forms.Button();
            this.ActionButton19 = new System.Windows.Forms.Button();
            this.TabPage04 = new System.Windows.Forms.TabPage();
            this.TabPage05 = new System.Windows.Forms.TabPage();
            this.ActionButton142 = new System.Windows.Forms.Button();
            this.ActionButton57 = new System.Windows.Forms.Button();
            this.ActionButton55 = new System.Windows.Forms.Button();
            this.ActionButton54 = new System.Windows.Forms.Button();
            this.ActionButton40 = new System.Windows.Forms.Button();
            this.ActionButton39 = new System.Windows.Forms.Button();
            this.ActionButton38 = new System.Windows.Forms.Button();
            this.ActionButton36 = new System.Windows.Forms.Button();
            this.ActionButton37 = new System.Windows.Forms.Button();
            this.ActionButton35 = new System.Windows.Forms.Button();
            this.ActionButton34 = new System.Windows.Forms.Button();
            this.ActionButton33 = new System.Windows.Forms.Button();
            this.ActionButton32 = new System.Windows.Forms.Button();
            this.ActionButton30 = new System.Windows.Forms.Button();
            this.ActionButton31 = new System.Windows.Forms.Button();
            this.TabPage06 = new System.Windows.Forms.TabPage();
            this.SecondaryTabControl = new System.Windows.Forms.TabControl();
            this.TabPage14 = new System.Windows.Forms.TabPage();
            this.ActionButton137 = new System.Windows.Forms.Button();
            this.ActionButton56 = new System.Windows.Forms.Button();
            this.ActionButton58 = new System.Windows.Forms.Button();
            this.ActionButton106 = new System.Windows.Forms.Button();
            this.ActionButton59 = new System.Windows.Forms.Button();
            this.ActionButton67 = new System.Windows.Forms.Button();
            this.ActionButton71 = new System.Windows.Forms.Button();
            this.ActionButton63 = new System.Windows.Forms.Button();
            this.ActionButton69 = new System.Windows.Forms.Button();
            this.ActionButton64 = new System.Windows.Forms.Button();
            this.ActionButton66 = new System.Windows.Forms.Button();
            this.TabPage12 = new System.Windows.Forms.TabPage();
            this.ActionButton144 = new System.Windows.Forms.Button();
            this.ActionButton93 = new System.Windows.Forms.Button();
            this.ActionButton91 = new System.Windows.Forms.Button();
            this.ActionButton92 = new System.Windows.Forms.Button();
            this.ActionButton65 = new System.Windows.Forms.Button();
            this.TabPage13 = new System.Windows.Forms.TabPage();
            this.ActionButton104 = new System.Windows.Forms.Button();
            this.ActionButton72 = new System.Windows.Forms.Button();
            this.ActionButton75 = new System.Windows.Forms.Button();
            this.ActionButton77 = new System.Windows.Forms.Button();
            this.ActionButton76 = new System.Windows.Forms.Button();
            this.TabPage16 = new System.Windows.Forms.TabPage();
            this.ActionButton135 = new System.Windows.Forms.Button();
            this.ActionButton143 = new System.Windows.Forms.Button();
            this.ActionButton121 = new System.Windows.Forms.Button();
            this.ActionButton120 = new System.Windows.Forms.Button();
            this.ActionButton105 = new System.Windows.Forms.Button();
            this.ActionButton118 = new System.Windows.Forms.Button();
            this.ActionButton119 = new System.Windows.Forms.Button();
            this.ActionButton110 = new System.Windows.Forms.Button();
            this.ActionButton108 = new System.Windows.Forms.Button();
            this.ActionButton109 = new System.Windows.Forms.Button();
            this.TabPage17 = new System.Windows.Forms.TabPage();
            this.ActionButton117 = new System.Windows.Forms.Button();
            this.ActionButton111 = new System.Windows.Forms.Button();
            this.ActionButton114 = new System.Windows.Forms.Button();
            this.ActionButton99 = new System.Windows.Forms.Button();
            this.ActionButton112 = new System.Windows.Forms.Button();
            this.ActionButton113 = new System.Windows.Forms.Button();
            this.ActionButton115 = new System.Windows.Forms.Button();
            this.ActionButton100 = new System.Windows.Forms.Button();
            this.ActionButton116 = new System.Windows.Forms.Button();
            this.ActionButton101 = new System.Windows.Forms.Button();
            this.TabPage18 = new System.Windows.Forms.TabPage();
            this.ActionButton131 = new System.Windows.Forms.Button();
            this.ActionButton126 = new System.Windows.Forms.Button();
            this.ActionButton148 = new System.Windows.Forms.Button();
            this.ActionButton127 = new System.Windows.Forms.Button();
            this.TabPage20 = new System.Windows.Forms.TabPage();
            this.ActionButton146 = new System.Windows.Forms.Button();
            this.ActionButton147 = new System.Windows.Forms.Button();
            this.ActionButton125 = new System.Windows.Forms.Button();
            this.ActionButton130 = new System.Windows.Forms.Button();
            this.ActionButton124 = new System.Windows.Forms.Button();
            this.ActionButton123 = new System.Windows.Forms.Button();
            this.ActionButton129 = new System.Windows.Forms.Button();
            this.ActionButton128 = new System.Windows.Forms.Button();
            this.ActionButton122 = new System.Windows.Forms.Button();
            this.TabPage19 = new System.Windows.Forms.TabPage();
            this.ActionButton145 = new System.Windows.Forms.Button();
            this.TabPage07 = new System.Windows.Forms.TabPage();
            this.ActionButton103 = new System.Windows.Forms.Button();
            this.ActionButton102 = new System.Windows.Forms.Button();
            this.ActionButton95 = new System.Windows.Forms.Button();
            this.ActionButton70 = new System.Windows.Forms.Button();
            this.ActionButton49 = new System.Windows.Forms.Button();
            this.ActionButton50 = new System.Windows.Forms.Button();
            this.ActionButton51 = new System.Windows.Forms.Button();
            this.ActionButton90 = new System.Windows.Forms.Button();
            this.ActionButton89 = new System.Windows.Forms.Button();
            this.ActionButton52 = new System.Windows.Forms.Button();
            this.ActionButton53 = new System.Windows.Forms.Button();
            this.TabPage08 = new System.Windows.Forms.TabPage();
            this.ActionButton140 = new System.Windows.Forms.Button();
            this.ActionButton138 = new System.Windows.Forms.Button();
            this.ActionButton139 = new System.Windows.Forms.Button();
            this.ActionButton107 = new System.Windows.Forms.Button();
            this.ActionButton78 = new System.Windows.Forms.Button();
            this.ActionButton68 = new System.Windows.Forms.Button();
            this.ActionButton62 = new System.Windows.Forms.Button();
            this.ActionButton60 = new System.Windows.Forms.Button();
            this.ActionButton61 = new System.Windows.Forms.Button();
            this.TabPage09 = new System.Windows.Forms.TabPage();
            this.ActionButton86 = new System.Windows.Forms.Button();
            this.ActionButton87 = new System.Windows.Forms.Button();
            this.ActionButton85 = new System.Windows.Forms.Button();
            this.ActionButton80 = new System.Windows.Forms.Button();
            this.ActionButton74 = new System.Windows.Forms.Button();
            this.ActionButton73 = new System.Windows.Forms.Button();
            this.TabPage10 = new System.Windows.Forms.TabPage();
            this.Panel05 = new System.Windows.Forms.Panel();
            this.StatusLabel05 = new System.Windows.Forms.Label();
            this.ActionButton83 = new System.Windows.Forms.Button();
            this.Panel06 = new System.Windows.Forms.Panel();
            this.StatusLabel06 = new System.Windows.Forms.Label();
            this.ActionButton84 = new System.Windows.Forms.Button();
            this.Panel04 = new System.Windows.Forms.Panel();
            this.StatusLabel04 = new System.Windows.Forms.Label();
            this.ActionButton79 = new System.Windows.Forms.Button();
            this.ActionButton82 = new System.Windows.Forms.Button();
            this.ActionButton81 = new System.Windows.Forms.Button();
            this.Panel03 = new System.Windows.Forms.Panel();
            this.StatusLabel03 = new System.Windows.Forms.Label();
            this.ActionButton47 = new System.Windows.Forms.Button();
            this.ActionButton48 = new System.Windows.Forms.Button();
            this.Panel02 = new System.Windows.Forms.Panel();
            this.StatusLabel02 = new System.Windows.Forms.Label();
            this.ActionButton45 = new System.Windows.Forms.Button();
            this.ActionButton46 = new System.Windows.Forms.Button();
            this.Panel01 = new System.Windows.Forms.Panel();
            this.StatusLabel01 = new System.Windows.Forms.Label();
            this.ActionButton43 = new System.Windows.Forms.Button();
            this.ActionButton44 = new System.Windows.Forms.Button();
            this.TabPage11 = new System.Windows.Forms.TabPage();
            this.ActionButton141 = new System.Windows.Forms.Button();
            this.ActionButton132 = new System.Windows.Forms.Button();
            this.ActionButton133 = new System.Windows.Forms.Button();
            this.ActionButton134 = new System.Windows.Forms.Button();
            this.ActionButton88 = new System.Windows.Forms.Button();
            this.TabPage15 = new System.Windows.Forms.TabPage();
            this.ActionButton136 = new System.Windows.Forms.Button();
            this.ActionButton97 = new System.Windows.Forms.Button();
            this.ActionButton98 = new System.Windows.Forms.Button();
            this.ActionButton96 = new System.Windows.Forms.Button();
            this.ActionButton41 = new System.Windows.Forms.Button();
            this.ActionButton42 = new System.Windows.Forms.Button();
            this.ActionButton149 = new System.Windows.Forms.Button();
            this.MainTabControl.SuspendLayout();
            this.TabPage01.SuspendLayout();
            this.TabPage02.SuspendLayout();
            this.TabPage03.SuspendLayout();
            this.TabPage04.SuspendLayout();
            this.TabPage05.SuspendLayout();
            this.TabPage06.SuspendLayout();
            this.SecondaryTabControl.SuspendLayout();
            this.TabPage14.SuspendLayout();
            this.TabPage12.SuspendLayout();
            this.TabPage13.SuspendLayout();
            this.TabPage16.SuspendLayout();
            this.TabPage17.SuspendLayout();
            this.TabPage18.SuspendLayout();
            this.TabPage20.SuspendLayout();
            this.TabPage19.SuspendLayout();
            this.TabPage07.SuspendLayout();
            this.TabPage08.SuspendLayout();
            this.TabPage09.SuspendLayout();
            this.TabPage10.SuspendLayout();
            this.Panel05.SuspendLayout();
            this.Panel06.SuspendLayout();
            this.Panel04.SuspendLayout();
            this.Panel03.SuspendLayout();
            this.Panel02.SuspendLayout();
            this.Panel01.SuspendLayout();
            this.TabPage11.SuspendLayout();
            this.TabPage15.SuspendLayout();
            this.SuspendLayout();
            // 
            // KeypadDevice
            // 
            this.KeypadDevice.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.KeypadDevice.ImageBack0 = (System.Drawing.Image)resources.GetObject(Labels.Get(-2057184011));
            this.KeypadDevice.ImageBack1 = (System.Drawing.Image)resources.GetObject(Labels.Get(-2057184043));
            this.KeypadDevice.Location = new System.Drawing.Point(3, 382);
            this.KeypadDevice.Name = Labels.Get(-2057184075);
            this.KeypadDevice.Size = new System.Drawing.Size(70, 70);
            this.KeypadDevice.TabIndex = 6;
            this.KeypadDevice.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ActionButton01
            // 
            this.ActionButton01.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton01.Location = new System.Drawing.Point(3, 3);
            this.ActionButton01.Name = Labels.Get(-2057184102);
            this.ActionButton01.Size = new System.Drawing.Size(195, 38);
            this.ActionButton01.TabIndex = 7;
            this.ActionButton01.Text = Labels.Get(-2057184133);
            this.ActionButton01.Click += new System.EventHandler(this.HeadLineWidthButton_Click);
            // 
            // ActionButton02
            // 
            this.ActionButton02.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton02.Location = new System.Drawing.Point(3, 47);
            this.ActionButton02.Name = Labels.Get(-2057184173);
            this.ActionButton02.Size = new System.Drawing.Size(195, 38);
            this.ActionButton02.TabIndex = 9;
            this.ActionButton02.Text = Labels.Get(-2057184179);
            this.ActionButton02.Click += new System.EventHandler(this.HeadColorButton_Click);
            // 
            // ActionButton03
            // 
            this.ActionButton03.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton03.Location = new System.Drawing.Point(3, 91);
            this.ActionButton03.Name = Labels.Get(-2057184220);
            this.ActionButton03.Size = new System.Drawing.Size(195, 38);
            this.ActionButton03.TabIndex = 13;
            this.ActionButton03.Text = Labels.Get(-2057184253);
            this.ActionButton03.Click += new System.EventHandler(this.HeadZoomInfoButton_Click);
            // 
            // ActionButton04
            // 
            this.ActionButton04.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton04.Location = new System.Drawing.Point(3, 91);
            this.ActionButton04.Name = Labels.Get(-2057183751);
            this.ActionButton04.Size = new System.Drawing.Size(195, 38);
            this.ActionButton04.TabIndex = 18;
            this.ActionButton04.Text = Labels.Get(-2057184253);
            this.ActionButton04.Click += new System.EventHandler(this.CurveZoomInfoButton_Click);
            // 
            // ActionButton05
            // 
            this.ActionButton05.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton05.Location = new System.Drawing.Point(3, 47);
            this.ActionButton05.Name = Labels.Get(-2057183790);
            this.ActionButton05.Size = new System.Drawing.Size(195, 38);
            this.ActionButton05.TabIndex = 17;
            this.ActionButton05.Text = Labels.Get(-2057184179);
            this.ActionButton05.Click += new System.EventHandler(this.CurveColorButton_Click);
            // 
            // ActionButton06
            // 
            this.ActionButton06.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton06.Location = new System.Drawing.Point(3, 3);
            this.ActionButton06.Name = Labels.Get(-2057183798);
            this.ActionButton06.Size = new System.Drawing.Size(195, 38);
            this.ActionButton06.TabIndex = 16;
            this.ActionButton06.Text = Labels.Get(-2057184133);
            this.ActionButton06.Click += new System.EventHandler(this.CurveLineWidthButton_Click);
            // 
            // ActionButton07
            // 
            this.ActionButton07.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton07.Location = new System.Drawing.Point(3, 91);
            this.ActionButton07.Name = Labels.Get(-2057183831);
            this.ActionButton07.Size = new System.Drawing.Size(195, 38);
            this.ActionButton07.TabIndex = 23;
            this.ActionButton07.Text = Labels.Get(-2057184253);
            this.ActionButton07.Click += new System.EventHandler(this.GuideLineZoomInfoButton_Click);
            // 
            // ActionButton08
            // 
            this.ActionButton08.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton08.Location = new System.Drawing.Point(3, 47);
            this.ActionButton08.Name = Labels.Get(-2057183870);
            this.ActionButton08.Size = new System.Drawing.Size(195, 38);
            this.ActionButton08.TabIndex = 22;
            this.ActionButton08.Text = Labels.Get(-2057184179);
            this.ActionButton08.Click += new System.EventHandler(this.GuideLineColorButton_Click);
            // 
            // ActionButton09
            // 
            this.ActionButton09.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton09.Location = new System.Drawing.Point(3, 3);
            this.ActionButton09.Name = Labels.Get(-2057183878);
            this.ActionButton09.Size = new System.Drawing.Size(195, 38);
            this.ActionButton09.TabIndex = 21;
            this.ActionButton09.Text = Labels.Get(-2057184133);
            this.ActionButton09.Click += new System.EventHandler(this.GuideLineWidthButton_Click);
            // 
            // ActionButton10
            // 
            this.ActionButton10.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton10.Location = new System.Drawing.Point(600, 422);
            this.ActionButton10.Name = Labels.Get(-2057183911);
            this.ActionButton10.Size = new System.Drawing.Size(195, 30);
            this.ActionButton10.TabIndex = 25;
            this.ActionButton10.Text = Labels.Get(-2057183948);
            this.ActionButton10.Click += new System.EventHandler(this.FactoryResetButton_Click);
            // 
            // ActionButton11
            // 
            this.ActionButton11.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton11.Location = new System.Drawing.Point(204, 135);
            this.ActionButton11.Name = Labels.Get(-2057183953);
            this.ActionButton11.Size = new System.Drawing.Size(378, 38);
            this.ActionButton11.TabIndex = 29;
            this.ActionButton11.Text = Labels.Get(-2057183499);
            this.ActionButton11.Click += new System.EventHandler(this.CurveDistanceToRectButton_Click);
            // 
            // ActionButton12
            // 
            this.ActionButton12.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton12.Location = new System.Drawing.Point(3, 91);
            this.ActionButton12.Name = Labels.Get(-2057183528);
            this.ActionButton12.Size = new System.Drawing.Size(195, 38);
            this.ActionButton12.TabIndex = 36;
            this.ActionButton12.Text = Labels.Get(-2057184253);
            this.ActionButton12.Click += new System.EventHandler(this.ParallelZoomInfoButton_Click);
            // 
            // ActionButton13
            // 
            this.ActionButton13.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton13.Location = new System.Drawing.Point(3, 47);
            this.ActionButton13.Name = Labels.Get(-2057183562);
            this.ActionButton13.Size = new System.Drawing.Size(195, 38);
            this.ActionButton13.TabIndex = 35;
            this.ActionButton13.Text = Labels.Get(-2057184179);
            this.ActionButton13.Click += new System.EventHandler(this.ParallelColorButton_Click);
            // 
            // ActionButton14
            // 
            this.ActionButton14.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton14.Location = new System.Drawing.Point(3, 3);
            this.ActionButton14.Name = Labels.Get(-2057183597);
            this.ActionButton14.Size = new System.Drawing.Size(195, 38);
            this.ActionButton14.TabIndex = 34;
            this.ActionButton14.Text = Labels.Get(-2057184133);
            this.ActionButton14.Click += new System.EventHandler(this.ParallelLineWidthButton_Click);
            // 
            // ActionButton15
            // 
            this.ActionButton15.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton15.Location = new System.Drawing.Point(204, 3);
            this.ActionButton15.Name = Labels.Get(-2057183629);
            this.ActionButton15.Size = new System.Drawing.Size(378, 38);
            this.ActionButton15.TabIndex = 40;
            this.ActionButton15.Text = Labels.Get(-2057183651);
            this.ActionButton15.Click += new System.EventHandler(this.CurveDistanceToPointMinButton_Click);
            // 
            // ActionButton16
            // 
            this.ActionButton16.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton16.Location = new System.Drawing.Point(204, 91);
            this.ActionButton16.Name = Labels.Get(-2057183706);
            this.ActionButton16.Size = new System.Drawing.Size(378, 38);
            this.ActionButton16.TabIndex = 41;
            this.ActionButton16.Text = Labels.Get(-2057183737);
            this.ActionButton16.Click += new System.EventHandler(this.CurveGradesToRectButton_Click);
            // 
            // ActionButton17
            // 
            this.ActionButton17.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton17.Location = new System.Drawing.Point(586, 3);
            this.ActionButton17.Name = Labels.Get(-2057183250);
            this.ActionButton17.Size = new System.Drawing.Size(195, 38);
            this.ActionButton17.TabIndex = 46;
            this.ActionButton17.Text = Labels.Get(-2057183290);
            this.ActionButton17.Click += new System.EventHandler(this.CorrectionAButton_Click);
            // 
            // ActionButton18
            // 
            this.ActionButton18.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton18.Location = new System.Drawing.Point(586, 47);
            this.ActionButton18.Name = Labels.Get(-2057183301);
            this.ActionButton18.Size = new System.Drawing.Size(195, 38);
            this.ActionButton18.TabIndex = 47;
            this.ActionButton18.Text = Labels.Get(-2057183341);
            this.ActionButton18.Click += new System.EventHandler(this.CorrectionBButton_Click);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.TabPage01);
            this.MainTabControl.Controls.Add(this.TabPage02);
            this.MainTabControl.Controls.Add(this.TabPage03);
            this.MainTabControl.Controls.Add(this.TabPage04);
            this.MainTabControl.Controls.Add(this.TabPage05);
            this.MainTabControl.Controls.Add(this.TabPage06);
            this.MainTabControl.Controls.Add(this.TabPage07);
            this.MainTabControl.Controls.Add(this.TabPage08);
            this.MainTabControl.Controls.Add(this.TabPage09);
            this.MainTabControl.Controls.Add(this.TabPage10);
            this.MainTabControl.Controls.Add(this.TabPage11);
            this.MainTabControl.Controls.Add(this.TabPage15);
            this.MainTabControl.Font = new System.Drawing.Font(Labels.Get(-2057183356), 10F, System.Drawing.FontStyle.Bold);
            this.MainTabControl.Location = new System.Drawing.Point(3, 3);
            this.MainTabControl.Name = Labels.Get(-2057183373);
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(792, 377);
            this.MainTabControl.TabIndex = 2;
            // 
            // TabPage01
            // 
            this.TabPage01.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.TabPage01.Controls.Add(this.ActionButton20);
            this.TabPage01.Controls.Add(this.ActionButton21);
            this.TabPage01.Controls.Add(this.ActionButton22);
            this.TabPage01.Controls.Add(this.ActionButton23);
            this.TabPage01.Controls.Add(this.ActionButton01);
            this.TabPage01.Controls.Add(this.ActionButton02);
            this.TabPage01.Controls.Add(this.ActionButton03);
            this.TabPage01.Location = new System.Drawing.Point(4, 25);
            this.TabPage01.Name = Labels.Get(-2057183387);
            this.TabPage01.Size = new System.Drawing.Size(784, 348);
            this.TabPage01.Text = Labels.Get(-2057183406);
            // 
            // ActionButton20
            // 
            this.ActionButton20.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton20.Location = new System.Drawing.Point(204, 47);
            this.ActionButton20.Name = Labels.Get(-2057183421);
            this.ActionButton20.Size = new System.Drawing.Size(378, 38);
            this.ActionButton20.TabIndex = 52;
            this.ActionButton20.Text = Labels.Get(-2057183446);
            this.ActionButton20.Click += new System.EventHandler(this.HeadDistanceToPointMaxButton_Click);
            // 
            // ActionButton21
            // 
            this.ActionButton21.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton21.Location = new System.Drawing.Point(204, 3);
            this.ActionButton21.Name = Labels.Get(-2057185033);
            this.ActionButton21.Size = new System.Drawing.Size(378, 38);
            this.ActionButton21.TabIndex = 50;
            this.ActionButton21.Text = Labels.Get(-2057183651);
            this.ActionButton21.Click += new System.EventHandler(this.HeadDistanceToPointMinButton_Click);
            // 
            // ActionButton22
            // 
            this.ActionButton22.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton22.Location = new System.Drawing.Point(204, 91);
            this.ActionButton22.Name = Labels.Get(-2057185058);
            this.ActionButton22.Size = new System.Drawing.Size(378, 38);
            this.ActionButton22.TabIndex = 51;
            this.ActionButton22.Text = Labels.Get(-2057183737);
            this.ActionButton22.Click += new System.EventHandler(this.HeadGradesToRectButton_Click);
            // 
            // ActionButton23
            // 
            this.ActionButton23.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton23.Location = new System.Drawing.Point(204, 135);
            this.ActionButton23.Name = Labels.Get(-2057185117);
            this.ActionButton23.Size = new System.Drawing.Size(378, 38);
            this.ActionButton23.TabIndex = 49;
            this.ActionButton23.Text = Labels.Get(-2057183499);
            this.ActionButton23.Click += new System.EventHandler(this.HeadDistanceToRectButton_Click);
            // 
            // TabPage02
            // 
            this.TabPage02.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.TabPage02.Controls.Add(this.ActionButton94);
            this.TabPage02.Controls.Add(this.ActionButton09);
            this.TabPage02.Controls.Add(this.ActionButton08);
            this.TabPage02.Controls.Add(this.ActionButton07);
            this.TabPage02.Location = new System.Drawing.Point(4, 25);
            this.TabPage02.Name = Labels.Get(-2057185146);
            this.TabPage02.Size = new System.Drawing.Size(784, 348);
            this.TabPage02.Text = Labels.Get(-2057185161);
            // 
            // ActionButton94
            // 
            this.ActionButton94.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton94.Location = new System.Drawing.Point(506, 3);
            this.ActionButton94.Name = Labels.Get(-2057185180);
            this.ActionButton94.Size = new System.Drawing.Size(275, 38);
            this.ActionButton94.TabIndex = 95;
            this.ActionButton94.Text = Labels.Get(-2057185192);
            this.ActionButton94.Click += new System.EventHandler(this.OnExtendRectaABClick);
            // 
            // TabPage03
            // 
            this.TabPage03.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.TabPage03.Controls.Add(this.ActionButton28);
            this.TabPage03.Controls.Add(this.ActionButton29);
            this.TabPage03.Controls.Add(this.ActionButton27);
            this.TabPage03.Controls.Add(this.ActionButton24);
            this.TabPage03.Controls.Add(this.ActionButton25);
            this.TabPage03.Controls.Add(this.ActionButton26);
            this.TabPage03.Controls.Add(this.ActionButton19);
            this.TabPage03.Controls.Add(this.ActionButton06);
            this.TabPage03.Controls.Add(this.ActionButton05);
            this.TabPage03.Controls.Add(this.ActionButton18);
            this.TabPage03.Controls.Add(this.ActionButton04);
            this.TabPage03.Controls.Add(this.ActionButton17);
            this.TabPage03.Controls.Add(this.ActionButton15);
            this.TabPage03.Controls.Add(this.ActionButton16);
            this.TabPage03.Controls.Add(this.ActionButton11);
            this.TabPage03.Location = new System.Drawing.Point(4, 25);
            this.TabPage03.Name = Labels.Get(-2057185228);
            this.TabPage03.Size = new System.Drawing.Size(784, 348);
            this.TabPage03.Text = Labels.Get(-2057185243);
            // 
            // ActionButton28
            // 
            this.ActionButton28.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton28.Location = new System.Drawing.Point(367, 298);
            this.ActionButton28.Name = Labels.Get(-2057185259);
            this.ActionButton28.Size = new System.Drawing.Size(213, 38);
            this.ActionButton28.TabIndex = 54;
            this.ActionButton28.Text = Labels.Get(-2057185266);
            this.ActionButton28.Click += new System.EventHandler(this.ControlDoubleCButton_Click);
            // 
            // ActionButton29
            // 
            this.ActionButton29.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton29.Location = new System.Drawing.Point(367, 254);
            this.ActionButton29.Name = Labels.Get(-2057184789);
            this.ActionButton29.Size = new System.Drawing.Size(213, 38);
            this.ActionButton29.TabIndex = 53;
            this.ActionButton29.Text = Labels.Get(-2057184828);
            this.ActionButton29.Click += new System.EventHandler(this.ControlDoubleBButton_Click);
            // 
            // ActionButton27
            // 
            this.ActionButton27.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton27.Location = new System.Drawing.Point(367, 210);
            this.ActionButton27.Name = Labels.Get(-2057184863);
            this.ActionButton27.Size = new System.Drawing.Size(213, 38);
            this.ActionButton27.TabIndex = 52;
            this.ActionButton27.Text = Labels.Get(-2057184870);
            this.ActionButton27.Click += new System.EventHandler(this.ControlDoubleAButton_Click);
            // 
            // ActionButton24
            // 
            this.ActionButton24.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton24.Location = new System.Drawing.Point(586, 298);
            this.ActionButton24.Name = Labels.Get(-2057184905);
            this.ActionButton24.Size = new System.Drawing.Size(195, 38);
            this.ActionButton24.TabIndex = 51;
            this.ActionButton24.Text = Labels.Get(-2057184915);
            this.ActionButton24.Click += new System.EventHandler(this.ModeCButton_Click);
            // 
            // ActionButton25
            // 
            this.ActionButton25.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton25.Location = new System.Drawing.Point(586, 254);
            this.ActionButton25.Name = Labels.Get(-2057184929);
            this.ActionButton25.Size = new System.Drawing.Size(195, 38);
            this.ActionButton25.TabIndex = 50;
            this.ActionButton25.Text = Labels.Get(-2057184971);
            this.ActionButton25.Click += new System.EventHandler(this.ModeBButton_Click);
            // 
            // ActionButton26
            // 
            this.ActionButton26.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton26.Location = new System.Drawing.Point(586, 210);
            this.ActionButton26.Name = Labels.Get(-2057184985);
            this.ActionButton26.Size = new System.Drawing.Size(195, 38);
            this.ActionButton26.TabIndex = 49;
            this.ActionButton26.Text = Labels.Get(-2057184995);
            this.ActionButton26.Click += new System.EventHandler(this.ModeAButton_Click);
            // 
            // ActionButton19
            // 
            this.ActionButton19.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton19.Location = new System.Drawing.Point(204, 47);
            this.ActionButton19.Name = Labels.Get(-2057185009);
            this.ActionButton19.Size = new System.Drawing.Size(378, 38);
            this.ActionButton19.TabIndex = 48;
            this.ActionButton19.Text = Labels.Get(-2057183446);
            this.ActionButton19.Click += new System.EventHandler(this.CurveDistanceToPointMaxButton_Click);
            // 
            // TabPage04
            // 
            this.TabPage04.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.TabPage04.Controls.Add(this.ActionButton14);
            this.TabPage04.Controls.Add(this.ActionButton13);
            this.TabPage04.Controls.Add(this.ActionButton12);
            this.TabPage04.Location = new System.Drawing.Point(4, 25);
            this.TabPage04.Name = Labels.Get(-2057184551);
            this.TabPage04.Size = new System.Drawing.Size(784, 348);
            this.TabPage04.Text = Labels.Get(-2057184570);
            // 
            // TabPage05
            // 
            this.TabPage05.Controls.Add(this.ActionButton142);
            this.TabPage05.Controls.Add(this.ActionButton57);
            this.TabPage05.Controls.Add(this.ActionButton55);
            this.TabPage05.Controls.Add(this.ActionButton54);
            this.TabPage05.Controls.Add(this.ActionButton40);
            this.TabPage05.Controls.Add(this.ActionButton39);
            this.TabPage05.Controls.Add(this.ActionButton38);
            this.TabPage05.Controls.Add(this.ActionButton36);
            this.TabPage05.Controls.Add(this.ActionButton37);
            this.TabPage05.Controls.Add(this.ActionButton35);
            this.TabPage05.Controls.Add(this.ActionButton34);
            this.TabPage05.Controls.Add(this.ActionButton33);
            this.TabPage05.Controls.Add(this.ActionButton32);
            this.TabPage05.Controls.Add(this.ActionButton30);
            this.TabPage05.Controls.Add(this.ActionButton31);
            this.TabPage05.Location = new System.Drawing.Point(4, 25);
            this.TabPage05.Name = Labels.Get(-2057184585);
            this.TabPage05.Size = new System.Drawing.Size(784, 348);
            this.TabPage05.Text = Labels.Get(-2057184604);
            this.TabPage05.Click += new System.EventHandler(this.IgnoredEvent1);
            // 
            // ActionButton142
            // 
            this.ActionButton142.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton142.Location = new System.Drawing.Point(403, 88);
            this.ActionButton142.Name = Labels.Get(-2057184622);
            this.ActionButton142.Size = new System.Drawing.Size(378, 38);
            this.ActionButton142.TabIndex = 57;
            this.ActionButton142.Text = Labels.Get(-2057184625);
            this.ActionButton142.Click += new System.EventHandler(this.OnDiscriminationClick);
            // 
            // ActionButton57
            // 
            this.ActionButton57.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton57.Location = new System.Drawing.Point(3, 132);
            this.ActionButton57.Name = Labels.Get(-2057184657);
            this.ActionButton57.Size = new System.Drawing.Size(378, 38);
            this.ActionButton57.TabIndex = 56;
            this.ActionButton57.Text = Labels.Get(-2057184717);
            this.ActionButton57.Click += new System.EventHandler(this.EditDistanceMaximumTwoPoint);
            // 
            // ActionButton55
            // 
            this.ActionButton55.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton55.Location = new System.Drawing.Point(3, 304);
            this.ActionButton55.Name = Labels.Get(-2057184742);
            this.ActionButton55.Size = new System.Drawing.Size(378, 38);
            this.ActionButton55.TabIndex = 55;
            this.ActionButton55.Text = Labels.Get(-2057184268);
            this.ActionButton55.Click += new System.EventHandler(this.EditSoftTurnCount);
            // 
            // ActionButton54
            // 
            this.ActionButton54.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton54.Location = new System.Drawing.Point(3, 261);
            this.ActionButton54.Name = Labels.Get(-2057184296);
            this.ActionButton54.Size = new System.Drawing.Size(378, 38);
            this.ActionButton54.TabIndex = 54;
            this.ActionButton54.Text = Labels.Get(-2057184331);
            this.ActionButton54.Click += new System.EventHandler(this.EditSoftTurnFactor);
            // 
            // ActionButton40
            // 
            this.ActionButton40.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton40.Location = new System.Drawing.Point(3, 218);
            this.ActionButton40.Name = Labels.Get(-2057184360);
            this.ActionButton40.Size = new System.Drawing.Size(378, 38);
            this.ActionButton40.TabIndex = 53;
            this.ActionButton40.Text = Labels.Get(-2057184399);
            this.ActionButton40.Click += new System.EventHandler(this.AngularOffsetButton_Click);
            // 
            // ActionButton39
            // 
            this.ActionButton39.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton39.Location = new System.Drawing.Point(403, 261);
            this.ActionButton39.Name = Labels.Get(-2057184418);
            this.ActionButton39.Size = new System.Drawing.Size(378, 38);
            this.ActionButton39.TabIndex = 51;
            this.ActionButton39.Text = Labels.Get(-2057184456);
            this.ActionButton39.Click += new System.EventHandler(this.AlphaPositionYButton_Click);
            // 
            // ActionButton38
            // 
            this.ActionButton38.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton38.Location = new System.Drawing.Point(403, 218);
            this.ActionButton38.Name = Labels.Get(-2057184511);
            this.ActionButton38.Size = new System.Drawing.Size(378, 38);
            this.ActionButton38.TabIndex = 50;
            this.ActionButton38.Text = Labels.Get(-2057186077);
            this.ActionButton38.Click += new System.EventHandler(this.ScreenAlphaVerticalButton_Click);
            // 
            // ActionButton36
            // 
            this.ActionButton36.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton36.Location = new System.Drawing.Point(3, 47);
            this.ActionButton36.Name = Labels.Get(-2057186097);
            this.ActionButton36.Size = new System.Drawing.Size(378, 38);
            this.ActionButton36.TabIndex = 49;
            this.ActionButton36.Text = Labels.Get(-2057186160);
            this.ActionButton36.Click += new System.EventHandler(this.EditDesDistanceRectToPoint);
            // 
            // ActionButton37
            // 
            this.ActionButton37.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton37.Location = new System.Drawing.Point(403, 175);
            this.ActionButton37.Name = Labels.Get(-2057186180);
            this.ActionButton37.Size = new System.Drawing.Size(378, 38);
            this.ActionButton37.TabIndex = 48;
            this.ActionButton37.Text = Labels.Get(-2057186209);
            this.ActionButton37.Click += new System.EventHandler(this.ScreenAlphaHorizontalButton_Click);
            // 
            // ActionButton35
            // 
            this.ActionButton35.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton35.Location = new System.Drawing.Point(403, 132);
            this.ActionButton35.Name = Labels.Get(-2057186261);
            this.ActionButton35.Size = new System.Drawing.Size(378, 38);
            this.ActionButton35.TabIndex = 46;
            this.ActionButton35.Text = Labels.Get(-2057186278);
            this.ActionButton35.Click += new System.EventHandler(this.MapShpAlphaButton_Click);
            // 
            // ActionButton34
            // 
            this.ActionButton34.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton34.Location = new System.Drawing.Point(403, 46);
            this.ActionButton34.Name = Labels.Get(-2057185802);
            this.ActionButton34.Size = new System.Drawing.Size(378, 38);
            this.ActionButton34.TabIndex = 45;
            this.ActionButton34.Text = Labels.Get(-2057185825);
            this.ActionButton34.Click += new System.EventHandler(this.DiscriminationFactorButton_Click);
            // 
            // ActionButton33
            // 
            this.ActionButton33.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton33.Location = new System.Drawing.Point(3, 89);
            this.ActionButton33.Name = Labels.Get(-2057185881);
            this.ActionButton33.Size = new System.Drawing.Size(378, 38);
            this.ActionButton33.TabIndex = 44;
            this.ActionButton33.Text = Labels.Get(-2057185908);
            this.ActionButton33.Click += new System.EventHandler(this.DistanceMinimumTwoPointButton_Click);
            // 
            // ActionButton32
            // 
            this.ActionButton32.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton32.Location = new System.Drawing.Point(403, 305);
            this.ActionButton32.Name = Labels.Get(-2057185961);
            this.ActionButton32.Size = new System.Drawing.Size(378, 38);
            this.ActionButton32.TabIndex = 43;
            this.ActionButton32.Text = Labels.Get(-2057185991);
            this.ActionButton32.Click += new System.EventHandler(this.FactorPositionMachineButton_Click);
            // 
            // ActionButton30
            // 
            this.ActionButton30.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton30.Location = new System.Drawing.Point(403, 3);
            this.ActionButton30.Name = Labels.Get(-2057186047);
            this.ActionButton30.Size = new System.Drawing.Size(378, 38);
            this.ActionButton30.TabIndex = 42;
            this.ActionButton30.Text = Labels.Get(-2057185560);
            this.ActionButton30.Click += new System.EventHandler(this.CenterRotationButton_Click);
            // 
            // ActionButton31
            // 
            this.ActionButton31.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton31.Location = new System.Drawing.Point(3, 3);
            this.ActionButton31.Name = Labels.Get(-2057185615);
            this.ActionButton31.Size = new System.Drawing.Size(378, 38);
            this.ActionButton31.TabIndex = 41;
            this.ActionButton31.Text = Labels.Get(-2057185648);
            this.ActionButton31.Click += new System.EventHandler(this.DistanceOutReferenceButton_Click);
            // 
            // TabPage06
            // 
            this.TabPage06.Controls.Add(this.SecondaryTabControl);
            this.TabPage06.Location = new System.Drawing.Point(4, 25);
            this.TabPage06.Name = Labels.Get(-2057185671);
            this.TabPage06.Size = new System.Drawing.Size(784, 348);
            this.TabPage06.Text = Labels.Get(-2057185690);
            // 
            // SecondaryTabControl
            // 
            this.SecondaryTabControl.Controls.Add(this.TabPage14);
            this.SecondaryTabControl.Controls.Add(this.TabPage12);
            this.SecondaryTabControl.Controls.Add(this.TabPage13);
            this.SecondaryTabControl.Controls.Add(this.TabPage16);
            this.SecondaryTabControl.Controls.Add(this.TabPage17);
            this.SecondaryTabControl.Controls.Add(this.TabPage18);
            this.SecondaryTabControl.Controls.Add(this.TabPage20);
            this.SecondaryTabControl.Controls.Add(this.TabPage19);
            this.SecondaryTabControl.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Bold);
            this.SecondaryTabControl.Location = new System.Drawing.Point(3, 3);
            this.SecondaryTabControl.Name = Labels.Get(-2057185708);
            this.SecondaryTabControl.SelectedIndex = 0;
            this.SecondaryTabControl.Size = new System.Drawing.Size(778, 342);
            this.SecondaryTabControl.TabIndex = 96;
            // 
            // TabPage14
            // 
            this.TabPage14.Controls.Add(this.ActionButton137);
            this.TabPage14.Controls.Add(this.ActionButton56);
            this.TabPage14.Controls.Add(this.ActionButton58);
            this.TabPage14.Controls.Add(this.ActionButton106);
            this.TabPage14.Controls.Add(this.ActionButton59);
            this.TabPage14.Controls.Add(this.ActionButton67);
            this.TabPage14.Controls.Add(this.ActionButton71);
            this.TabPage14.Controls.Add(this.ActionButton63);
            this.TabPage14.Controls.Add(this.ActionButton69);
            this.TabPage14.Controls.Add(this.ActionButton64);
            this.TabPage14.Controls.Add(this.ActionButton66);
            this.TabPage14.Location = new System.Drawing.Point(4, 27);
            this.TabPage14.Name = Labels.Get(-2057185722);
            this.TabPage14.Size = new System.Drawing.Size(770, 311);
            this.TabPage14.Text = Labels.Get(-2057185738);
            // 
            // ActionButton137
            // 
            this.ActionButton137.Font = new System.Drawing.Font(Labels.Get(-2057185754), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton137.Location = new System.Drawing.Point(284, 267);
            this.ActionButton137.Name = Labels.Get(-2057185774);
            this.ActionButton137.Size = new System.Drawing.Size(295, 38);
            this.ActionButton137.TabIndex = 95;
            this.ActionButton137.Text = Labels.Get(-2057185780);
            this.ActionButton137.Click += new System.EventHandler(this.OnToolMonitorPortClick);
            // 
            // ActionButton56
            // 
            this.ActionButton56.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton56.Location = new System.Drawing.Point(3, 3);
            this.ActionButton56.Name = Labels.Get(-2057185327);
            this.ActionButton56.Size = new System.Drawing.Size(275, 38);
            this.ActionButton56.TabIndex = 8;
            this.ActionButton56.Text = Labels.Get(-2057185341);
            this.ActionButton56.Click += new System.EventHandler(this.OpenUbloxConfForm);
            // 
            // ActionButton58
            // 
            this.ActionButton58.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton58.Location = new System.Drawing.Point(3, 47);
            this.ActionButton58.Name = Labels.Get(-2057185347);
            this.ActionButton58.Size = new System.Drawing.Size(275, 38);
            this.ActionButton58.TabIndex = 12;
            this.ActionButton58.Text = Labels.Get(-2057185385);
            this.ActionButton58.Click += new System.EventHandler(this.ToggleSectionsToUse);
            // 
            // ActionButton106
            // 
            this.ActionButton106.Font = new System.Drawing.Font(Labels.Get(-2057185754), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton106.Location = new System.Drawing.Point(284, 223);
            this.ActionButton106.Name = Labels.Get(-2057185424);
            this.ActionButton106.Size = new System.Drawing.Size(295, 38);
            this.ActionButton106.TabIndex = 93;
            this.ActionButton106.Text = Labels.Get(-2057185426);
            this.ActionButton106.Click += new System.EventHandler(this.OnToolMonitorRunAppClick);
            // 
            // ActionButton59
            // 
            this.ActionButton59.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton59.Location = new System.Drawing.Point(3, 91);
            this.ActionButton59.Name = Labels.Get(-2057185488);
            this.ActionButton59.Size = new System.Drawing.Size(275, 38);
            this.ActionButton59.TabIndex = 16;
            this.ActionButton59.Text = Labels.Get(-2057185520);
            this.ActionButton59.Click += new System.EventHandler(this.ToggleSectionsEnablePaint);
            // 
            // ActionButton67
            // 
            this.ActionButton67.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton67.Location = new System.Drawing.Point(284, 91);
            this.ActionButton67.Name = Labels.Get(-2057187086);
            this.ActionButton67.Size = new System.Drawing.Size(295, 38);
            this.ActionButton67.TabIndex = 66;
            this.ActionButton67.Text = Labels.Get(-2057187095);
            this.ActionButton67.Click += new System.EventHandler(this.OpenUbloxConfGnssForm);
            // 
            // ActionButton71
            // 
            this.ActionButton71.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton71.Location = new System.Drawing.Point(284, 47);
            this.ActionButton71.Name = Labels.Get(-2057187136);
            this.ActionButton71.Size = new System.Drawing.Size(295, 38);
            this.ActionButton71.TabIndex = 74;
            this.ActionButton71.Text = Labels.Get(-2057187163);
            this.ActionButton71.Click += new System.EventHandler(this.EditSectionsOverPorcentMin);
            // 
            // ActionButton63
            // 
            this.ActionButton63.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton63.Location = new System.Drawing.Point(3, 135);
            this.ActionButton63.Name = Labels.Get(-2057187194);
            this.ActionButton63.Size = new System.Drawing.Size(275, 38);
            this.ActionButton63.TabIndex = 50;
            this.ActionButton63.Text = Labels.Get(-2057187232);
            this.ActionButton63.Click += new System.EventHandler(this.EditHoraAjusteGps);
            // 
            // ActionButton69
            // 
            this.ActionButton69.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton69.Location = new System.Drawing.Point(284, 3);
            this.ActionButton69.Name = Labels.Get(-2057187264);
            this.ActionButton69.Size = new System.Drawing.Size(295, 38);
            this.ActionButton69.TabIndex = 70;
            this.ActionButton69.Text = Labels.Get(-2057187287);
            this.ActionButton69.Click += new System.EventHandler(this.ToggleVariPanelConsignaManualEnable);
            // 
            // ActionButton64
            // 
            this.ActionButton64.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton64.Location = new System.Drawing.Point(3, 179);
            this.ActionButton64.Name = Labels.Get(-2057187320);
            this.ActionButton64.Size = new System.Drawing.Size(275, 38);
            this.ActionButton64.TabIndex = 54;
            this.ActionButton64.Text = Labels.Get(-2057186841);
            this.ActionButton64.Click += new System.EventHandler(this.EditHoraAjusteDevice);
            // 
            // ActionButton66
            // 
            this.ActionButton66.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton66.Location = new System.Drawing.Point(3, 267);
            this.ActionButton66.Name = Labels.Get(-2057186872);
            this.ActionButton66.Size = new System.Drawing.Size(275, 38);
            this.ActionButton66.TabIndex = 62;
            this.ActionButton66.Text = Labels.Get(-2057186907);
            this.ActionButton66.Click += new System.EventHandler(this.EditSpeedUmbralMin);
            // 
            // TabPage12
            // 
            this.TabPage12.Controls.Add(this.ActionButton144);
            this.TabPage12.Controls.Add(this.ActionButton93);
            this.TabPage12.Controls.Add(this.ActionButton91);
            this.TabPage12.Controls.Add(this.ActionButton92);
            this.TabPage12.Controls.Add(this.ActionButton65);
            this.TabPage12.Location = new System.Drawing.Point(4, 27);
            this.TabPage12.Name = Labels.Get(-2057186937);
            this.TabPage12.Size = new System.Drawing.Size(770, 311);
            this.TabPage12.Text = Labels.Get(-2057186953);
            // 
            // ActionButton144
            // 
            this.ActionButton144.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton144.Location = new System.Drawing.Point(3, 179);
            this.ActionButton144.Name = Labels.Get(-2057186974);
            this.ActionButton144.Size = new System.Drawing.Size(295, 38);
            this.ActionButton144.TabIndex = 96;
            this.ActionButton144.Text = Labels.Get(-2057186983);
            this.ActionButton144.Click += new System.EventHandler(this.EditSpeedThreshold);
            // 
            // ActionButton93
            // 
            this.ActionButton93.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton93.Location = new System.Drawing.Point(3, 3);
            this.ActionButton93.Name = Labels.Get(-2057187013);
            this.ActionButton93.Size = new System.Drawing.Size(295, 38);
            this.ActionButton93.TabIndex = 95;
            this.ActionButton93.Text = Labels.Get(-2057187054);
            this.ActionButton93.Click += new System.EventHandler(this.OnUse3DigitForLongClick);
            // 
            // ActionButton91
            // 
            this.ActionButton91.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton91.Location = new System.Drawing.Point(3, 91);
            this.ActionButton91.Name = Labels.Get(-2057186573);
            this.ActionButton91.Size = new System.Drawing.Size(295, 38);
            this.ActionButton91.TabIndex = 94;
            this.ActionButton91.Text = Labels.Get(-2057186585);
            this.ActionButton91.Click += new System.EventHandler(this.OnGradeSpeedMinClick);
            // 
            // ActionButton92
            // 
            this.ActionButton92.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton92.Location = new System.Drawing.Point(3, 47);
            this.ActionButton92.Name = Labels.Get(-2057186618);
            this.ActionButton92.Size = new System.Drawing.Size(295, 38);
            this.ActionButton92.TabIndex = 93;
            this.ActionButton92.Text = Labels.Get(-2057186653);
            this.ActionButton92.Click += new System.EventHandler(this.OnGradeEnableWithSpeedClick);
            // 
            // ActionButton65
            // 
            this.ActionButton65.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton65.Location = new System.Drawing.Point(3, 135);
            this.ActionButton65.Name = Labels.Get(-2057186660);
            this.ActionButton65.Size = new System.Drawing.Size(295, 38);
            this.ActionButton65.TabIndex = 58;
            this.ActionButton65.Text = Labels.Get(-2057186690);
            this.ActionButton65.Click += new System.EventHandler(this.ToggleFilterSpeedZeroEnable);
            // 
            // TabPage13
            // 
            this.TabPage13.Controls.Add(this.ActionButton104);
            this.TabPage13.Controls.Add(this.ActionButton72);
            this.TabPage13.Controls.Add(this.ActionButton75);
            this.TabPage13.Controls.Add(this.ActionButton77);
            this.TabPage13.Controls.Add(this.ActionButton76);
            this.TabPage13.Location = new System.Drawing.Point(4, 27);
            this.TabPage13.Name = Labels.Get(-2057186726);
            this.TabPage13.Size = new System.Drawing.Size(770, 311);
            this.TabPage13.Text = Labels.Get(-2057186742);
            // 
            // ActionButton104
            // 
            this.ActionButton104.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton104.Location = new System.Drawing.Point(3, 179);
            this.ActionButton104.Name = Labels.Get(-2057186784);
            this.ActionButton104.Size = new System.Drawing.Size(295, 38);
            this.ActionButton104.TabIndex = 94;
            this.ActionButton104.Text = Labels.Get(-2057186785);
            this.ActionButton104.Click += new System.EventHandler(this.OnCuToUsedGradeGpsAlwaysClick);
            // 
            // ActionButton72
            // 
            this.ActionButton72.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton72.Location = new System.Drawing.Point(3, 3);
            this.ActionButton72.Name = Labels.Get(-2057186335);
            this.ActionButton72.Size = new System.Drawing.Size(295, 38);
            this.ActionButton72.TabIndex = 78;
            this.ActionButton72.Text = Labels.Get(-2057186337);
            this.ActionButton72.Click += new System.EventHandler(this.EditCuMaDistanceToAdd);
            // 
            // ActionButton75
            // 
            this.ActionButton75.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton75.Location = new System.Drawing.Point(3, 47);
            this.ActionButton75.Name = Labels.Get(-2057186372);
            this.ActionButton75.Size = new System.Drawing.Size(295, 38);
            this.ActionButton75.TabIndex = 87;
            this.ActionButton75.Text = Labels.Get(-2057186404);
            this.ActionButton75.Click += new System.EventHandler(this.EditCuMaSpAnOffsetIndex);
            // 
            // ActionButton77
            // 
            this.ActionButton77.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton77.Location = new System.Drawing.Point(3, 91);
            this.ActionButton77.Name = Labels.Get(-2057186441);
            this.ActionButton77.Size = new System.Drawing.Size(295, 38);
            this.ActionButton77.TabIndex = 91;
            this.ActionButton77.Text = Labels.Get(-2057186468);
            this.ActionButton77.Click += new System.EventHandler(this.EditCuMaTrayectoryAverageCount);
            // 
            // ActionButton76
            // 
            this.ActionButton76.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton76.Location = new System.Drawing.Point(3, 135);
            this.ActionButton76.Name = Labels.Get(-2057186497);
            this.ActionButton76.Size = new System.Drawing.Size(295, 38);
            this.ActionButton76.TabIndex = 92;
            this.ActionButton76.Text = Labels.Get(-2057186530);
            this.ActionButton76.Click += new System.EventHandler(this.EditCuMaSpAnAverageCount);
            // 
            // TabPage16
            // 
            this.TabPage16.Controls.Add(this.ActionButton135);
            this.TabPage16.Controls.Add(this.ActionButton143);
            this.TabPage16.Controls.Add(this.ActionButton121);
            this.TabPage16.Controls.Add(this.ActionButton120);
            this.TabPage16.Controls.Add(this.ActionButton105);
            this.TabPage16.Controls.Add(this.ActionButton118);
            this.TabPage16.Controls.Add(this.ActionButton119);
            this.TabPage16.Controls.Add(this.ActionButton110);
            this.TabPage16.Controls.Add(this.ActionButton108);
            this.TabPage16.Controls.Add(this.ActionButton109);
            this.TabPage16.Location = new System.Drawing.Point(4, 27);
            this.TabPage16.Name = Labels.Get(-2057188123);
            this.TabPage16.Size = new System.Drawing.Size(770, 311);
            this.TabPage16.Text = Labels.Get(-2057188139);
            // 
            // ActionButton135
            // 
            this.ActionButton135.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton135.Location = new System.Drawing.Point(3, 267);
            this.ActionButton135.Name = Labels.Get(-2057188160);
            this.ActionButton135.Size = new System.Drawing.Size(380, 38);
            this.ActionButton135.TabIndex = 65;
            this.ActionButton135.Text = Labels.Get(-2057188161);
            this.ActionButton135.Click += new System.EventHandler(this.OnEnableNumberInMsnClick);
            // 
            // ActionButton143
            // 
            this.ActionButton143.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton143.Location = new System.Drawing.Point(390, 91);
            this.ActionButton143.Name = Labels.Get(-2057188223);
            this.ActionButton143.Size = new System.Drawing.Size(380, 38);
            this.ActionButton143.TabIndex = 64;
            this.ActionButton143.Text = Labels.Get(-2057188246);
            this.ActionButton143.Click += new System.EventHandler(this.OnPatronGuideClick);
            // 
            // ActionButton121
            // 
            this.ActionButton121.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton121.Location = new System.Drawing.Point(389, 47);
            this.ActionButton121.Name = Labels.Get(-2057188299);
            this.ActionButton121.Size = new System.Drawing.Size(380, 38);
            this.ActionButton121.TabIndex = 64;
            this.ActionButton121.Text = Labels.Get(-2057188334);
            this.ActionButton121.Click += new System.EventHandler(this.OnEnableInfoDriftLineClick);
            // 
            // ActionButton120
            // 
            this.ActionButton120.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton120.Location = new System.Drawing.Point(389, 3);
            this.ActionButton120.Name = Labels.Get(-2057187852);
            this.ActionButton120.Size = new System.Drawing.Size(380, 38);
            this.ActionButton120.TabIndex = 62;
            this.ActionButton120.Text = Labels.Get(-2057187858);
            this.ActionButton120.Click += new System.EventHandler(this.OnEnableLogMsnClick);
            // 
            // ActionButton105
            // 
            this.ActionButton105.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton105.Location = new System.Drawing.Point(3, 3);
            this.ActionButton105.Name = Labels.Get(-2057187892);
            this.ActionButton105.Size = new System.Drawing.Size(380, 38);
            this.ActionButton105.TabIndex = 62;
            this.ActionButton105.Text = Labels.Get(-2057188334);
            this.ActionButton105.Click += new System.EventHandler(this.OnEnableInfoFactoryClick);
            // 
            // ActionButton118
            // 
            this.ActionButton118.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton118.Location = new System.Drawing.Point(3, 223);
            this.ActionButton118.Name = Labels.Get(-2057187925);
            this.ActionButton118.Size = new System.Drawing.Size(380, 38);
            this.ActionButton118.TabIndex = 63;
            this.ActionButton118.Text = Labels.Get(-2057187968);
            this.ActionButton118.Click += new System.EventHandler(this.OnEnableCode5Click);
            // 
            // ActionButton119
            // 
            this.ActionButton119.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton119.Location = new System.Drawing.Point(3, 179);
            this.ActionButton119.Name = Labels.Get(-2057187969);
            this.ActionButton119.Size = new System.Drawing.Size(380, 38);
            this.ActionButton119.TabIndex = 63;
            this.ActionButton119.Text = Labels.Get(-2057188012);
            this.ActionButton119.Click += new System.EventHandler(this.OnEnableCode4Click);
            // 
            // ActionButton110
            // 
            this.ActionButton110.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton110.Location = new System.Drawing.Point(3, 135);
            this.ActionButton110.Name = Labels.Get(-2057188045);
            this.ActionButton110.Size = new System.Drawing.Size(380, 38);
            this.ActionButton110.TabIndex = 63;
            this.ActionButton110.Text = Labels.Get(-2057188056);
            this.ActionButton110.Click += new System.EventHandler(this.OnEnableCode3Click);
            // 
            // ActionButton108
            // 
            this.ActionButton108.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton108.Location = new System.Drawing.Point(3, 91);
            this.ActionButton108.Name = Labels.Get(-2057188089);
            this.ActionButton108.Size = new System.Drawing.Size(380, 38);
            this.ActionButton108.TabIndex = 63;
            this.ActionButton108.Text = Labels.Get(-2057187588);
            this.ActionButton108.Click += new System.EventHandler(this.OnEnableCode2Click);
            // 
            // ActionButton109
            // 
            this.ActionButton109.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton109.Location = new System.Drawing.Point(3, 47);
            this.ActionButton109.Name = Labels.Get(-2057187621);
            this.ActionButton109.Size = new System.Drawing.Size(380, 38);
            this.ActionButton109.TabIndex = 63;
            this.ActionButton109.Text = Labels.Get(-2057187664);
            this.ActionButton109.Click += new System.EventHandler(this.OnEnableCode1Click);
            // 
            // TabPage17
            // 
            this.TabPage17.Controls.Add(this.ActionButton117);
            this.TabPage17.Controls.Add(this.ActionButton111);
            this.TabPage17.Controls.Add(this.ActionButton114);
            this.TabPage17.Controls.Add(this.ActionButton99);
            this.TabPage17.Controls.Add(this.ActionButton112);
            this.TabPage17.Controls.Add(this.ActionButton113);
            this.TabPage17.Controls.Add(this.ActionButton115);
            this.TabPage17.Controls.Add(this.ActionButton100);
            this.TabPage17.Controls.Add(this.ActionButton116);
            this.TabPage17.Controls.Add(this.ActionButton101);
            this.TabPage17.Location = new System.Drawing.Point(4, 27);
            this.TabPage17.Name = Labels.Get(-2057187665);
            this.TabPage17.Size = new System.Drawing.Size(770, 311);
            this.TabPage17.Text = Labels.Get(-2057187681);
            // 
            // ActionButton117
            // 
            this.ActionButton117.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton117.Location = new System.Drawing.Point(304, 270);
            this.ActionButton117.Name = Labels.Get(-2057187699);
            this.ActionButton117.Size = new System.Drawing.Size(295, 38);
            this.ActionButton117.TabIndex = 100;
            this.ActionButton117.Text = Labels.Get(-2057187731);
            this.ActionButton117.Click += new System.EventHandler(this.OnMultiCoreEnableClick);
            // 
            // ActionButton111
            // 
            this.ActionButton111.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton111.Location = new System.Drawing.Point(304, 91);
            this.ActionButton111.Name = Labels.Get(-2057187769);
            this.ActionButton111.Size = new System.Drawing.Size(295, 38);
            this.ActionButton111.TabIndex = 99;
            this.ActionButton111.Tag = Labels.Get(-2057187807);
            this.ActionButton111.Text = Labels.Get(-2057187797);
            this.ActionButton111.Click += new System.EventHandler(this.OnAuxSleep3Click);
            // 
            // ActionButton114
            // 
            this.ActionButton114.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton114.Location = new System.Drawing.Point(3, 270);
            this.ActionButton114.Name = Labels.Get(-2057187829);
            this.ActionButton114.Size = new System.Drawing.Size(295, 38);
            this.ActionButton114.TabIndex = 99;
            this.ActionButton114.Tag = Labels.Get(-2057187807);
            this.ActionButton114.Text = Labels.Get(-2057187348);
            this.ActionButton114.Click += new System.EventHandler(this.OnProcessCoresNumberClick);
            // 
            // ActionButton99
            // 
            this.ActionButton99.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton99.Location = new System.Drawing.Point(3, 91);
            this.ActionButton99.Name = Labels.Get(-2057187386);
            this.ActionButton99.Size = new System.Drawing.Size(295, 38);
            this.ActionButton99.TabIndex = 99;
            this.ActionButton99.Tag = Labels.Get(-2057187807);
            this.ActionButton99.Text = Labels.Get(-2057187419);
            this.ActionButton99.Click += new System.EventHandler(this.OnRenderSleep3Click);
            // 
            // ActionButton112
            // 
            this.ActionButton112.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton112.Location = new System.Drawing.Point(304, 47);
            this.ActionButton112.Name = Labels.Get(-2057187450);
            this.ActionButton112.Size = new System.Drawing.Size(295, 38);
            this.ActionButton112.TabIndex = 98;
            this.ActionButton112.Tag = Labels.Get(-2057187807);
            this.ActionButton112.Text = Labels.Get(-2057187488);
            this.ActionButton112.Click += new System.EventHandler(this.OnAuxSleep2Click);
            // 
            // ActionButton113
            // 
            this.ActionButton113.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton113.Location = new System.Drawing.Point(304, 3);
            this.ActionButton113.Name = Labels.Get(-2057187520);
            this.ActionButton113.Size = new System.Drawing.Size(295, 38);
            this.ActionButton113.TabIndex = 97;
            this.ActionButton113.Tag = Labels.Get(-2057187807);
            this.ActionButton113.Text = Labels.Get(-2057187526);
            this.ActionButton113.Click += new System.EventHandler(this.OnAuxSleep1Click);
            // 
            // ActionButton115
            // 
            this.ActionButton115.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton115.Location = new System.Drawing.Point(3, 226);
            this.ActionButton115.Name = Labels.Get(-2057187558);
            this.ActionButton115.Size = new System.Drawing.Size(295, 38);
            this.ActionButton115.TabIndex = 98;
            this.ActionButton115.Tag = Labels.Get(-2057187807);
            this.ActionButton115.Text = Labels.Get(-2057189125);
            this.ActionButton115.Click += new System.EventHandler(this.OnAuxCoresNumberClick);
            // 
            // ActionButton100
            // 
            this.ActionButton100.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton100.Location = new System.Drawing.Point(3, 47);
            this.ActionButton100.Name = Labels.Get(-2057189167);
            this.ActionButton100.Size = new System.Drawing.Size(295, 38);
            this.ActionButton100.TabIndex = 98;
            this.ActionButton100.Tag = Labels.Get(-2057187807);
            this.ActionButton100.Text = Labels.Get(-2057189172);
            this.ActionButton100.Click += new System.EventHandler(this.OnRenderSleep2Click);
            // 
            // ActionButton116
            // 
            this.ActionButton116.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton116.Location = new System.Drawing.Point(3, 182);
            this.ActionButton116.Name = Labels.Get(-2057189231);
            this.ActionButton116.Size = new System.Drawing.Size(295, 38);
            this.ActionButton116.TabIndex = 97;
            this.ActionButton116.Tag = Labels.Get(-2057187807);
            this.ActionButton116.Text = Labels.Get(-2057189261);
            this.ActionButton116.Click += new System.EventHandler(this.OnRenderCoresNumberClick);
            // 
            // ActionButton101
            // 
            this.ActionButton101.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton101.Location = new System.Drawing.Point(3, 3);
            this.ActionButton101.Name = Labels.Get(-2057189267);
            this.ActionButton101.Size = new System.Drawing.Size(295, 38);
            this.ActionButton101.TabIndex = 97;
            this.ActionButton101.Tag = Labels.Get(-2057187807);
            this.ActionButton101.Text = Labels.Get(-2057189304);
            this.ActionButton101.Click += new System.EventHandler(this.OnRenderSleep1Click);
            // 
            // TabPage18
            // 
            this.TabPage18.Controls.Add(this.ActionButton131);
            this.TabPage18.Controls.Add(this.ActionButton126);
            this.TabPage18.Controls.Add(this.ActionButton148);
            this.TabPage18.Controls.Add(this.ActionButton127);
            this.TabPage18.Location = new System.Drawing.Point(4, 27);
            this.TabPage18.Name = Labels.Get(-2057189331);
            this.TabPage18.Size = new System.Drawing.Size(770, 311);
            this.TabPage18.Text = Labels.Get(-2057189347);
            // 
            // ActionButton131
            // 
            this.ActionButton131.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton131.Location = new System.Drawing.Point(417, 3);
            this.ActionButton131.Name = Labels.Get(-2057189363);
            this.ActionButton131.Size = new System.Drawing.Size(350, 38);
            this.ActionButton131.TabIndex = 100;
            this.ActionButton131.Tag = Labels.Get(-2057187807);
            this.ActionButton131.Text = Labels.Get(-2057188885);
            this.ActionButton131.Click += new System.EventHandler(this.OnPanelCruveMatClick);
            // 
            // ActionButton126
            // 
            this.ActionButton126.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton126.Location = new System.Drawing.Point(3, 3);
            this.ActionButton126.Name = Labels.Get(-2057188925);
            this.ActionButton126.Size = new System.Drawing.Size(350, 38);
            this.ActionButton126.TabIndex = 98;
            this.ActionButton126.Tag = Labels.Get(-2057187807);
            this.ActionButton126.Text = Labels.Get(-2057188953);
            this.ActionButton126.Click += new System.EventHandler(this.OnTwoPointMaxDistanceClick);
            // 
            // ActionButton148
            // 
            this.ActionButton148.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton148.Location = new System.Drawing.Point(3, 91);
            this.ActionButton148.Name = Labels.Get(-2057188992);
            this.ActionButton148.Size = new System.Drawing.Size(350, 38);
            this.ActionButton148.TabIndex = 98;
            this.ActionButton148.Tag = Labels.Get(-2057187807);
            this.ActionButton148.Text = Labels.Get(-2057189019);
            this.ActionButton148.Click += new System.EventHandler(this.EditBezierSegmentCount);
            // 
            // ActionButton127
            // 
            this.ActionButton127.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton127.Location = new System.Drawing.Point(3, 47);
            this.ActionButton127.Name = Labels.Get(-2057189026);
            this.ActionButton127.Size = new System.Drawing.Size(350, 38);
            this.ActionButton127.TabIndex = 98;
            this.ActionButton127.Tag = Labels.Get(-2057187807);
            this.ActionButton127.Text = Labels.Get(-2057189083);
            this.ActionButton127.Click += new System.EventHandler(this.OnLinePointMaxDistanceClick);
            // 
            // TabPage20
            // 
            this.TabPage20.Controls.Add(this.ActionButton146);
            this.TabPage20.Controls.Add(this.ActionButton147);
            this.TabPage20.Controls.Add(this.ActionButton125);
            this.TabPage20.Controls.Add(this.ActionButton130);
            this.TabPage20.Controls.Add(this.ActionButton124);
            this.TabPage20.Controls.Add(this.ActionButton123);
            this.TabPage20.Controls.Add(this.ActionButton129);
            this.TabPage20.Controls.Add(this.ActionButton128);
            this.TabPage20.Controls.Add(this.ActionButton122);
            this.TabPage20.Location = new System.Drawing.Point(4, 27);
            this.TabPage20.Name = Labels.Get(-2057189119);
            this.TabPage20.Size = new System.Drawing.Size(770, 311);
            this.TabPage20.Text = Labels.Get(-2057188623);
            // 
            // ActionButton146
            // 
            this.ActionButton146.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton146.Location = new System.Drawing.Point(3, 223);
            this.ActionButton146.Name = Labels.Get(-2057188638);
            this.ActionButton146.Size = new System.Drawing.Size(350, 38);
            this.ActionButton146.TabIndex = 101;
            this.ActionButton146.Tag = Labels.Get(-2057187807);
            this.ActionButton146.Text = Labels.Get(-2057188953);
            this.ActionButton146.Click += new System.EventHandler(this.EditTwoPointMaxDistance);
            // 
            // ActionButton147
            // 
            this.ActionButton147.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton147.Location = new System.Drawing.Point(3, 267);
            this.ActionButton147.Name = Labels.Get(-2057188661);
            this.ActionButton147.Size = new System.Drawing.Size(350, 38);
            this.ActionButton147.TabIndex = 100;
            this.ActionButton147.Tag = Labels.Get(-2057187807);
            this.ActionButton147.Text = Labels.Get(-2057189083);
            this.ActionButton147.Click += new System.EventHandler(this.EditLinePointMaxDistance);
            // 
            // ActionButton125
            // 
            this.ActionButton125.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton125.Location = new System.Drawing.Point(3, 135);
            this.ActionButton125.Name = Labels.Get(-2057188717);
            this.ActionButton125.Size = new System.Drawing.Size(350, 38);
            this.ActionButton125.TabIndex = 98;
            this.ActionButton125.Tag = Labels.Get(-2057187807);
            this.ActionButton125.Text = Labels.Get(-2057188743);
            this.ActionButton125.Click += new System.EventHandler(this.OnEdgeRoundingRadiusClick);
            // 
            // ActionButton130
            // 
            this.ActionButton130.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton130.Location = new System.Drawing.Point(415, 47);
            this.ActionButton130.Name = Labels.Get(-2057188781);
            this.ActionButton130.Size = new System.Drawing.Size(350, 38);
            this.ActionButton130.TabIndex = 99;
            this.ActionButton130.Tag = Labels.Get(-2057187807);
            this.ActionButton130.Text = Labels.Get(-2057188811);
            this.ActionButton130.Click += new System.EventHandler(this.OnPassCountMaxClick);
            // 
            // ActionButton124
            // 
            this.ActionButton124.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton124.Location = new System.Drawing.Point(3, 179);
            this.ActionButton124.Name = Labels.Get(-2057188823);
            this.ActionButton124.Size = new System.Drawing.Size(350, 38);
            this.ActionButton124.TabIndex = 98;
            this.ActionButton124.Tag = Labels.Get(-2057187807);
            this.ActionButton124.Text = Labels.Get(-2057188367);
            this.ActionButton124.Click += new System.EventHandler(this.OnEdgeRoundingMinAngleClick);
            // 
            // ActionButton123
            // 
            this.ActionButton123.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton123.Location = new System.Drawing.Point(3, 3);
            this.ActionButton123.Name = Labels.Get(-2057188371);
            this.ActionButton123.Size = new System.Drawing.Size(350, 38);
            this.ActionButton123.TabIndex = 98;
            this.ActionButton123.Tag = Labels.Get(-2057187807);
            this.ActionButton123.Text = Labels.Get(-2057188409);
            this.ActionButton123.Click += new System.EventHandler(this.OnActionFirstClick);
            // 
            // ActionButton129
            // 
            this.ActionButton129.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton129.Location = new System.Drawing.Point(415, 3);
            this.ActionButton129.Name = Labels.Get(-2057188424);
            this.ActionButton129.Size = new System.Drawing.Size(350, 38);
            this.ActionButton129.TabIndex = 98;
            this.ActionButton129.Tag = Labels.Get(-2057187807);
            this.ActionButton129.Text = Labels.Get(-2057188456);
            this.ActionButton129.Click += new System.EventHandler(this.ToggleUsePrevAsRef);
            // 
            // ActionButton128
            // 
            this.ActionButton128.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton128.Location = new System.Drawing.Point(3, 91);
            this.ActionButton128.Name = Labels.Get(-2057188468);
            this.ActionButton128.Size = new System.Drawing.Size(350, 38);
            this.ActionButton128.TabIndex = 98;
            this.ActionButton128.Tag = Labels.Get(-2057187807);
            this.ActionButton128.Text = Labels.Get(-2057188499);
            this.ActionButton128.Click += new System.EventHandler(this.OnActionThirdClick);
            // 
            // ActionButton122
            // 
            this.ActionButton122.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton122.Location = new System.Drawing.Point(3, 47);
            this.ActionButton122.Name = Labels.Get(-2057188514);
            this.ActionButton122.Size = new System.Drawing.Size(350, 38);
            this.ActionButton122.TabIndex = 98;
            this.ActionButton122.Tag = Labels.Get(-2057187807);
            this.ActionButton122.Text = Labels.Get(-2057188546);
            this.ActionButton122.Click += new System.EventHandler(this.OnActionSecondClick);
            // 
            // TabPage19
            // 
            this.TabPage19.Controls.Add(this.ActionButton145);
            this.TabPage19.Location = new System.Drawing.Point(4, 27);
            this.TabPage19.Name = Labels.Get(-2057188590);
            this.TabPage19.Size = new System.Drawing.Size(770, 311);
            this.TabPage19.Text = Labels.Get(-2057188606);
            // 
            // ActionButton145
            // 
            this.ActionButton145.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton145.Location = new System.Drawing.Point(3, 3);
            this.ActionButton145.Name = Labels.Get(-2057190159);
            this.ActionButton145.Size = new System.Drawing.Size(228, 40);
            this.ActionButton145.TabIndex = 5;
            this.ActionButton145.Text = Labels.Get(-2057190191);
            this.ActionButton145.Click += new System.EventHandler(this.ToggleAddPointMode);
            // 
            // TabPage07
            // 
            this.TabPage07.Controls.Add(this.ActionButton103);
            this.TabPage07.Controls.Add(this.ActionButton102);
            this.TabPage07.Controls.Add(this.ActionButton95);
            this.TabPage07.Controls.Add(this.ActionButton70);
            this.TabPage07.Controls.Add(this.ActionButton49);
            this.TabPage07.Controls.Add(this.ActionButton50);
            this.TabPage07.Controls.Add(this.ActionButton51);
            this.TabPage07.Controls.Add(this.ActionButton90);
            this.TabPage07.Controls.Add(this.ActionButton89);
            this.TabPage07.Controls.Add(this.ActionButton52);
            this.TabPage07.Controls.Add(this.ActionButton53);
            this.TabPage07.Location = new System.Drawing.Point(4, 25);
            this.TabPage07.Name = Labels.Get(-2057190195);
            this.TabPage07.Size = new System.Drawing.Size(784, 348);
            this.TabPage07.Text = Labels.Get(-2057190210);
            // 
            // ActionButton103
            // 
            this.ActionButton103.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton103.Location = new System.Drawing.Point(8, 233);
            this.ActionButton103.Name = Labels.Get(-2057190227);
            this.ActionButton103.Size = new System.Drawing.Size(378, 38);
            this.ActionButton103.TabIndex = 54;
            this.ActionButton103.Text = Labels.Get(-2057190272);
            this.ActionButton103.Click += new System.EventHandler(this.OnSimUpdateClick);
            // 
            // ActionButton102
            // 
            this.ActionButton102.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton102.Location = new System.Drawing.Point(392, 189);
            this.ActionButton102.Name = Labels.Get(-2057190275);
            this.ActionButton102.Size = new System.Drawing.Size(378, 38);
            this.ActionButton102.TabIndex = 53;
            this.ActionButton102.Text = Labels.Get(-2057190333);
            this.ActionButton102.Click += new System.EventHandler(this.OnMsnWithoutOkTimeMaxClick);
            // 
            // ActionButton95
            // 
            this.ActionButton95.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton95.Location = new System.Drawing.Point(392, 145);
            this.ActionButton95.Name = Labels.Get(-2057190365);
            this.ActionButton95.Size = new System.Drawing.Size(378, 38);
            this.ActionButton95.TabIndex = 53;
            this.ActionButton95.Text = Labels.Get(-2057190373);
            this.ActionButton95.Click += new System.EventHandler(this.OnDelayStartToSyncClick);
            // 
            // ActionButton70
            // 
            this.ActionButton70.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton70.Location = new System.Drawing.Point(392, 101);
            this.ActionButton70.Name = Labels.Get(-2057189898);
            this.ActionButton70.Size = new System.Drawing.Size(378, 38);
            this.ActionButton70.TabIndex = 52;
            this.ActionButton70.Text = Labels.Get(-2057189930);
            this.ActionButton70.Click += new System.EventHandler(this.EditUpdateCorteAllMs);
            // 
            // ActionButton49
            // 
            this.ActionButton49.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton49.Location = new System.Drawing.Point(392, 57);
            this.ActionButton49.Name = Labels.Get(-2057189981);
            this.ActionButton49.Size = new System.Drawing.Size(378, 38);
            this.ActionButton49.TabIndex = 51;
            this.ActionButton49.Text = Labels.Get(-2057189992);
            this.ActionButton49.Click += new System.EventHandler(this.EditSaveMapJobSeg);
            // 
            // ActionButton50
            // 
            this.ActionButton50.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton50.Location = new System.Drawing.Point(392, 13);
            this.ActionButton50.Name = Labels.Get(-2057190028);
            this.ActionButton50.Size = new System.Drawing.Size(378, 38);
            this.ActionButton50.TabIndex = 50;
            this.ActionButton50.Text = Labels.Get(-2057190063);
            this.ActionButton50.Click += new System.EventHandler(this.EditBarMs);
            // 
            // ActionButton51
            // 
            this.ActionButton51.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton51.Location = new System.Drawing.Point(8, 57);
            this.ActionButton51.Name = Labels.Get(-2057190095);
            this.ActionButton51.Size = new System.Drawing.Size(378, 38);
            this.ActionButton51.TabIndex = 49;
            this.ActionButton51.Text = Labels.Get(-2057190104);
            this.ActionButton51.Click += new System.EventHandler(this.EditShpJobMs);
            // 
            // ActionButton90
            // 
            this.ActionButton90.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton90.Location = new System.Drawing.Point(8, 189);
            this.ActionButton90.Name = Labels.Get(-2057190137);
            this.ActionButton90.Size = new System.Drawing.Size(378, 38);
            this.ActionButton90.TabIndex = 48;
            this.ActionButton90.Text = Labels.Get(-2057189634);
            this.ActionButton90.Click += new System.EventHandler(this.OnNmeaGpdMsClick);
            // 
            // ActionButton89
            // 
            this.ActionButton89.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton89.Location = new System.Drawing.Point(8, 145);
            this.ActionButton89.Name = Labels.Get(-2057189696);
            this.ActionButton89.Size = new System.Drawing.Size(378, 38);
            this.ActionButton89.TabIndex = 48;
            this.ActionButton89.Text = Labels.Get(-2057189702);
            this.ActionButton89.Click += new System.EventHandler(this.OnNmeaFastMsClick);
            // 
            // ActionButton52
            // 
            this.ActionButton52.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton52.Location = new System.Drawing.Point(8, 101);
            this.ActionButton52.Name = Labels.Get(-2057189729);
            this.ActionButton52.Size = new System.Drawing.Size(378, 38);
            this.ActionButton52.TabIndex = 48;
            this.ActionButton52.Text = Labels.Get(-2057189767);
            this.ActionButton52.Click += new System.EventHandler(this.EditRmcAndVtg);
            // 
            // ActionButton53
            // 
            this.ActionButton53.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton53.Location = new System.Drawing.Point(8, 13);
            this.ActionButton53.Name = Labels.Get(-2057189799);
            this.ActionButton53.Size = new System.Drawing.Size(378, 38);
            this.ActionButton53.TabIndex = 47;
            this.ActionButton53.Text = Labels.Get(-2057189839);
            this.ActionButton53.Click += new System.EventHandler(this.EditTimerPatron);
            // 
            // TabPage08
            // 
            this.TabPage08.Controls.Add(this.ActionButton149);
            this.TabPage08.Controls.Add(this.ActionButton140);
            this.TabPage08.Controls.Add(this.ActionButton138);
            this.TabPage08.Controls.Add(this.ActionButton139);
            this.TabPage08.Controls.Add(this.ActionButton107);
            this.TabPage08.Controls.Add(this.ActionButton78);
            this.TabPage08.Controls.Add(this.ActionButton68);
            this.TabPage08.Controls.Add(this.ActionButton62);
            this.TabPage08.Controls.Add(this.ActionButton60);
            this.TabPage08.Controls.Add(this.ActionButton61);
            this.TabPage08.Location = new System.Drawing.Point(4, 25);
            this.TabPage08.Name = Labels.Get(-2057189847);
            this.TabPage08.Size = new System.Drawing.Size(784, 348);
            this.TabPage08.Text = Labels.Get(-2057189860);
            // 
            // ActionButton140
            // 
            this.ActionButton140.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton140.Location = new System.Drawing.Point(4, 307);
            this.ActionButton140.Name = Labels.Get(-2057189875);
            this.ActionButton140.Size = new System.Drawing.Size(385, 38);
            this.ActionButton140.TabIndex = 65;
            this.ActionButton140.Text = Labels.Get(-2057189393);
            this.ActionButton140.Click += new System.EventHandler(this.OnSimulatorSteerClick);
            // 
            // ActionButton138
            // 
            this.ActionButton138.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton138.Location = new System.Drawing.Point(4, 264);
            this.ActionButton138.Name = Labels.Get(-2057189431);
            this.ActionButton138.Size = new System.Drawing.Size(385, 38);
            this.ActionButton138.TabIndex = 64;
            this.ActionButton138.Text = Labels.Get(-2057189470);
            this.ActionButton138.Click += new System.EventHandler(this.OnLogTestClick);
            // 
            // ActionButton139
            // 
            this.ActionButton139.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton139.Location = new System.Drawing.Point(4, 221);
            this.ActionButton139.Name = Labels.Get(-2057189475);
            this.ActionButton139.Size = new System.Drawing.Size(385, 38);
            this.ActionButton139.TabIndex = 63;
            this.ActionButton139.Text = Labels.Get(-2057189510);
            this.ActionButton139.Click += new System.EventHandler(this.OnControlGuieClick);
            // 
            // ActionButton107
            // 
            this.ActionButton107.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton107.Location = new System.Drawing.Point(4, 178);
            this.ActionButton107.Name = Labels.Get(-2057189543);
            this.ActionButton107.Size = new System.Drawing.Size(385, 38);
            this.ActionButton107.TabIndex = 62;
            this.ActionButton107.Text = Labels.Get(-2057189554);
            this.ActionButton107.Click += new System.EventHandler(this.OnEnableInfoThreadClick);
            // 
            // ActionButton78
            // 
            this.ActionButton78.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton78.Location = new System.Drawing.Point(4, 135);
            this.ActionButton78.Name = Labels.Get(-2057189610);
            this.ActionButton78.Size = new System.Drawing.Size(385, 38);
            this.ActionButton78.TabIndex = 61;
            this.ActionButton78.Text = Labels.Get(-2057189554);
            this.ActionButton78.Click += new System.EventHandler(this.ToggleEnablePanelCorteVirtualInfoTest);
            // 
            // ActionButton68
            // 
            this.ActionButton68.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton68.Location = new System.Drawing.Point(3, 92);
            this.ActionButton68.Name = Labels.Get(-2057191198);
            this.ActionButton68.Size = new System.Drawing.Size(385, 38);
            this.ActionButton68.TabIndex = 61;
            this.ActionButton68.Text = Labels.Get(-2057191230);
            this.ActionButton68.Click += new System.EventHandler(this.ToggleEnableKeyTestSensor);
            // 
            // ActionButton62
            // 
            this.ActionButton62.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton62.Location = new System.Drawing.Point(4, 6);
            this.ActionButton62.Name = Labels.Get(-2057191258);
            this.ActionButton62.Size = new System.Drawing.Size(385, 38);
            this.ActionButton62.TabIndex = 60;
            this.ActionButton62.Text = Labels.Get(-2057191287);
            this.ActionButton62.Click += new System.EventHandler(this.ToggleEnableInfoFabricante);
            // 
            // ActionButton60
            // 
            this.ActionButton60.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton60.Location = new System.Drawing.Point(395, 6);
            this.ActionButton60.Name = Labels.Get(-2057191319);
            this.ActionButton60.Size = new System.Drawing.Size(385, 38);
            this.ActionButton60.TabIndex = 59;
            this.ActionButton60.Text = Labels.Get(-2057191354);
            this.ActionButton60.Click += new System.EventHandler(this.ToggleEnableInfoSaveFile);
            // 
            // ActionButton61
            // 
            this.ActionButton61.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton61.Location = new System.Drawing.Point(4, 49);
            this.ActionButton61.Name = Labels.Get(-2057191382);
            this.ActionButton61.Size = new System.Drawing.Size(385, 38);
            this.ActionButton61.TabIndex = 58;
            this.ActionButton61.Text = Labels.Get(-2057191413);
            this.ActionButton61.Click += new System.EventHandler(this.ToggleEnableKeyOtherConf);
            // 
            // TabPage09
            // 
            this.TabPage09.Controls.Add(this.ActionButton86);
            this.TabPage09.Controls.Add(this.ActionButton87);
            this.TabPage09.Controls.Add(this.ActionButton85);
            this.TabPage09.Controls.Add(this.ActionButton80);
            this.TabPage09.Controls.Add(this.ActionButton74);
            this.TabPage09.Controls.Add(this.ActionButton73);
            this.TabPage09.Location = new System.Drawing.Point(4, 25);
            this.TabPage09.Name = Labels.Get(-2057190938);
            this.TabPage09.Size = new System.Drawing.Size(784, 348);
            this.TabPage09.Text = Labels.Get(-2057190953);
            // 
            // ActionButton86
            // 
            this.ActionButton86.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton86.Location = new System.Drawing.Point(3, 223);
            this.ActionButton86.Name = Labels.Get(-2057190976);
            this.ActionButton86.Size = new System.Drawing.Size(295, 38);
            this.ActionButton86.TabIndex = 94;
            this.ActionButton86.Tag = Labels.Get(-2057187807);
            this.ActionButton86.Text = Labels.Get(-2057191002);
            this.ActionButton86.Click += new System.EventHandler(this.EditCuMaFactorAjustmentSpeedAngular);
            // 
            // ActionButton87
            // 
            this.ActionButton87.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton87.Location = new System.Drawing.Point(3, 179);
            this.ActionButton87.Name = Labels.Get(-2057191028);
            this.ActionButton87.Size = new System.Drawing.Size(295, 38);
            this.ActionButton87.TabIndex = 93;
            this.ActionButton87.Tag = Labels.Get(-2057187807);
            this.ActionButton87.Text = Labels.Get(-2057191084);
            this.ActionButton87.Click += new System.EventHandler(this.EditMapJobFactorAjustmentSpeedAngular);
            // 
            // ActionButton85
            // 
            this.ActionButton85.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton85.Location = new System.Drawing.Point(3, 135);
            this.ActionButton85.Name = Labels.Get(-2057191110);
            this.ActionButton85.Size = new System.Drawing.Size(295, 38);
            this.ActionButton85.TabIndex = 92;
            this.ActionButton85.Text = Labels.Get(-2057191139);
            this.ActionButton85.Click += new System.EventHandler(this.EditCorVirCountDivisionSeccion);
            // 
            // ActionButton80
            // 
            this.ActionButton80.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Bold);
            this.ActionButton80.Location = new System.Drawing.Point(3, 3);
            this.ActionButton80.Name = Labels.Get(-2057190661);
            this.ActionButton80.Size = new System.Drawing.Size(295, 38);
            this.ActionButton80.TabIndex = 13;
            this.ActionButton80.Tag = Labels.Get(-2057190715);
            this.ActionButton80.Text = Labels.Get(-2057190735);
            this.ActionButton80.Click += new System.EventHandler(this.ToggleEnableSecctionOffWithPlayModeManual);
            // 
            // ActionButton74
            // 
            this.ActionButton74.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton74.Location = new System.Drawing.Point(3, 47);
            this.ActionButton74.Name = Labels.Get(-2057190764);
            this.ActionButton74.Size = new System.Drawing.Size(295, 38);
            this.ActionButton74.TabIndex = 82;
            this.ActionButton74.Text = Labels.Get(-2057190816);
            this.ActionButton74.Click += new System.EventHandler(this.ToggleCorVirProEnableAngularComponent);
            // 
            // ActionButton73
            // 
            this.ActionButton73.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton73.Location = new System.Drawing.Point(3, 91);
            this.ActionButton73.Name = Labels.Get(-2057190817);
            this.ActionButton73.Size = new System.Drawing.Size(295, 38);
            this.ActionButton73.TabIndex = 83;
            this.ActionButton73.Text = Labels.Get(-2057190878);
            this.ActionButton73.Click += new System.EventHandler(this.ToggleMapJobEnableMarkAnticipo);
            // 
            // TabPage10
            // 
            this.TabPage10.Controls.Add(this.Panel05);
            this.TabPage10.Controls.Add(this.Panel06);
            this.TabPage10.Controls.Add(this.Panel04);
            this.TabPage10.Controls.Add(this.ActionButton82);
            this.TabPage10.Controls.Add(this.ActionButton81);
            this.TabPage10.Controls.Add(this.Panel03);
            this.TabPage10.Controls.Add(this.Panel02);
            this.TabPage10.Location = new System.Drawing.Point(4, 25);
            this.TabPage10.Name = Labels.Get(-2057190909);
            this.TabPage10.Size = new System.Drawing.Size(784, 348);
            this.TabPage10.Text = Labels.Get(-2057190416);
            // 
            // Panel05
            // 
            this.Panel05.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel05.Controls.Add(this.StatusLabel05);
            this.Panel05.Controls.Add(this.ActionButton83);
            this.Panel05.Location = new System.Drawing.Point(582, 256);
            this.Panel05.Name = Labels.Get(-2057190401);
            this.Panel05.Size = new System.Drawing.Size(200, 46);
            // 
            // StatusLabel05
            // 
            this.StatusLabel05.ForeColor = System.Drawing.Color.White;
            this.StatusLabel05.Location = new System.Drawing.Point(3, 0);
            this.StatusLabel05.Name = Labels.Get(-2057190422);
            this.StatusLabel05.Size = new System.Drawing.Size(194, 16);
            this.StatusLabel05.Text = Labels.Get(-2057190439);
            // 
            // ActionButton83
            // 
            this.ActionButton83.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton83.Location = new System.Drawing.Point(3, 18);
            this.ActionButton83.Name = Labels.Get(-2057190476);
            this.ActionButton83.Size = new System.Drawing.Size(195, 25);
            this.ActionButton83.TabIndex = 10;
            this.ActionButton83.Tag = Labels.Get(-2057190511);
            this.ActionButton83.Text = Labels.Get(-2057184179);
            this.ActionButton83.Click += new System.EventHandler(this.PickColorBackgroundNight);
            // 
            // Panel06
            // 
            this.Panel06.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel06.Controls.Add(this.StatusLabel06);
            this.Panel06.Controls.Add(this.ActionButton84);
            this.Panel06.Location = new System.Drawing.Point(584, 207);
            this.Panel06.Name = Labels.Get(-2057190525);
            this.Panel06.Size = new System.Drawing.Size(200, 46);
            // 
            // StatusLabel06
            // 
            this.StatusLabel06.ForeColor = System.Drawing.Color.White;
            this.StatusLabel06.Location = new System.Drawing.Point(3, 0);
            this.StatusLabel06.Name = Labels.Get(-2057190514);
            this.StatusLabel06.Size = new System.Drawing.Size(194, 16);
            this.StatusLabel06.Text = Labels.Get(-2057190531);
            // 
            // ActionButton84
            // 
            this.ActionButton84.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton84.Location = new System.Drawing.Point(3, 18);
            this.ActionButton84.Name = Labels.Get(-2057190570);
            this.ActionButton84.Size = new System.Drawing.Size(195, 25);
            this.ActionButton84.TabIndex = 10;
            this.ActionButton84.Tag = Labels.Get(-2057190511);
            this.ActionButton84.Text = Labels.Get(-2057184179);
            this.ActionButton84.Click += new System.EventHandler(this.PickColorBackgroundDay);
            // 
            // Panel04
            // 
            this.Panel04.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel04.Controls.Add(this.StatusLabel04);
            this.Panel04.Controls.Add(this.ActionButton79);
            this.Panel04.Location = new System.Drawing.Point(581, 155);
            this.Panel04.Name = Labels.Get(-2057190607);
            this.Panel04.Size = new System.Drawing.Size(200, 46);
            // 
            // StatusLabel04
            // 
            this.StatusLabel04.ForeColor = System.Drawing.Color.White;
            this.StatusLabel04.Location = new System.Drawing.Point(3, 0);
            this.StatusLabel04.Name = Labels.Get(-2057190596);
            this.StatusLabel04.Size = new System.Drawing.Size(194, 16);
            this.StatusLabel04.Text = Labels.Get(-2057190613);
            // 
            // ActionButton79
            // 
            this.ActionButton79.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton79.Location = new System.Drawing.Point(3, 18);
            this.ActionButton79.Name = Labels.Get(-2057190632);
            this.ActionButton79.Size = new System.Drawing.Size(195, 25);
            this.ActionButton79.TabIndex = 10;
            this.ActionButton79.Tag = Labels.Get(-2057190511);
            this.ActionButton79.Text = Labels.Get(-2057184179);
            this.ActionButton79.Click += new System.EventHandler(this.PickMachineColorBarB);
            // 
            // ActionButton82
            // 
            this.ActionButton82.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton82.Location = new System.Drawing.Point(8, 47);
            this.ActionButton82.Name = Labels.Get(-2057175823);
            this.ActionButton82.Size = new System.Drawing.Size(378, 38);
            this.ActionButton82.TabIndex = 54;
            this.ActionButton82.Text = Labels.Get(-2057175856);
            this.ActionButton82.Click += new System.EventHandler(this.PickColorPalygonInProcess);
            // 
            // ActionButton81
            // 
            this.ActionButton81.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton81.Location = new System.Drawing.Point(8, 3);
            this.ActionButton81.Name = Labels.Get(-2057175873);
            this.ActionButton81.Size = new System.Drawing.Size(378, 38);
            this.ActionButton81.TabIndex = 53;
            this.ActionButton81.Text = Labels.Get(-2057175907);
            this.ActionButton81.Click += new System.EventHandler(this.PickColorNoZolapado);
            // 
            // Panel03
            // 
            this.Panel03.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel03.Controls.Add(this.StatusLabel03);
            this.Panel03.Controls.Add(this.ActionButton47);
            this.Panel03.Controls.Add(this.ActionButton48);
            this.Panel03.Location = new System.Drawing.Point(581, 3);
            this.Panel03.Name = Labels.Get(-2057175963);
            this.Panel03.Size = new System.Drawing.Size(200, 73);
            // 
            // StatusLabel03
            // 
            this.StatusLabel03.ForeColor = System.Drawing.Color.White;
            this.StatusLabel03.Location = new System.Drawing.Point(3, 0);
            this.StatusLabel03.Name = Labels.Get(-2057175984);
            this.StatusLabel03.Size = new System.Drawing.Size(100, 16);
            this.StatusLabel03.Text = Labels.Get(-2057175969);
            // 
            // ActionButton47
            // 
            this.ActionButton47.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton47.Location = new System.Drawing.Point(3, 45);
            this.ActionButton47.Name = Labels.Get(-2057175988);
            this.ActionButton47.Size = new System.Drawing.Size(195, 25);
            this.ActionButton47.TabIndex = 14;
            this.ActionButton47.Text = Labels.Get(-2057176019);
            this.ActionButton47.Click += new System.EventHandler(this.EditAlfaTractor);
            // 
            // ActionButton48
            // 
            this.ActionButton48.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton48.Location = new System.Drawing.Point(3, 18);
            this.ActionButton48.Name = Labels.Get(-2057176036);
            this.ActionButton48.Size = new System.Drawing.Size(195, 25);
            this.ActionButton48.TabIndex = 10;
            this.ActionButton48.Text = Labels.Get(-2057184179);
            this.ActionButton48.Click += new System.EventHandler(this.PickMachineColorTractor);
            // 
            // Panel02
            // 
            this.Panel02.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel02.Controls.Add(this.StatusLabel02);
            this.Panel02.Controls.Add(this.ActionButton45);
            this.Panel02.Controls.Add(this.ActionButton46);
            this.Panel02.Controls.Add(this.Panel01);
            this.Panel02.Location = new System.Drawing.Point(581, 79);
            this.Panel02.Name = Labels.Get(-2057175556);
            this.Panel02.Size = new System.Drawing.Size(200, 73);
            // 
            // StatusLabel02
            // 
            this.StatusLabel02.ForeColor = System.Drawing.Color.White;
            this.StatusLabel02.Location = new System.Drawing.Point(3, 0);
            this.StatusLabel02.Name = Labels.Get(-2057175573);
            this.StatusLabel02.Size = new System.Drawing.Size(100, 16);
            this.StatusLabel02.Text = Labels.Get(-2057175594);
            // 
            // ActionButton45
            // 
            this.ActionButton45.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton45.Location = new System.Drawing.Point(3, 45);
            this.ActionButton45.Name = Labels.Get(-2057175607);
            this.ActionButton45.Size = new System.Drawing.Size(195, 25);
            this.ActionButton45.TabIndex = 14;
            this.ActionButton45.Text = Labels.Get(-2057176019);
            this.ActionButton45.Click += new System.EventHandler(this.EditAlfaTriangle);
            // 
            // ActionButton46
            // 
            this.ActionButton46.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton46.Location = new System.Drawing.Point(3, 18);
            this.ActionButton46.Name = Labels.Get(-2057175639);
            this.ActionButton46.Size = new System.Drawing.Size(195, 25);
            this.ActionButton46.TabIndex = 10;
            this.ActionButton46.Text = Labels.Get(-2057184179);
            this.ActionButton46.Click += new System.EventHandler(this.PickMachineColorTriangle);
            // 
            // Panel01
            // 
            this.Panel01.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel01.Controls.Add(this.StatusLabel01);
            this.Panel01.Controls.Add(this.ActionButton43);
            this.Panel01.Controls.Add(this.ActionButton44);
            this.Panel01.Location = new System.Drawing.Point(0, 76);
            this.Panel01.Name = Labels.Get(-2057175672);
            this.Panel01.Size = new System.Drawing.Size(200, 73);
            // 
            // StatusLabel01
            // 
            this.StatusLabel01.ForeColor = System.Drawing.Color.White;
            this.StatusLabel01.Location = new System.Drawing.Point(3, 0);
            this.StatusLabel01.Name = Labels.Get(-2057175689);
            this.StatusLabel01.Size = new System.Drawing.Size(100, 16);
            this.StatusLabel01.Text = Labels.Get(-2057175710);
            // 
            // ActionButton43
            // 
            this.ActionButton43.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton43.Location = new System.Drawing.Point(3, 45);
            this.ActionButton43.Name = Labels.Get(-2057175725);
            this.ActionButton43.Size = new System.Drawing.Size(195, 25);
            this.ActionButton43.TabIndex = 14;
            this.ActionButton43.Text = Labels.Get(-2057176019);
            this.ActionButton43.Click += new System.EventHandler(this.EditAlfaBar);
            // 
            // ActionButton44
            // 
            this.ActionButton44.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Regular);
            this.ActionButton44.Location = new System.Drawing.Point(3, 18);
            this.ActionButton44.Name = Labels.Get(-2057175732);
            this.ActionButton44.Size = new System.Drawing.Size(195, 25);
            this.ActionButton44.TabIndex = 10;
            this.ActionButton44.Text = Labels.Get(-2057184179);
            this.ActionButton44.Click += new System.EventHandler(this.PickMachineColorBar);
            // 
            // TabPage11
            // 
            this.TabPage11.Controls.Add(this.ActionButton141);
            this.TabPage11.Controls.Add(this.ActionButton132);
            this.TabPage11.Controls.Add(this.ActionButton133);
            this.TabPage11.Controls.Add(this.ActionButton134);
            this.TabPage11.Controls.Add(this.ActionButton88);
            this.TabPage11.Location = new System.Drawing.Point(4, 25);
            this.TabPage11.Name = Labels.Get(-2057175768);
            this.TabPage11.Size = new System.Drawing.Size(784, 348);
            this.TabPage11.Text = Labels.Get(-2057175783);
            // 
            // ActionButton141
            // 
            this.ActionButton141.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton141.Location = new System.Drawing.Point(304, 3);
            this.ActionButton141.Name = Labels.Get(-2057175802);
            this.ActionButton141.Size = new System.Drawing.Size(295, 38);
            this.ActionButton141.TabIndex = 98;
            this.ActionButton141.Text = Labels.Get(-2057175297);
            this.ActionButton141.Click += new System.EventHandler(this.OnShowBigMsnClick);
            // 
            // ActionButton132
            // 
            this.ActionButton132.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton132.Location = new System.Drawing.Point(3, 135);
            this.ActionButton132.Name = Labels.Get(-2057175331);
            this.ActionButton132.Size = new System.Drawing.Size(295, 38);
            this.ActionButton132.TabIndex = 97;
            this.ActionButton132.Text = Labels.Get(-2057175349);
            this.ActionButton132.Click += new System.EventHandler(this.OnZoomMinClick);
            // 
            // ActionButton133
            // 
            this.ActionButton133.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton133.Location = new System.Drawing.Point(3, 91);
            this.ActionButton133.Name = Labels.Get(-2057175361);
            this.ActionButton133.Size = new System.Drawing.Size(295, 38);
            this.ActionButton133.TabIndex = 96;
            this.ActionButton133.Text = Labels.Get(-2057175379);
            this.ActionButton133.Click += new System.EventHandler(this.OnZoomMaxClick);
            // 
            // ActionButton134
            // 
            this.ActionButton134.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton134.Location = new System.Drawing.Point(3, 47);
            this.ActionButton134.Name = Labels.Get(-2057175394);
            this.ActionButton134.Size = new System.Drawing.Size(295, 38);
            this.ActionButton134.TabIndex = 95;
            this.ActionButton134.Text = Labels.Get(-2057175410);
            this.ActionButton134.Click += new System.EventHandler(this.OnZoomMultiClick);
            // 
            // ActionButton88
            // 
            this.ActionButton88.Font = new System.Drawing.Font(Labels.Get(-2057184088), 10F, System.Drawing.FontStyle.Bold);
            this.ActionButton88.Location = new System.Drawing.Point(3, 3);
            this.ActionButton88.Name = Labels.Get(-2057175449);
            this.ActionButton88.Size = new System.Drawing.Size(295, 38);
            this.ActionButton88.TabIndex = 14;
            this.ActionButton88.Tag = Labels.Get(-2057190715);
            this.ActionButton88.Text = Labels.Get(-2057175486);
            this.ActionButton88.Click += new System.EventHandler(this.ToggleCustomInterfazJob);
            // 
            // TabPage15
            // 
            this.TabPage15.Controls.Add(this.ActionButton136);
            this.TabPage15.Controls.Add(this.ActionButton97);
            this.TabPage15.Controls.Add(this.ActionButton98);
            this.TabPage15.Controls.Add(this.ActionButton96);
            this.TabPage15.Location = new System.Drawing.Point(4, 25);
            this.TabPage15.Name = Labels.Get(-2057175517);
            this.TabPage15.Size = new System.Drawing.Size(784, 348);
            this.TabPage15.Text = Labels.Get(-2057175517);
            // 
            // ActionButton136
            // 
            this.ActionButton136.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton136.Location = new System.Drawing.Point(9, 135);
            this.ActionButton136.Name = Labels.Get(-2057175533);
            this.ActionButton136.Size = new System.Drawing.Size(380, 38);
            this.ActionButton136.TabIndex = 97;
            this.ActionButton136.Text = Labels.Get(-2057175041);
            this.ActionButton136.Click += new System.EventHandler(this.OnVirtualAntennaGradeGpsClick);
            // 
            // ActionButton97
            // 
            this.ActionButton97.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton97.Location = new System.Drawing.Point(9, 91);
            this.ActionButton97.Name = Labels.Get(-2057175100);
            this.ActionButton97.Size = new System.Drawing.Size(380, 38);
            this.ActionButton97.TabIndex = 96;
            this.ActionButton97.Tag = Labels.Get(-2057187807);
            this.ActionButton97.Text = Labels.Get(-2057175127);
            this.ActionButton97.Click += new System.EventHandler(this.OnZocaloMain2FontSizeClick);
            // 
            // ActionButton98
            // 
            this.ActionButton98.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton98.Location = new System.Drawing.Point(9, 47);
            this.ActionButton98.Name = Labels.Get(-2057175160);
            this.ActionButton98.Size = new System.Drawing.Size(380, 38);
            this.ActionButton98.TabIndex = 95;
            this.ActionButton98.Tag = Labels.Get(-2057187807);
            this.ActionButton98.Text = Labels.Get(-2057175187);
            this.ActionButton98.Click += new System.EventHandler(this.OnZocaloMain1FontSizeClick);
            // 
            // ActionButton96
            // 
            this.ActionButton96.Font = new System.Drawing.Font(Labels.Get(-2057184088), 11F, System.Drawing.FontStyle.Bold);
            this.ActionButton96.Location = new System.Drawing.Point(9, 3);
            this.ActionButton96.Name = Labels.Get(-2057175220);
            this.ActionButton96.Size = new System.Drawing.Size(380, 38);
            this.ActionButton96.TabIndex = 94;
            this.ActionButton96.Tag = Labels.Get(-2057187807);
            this.ActionButton96.Text = Labels.Get(-2057175249);
            this.ActionButton96.Click += new System.EventHandler(this.OnCameraVertAngleClick);
            // 
            // ActionButton41
            // 
            this.ActionButton41.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton41.Location = new System.Drawing.Point(198, 422);
            this.ActionButton41.Name = Labels.Get(-2057175281);
            this.ActionButton41.Size = new System.Drawing.Size(195, 30);
            this.ActionButton41.TabIndex = 49;
            this.ActionButton41.Text = Labels.Get(-2057176856);
            this.ActionButton41.Click += new System.EventHandler(this.IgnoredEvent2);
            // 
            // ActionButton42
            // 
            this.ActionButton42.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Regular);
            this.ActionButton42.Location = new System.Drawing.Point(198, 386);
            this.ActionButton42.Name = Labels.Get(-2057176895);
            this.ActionButton42.Size = new System.Drawing.Size(195, 30);
            this.ActionButton42.TabIndex = 50;
            this.ActionButton42.Text = Labels.Get(-2057176881);
            this.ActionButton42.Click += new System.EventHandler(this.IgnoredEvent3);
            // 
            // ActionButton149
            // 
            this.ActionButton149.Font = new System.Drawing.Font(Labels.Get(-2057184088), 12F, System.Drawing.FontStyle.Bold);
            this.ActionButton149.Location = new System.Drawing.Point(395, 49);
            this.ActionButton149.Name = Labels.Get(-2057176925);
            this.ActionButton149.Size = new System.Drawing.Size(385, 38);
            this.ActionButton149.TabIndex = 65;
            this.ActionButton149.Text = Labels.Get(-2057176951);
            this.ActionButton149.Click += new System.EventHandler(this.ToggleCurvesGuidedPattern);
            // 
            // OtherConfPilot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.ActionButton42);
            this.Controls.Add(this.ActionButton41);
            this.Controls.Add(this.MainTabControl);
            this.Controls.Add(this.ActionButton10);
            this.Controls.Add(this.KeypadDevice);
            this.Name = Labels.Get(-2057176986);
            this.Text = Labels.Get(-2057176995);
            this.MainTabControl.ResumeLayout(false);
            this.TabPage01.ResumeLayout(false);
            this.TabPage02.ResumeLayout(false);
            this.TabPage03.ResumeLayout(false);
            this.TabPage04.ResumeLayout(false);
            this.TabPage05.ResumeLayout(false);
            this.TabPage06.ResumeLayout(false);
            this.SecondaryTabControl.ResumeLayout(false);
            this.TabPage14.ResumeLayout(false);
            this.TabPage12.ResumeLayout(false);
            this.TabPage13.ResumeLayout(false);
            this.TabPage16.ResumeLayout(false);
            this.TabPage17.ResumeLayout(false);
            this.TabPage18.ResumeLayout(false);
            this.TabPage20.ResumeLayout(false);
            this.TabPage19.ResumeLayout(false);
            this.TabPage07.ResumeLayout(false);
            this.TabPage08.ResumeLayout(false);
            this.TabPage09.ResumeLayout(false);
            this.TabPage10.ResumeLayout(false);
            this.Panel05.ResumeLayout(false);
            this.Panel06.ResumeLayout(false);
            this.Panel04.ResumeLayout(false);
            this.Panel03.ResumeLayout(false);
            this.Panel02.ResumeLayout(false);
            this.Panel01.ResumeLayout(false);
            this.TabPage11.ResumeLayout(false);
            this.TabPage15.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
