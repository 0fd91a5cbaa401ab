/*
 * Builds the main screen in InitializeControls as a tree of GL controls rooted at MapControl,
 * storing each control in a MainForm field. Every key gets image, title and font ids from
 * StringTable, a place on a fixed 1024x768 grid, and MainForm handlers for tap, long hold, press
 * or release. The mini-map, GlControl3, GlControl4, GlControl6 and GlControl8 are containers whose
 * children use local coordinates. Each control is constructed before it is added to a parent,
 * though some are added before their properties are set, and the message box is built and added
 * after everything else.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using _ControlPanelInfoTest;

using _GuruCom;

using _MasterFlowRs232Com;

using _SwicherRs232Com;


using _BackInfoCanSteer;

using _OpenGLControl;
using _KeyMultiInfoGl;
using _WaterSupplyLevelTankGl;
using _KeyMultiInfoSimpleGl;
using _PanelSectCorteGl;
using _LabelGl;
using _CentroGuideGl;
using _MiniMapGl;
using _NotificationBtnGl;
using _MessageBoxGl;
using _RenderingEngine;

using _BackInfoSectSyncro;
using _Max10SectConfMain;
using _ConfCanSteerSms;
using _SectClassAux;

using _SeriInfoPilot;




using _ShpAppJr;

using _OpenGL;
using _SimuGPSsms;
using _GestionMapPilot;
using _MapCsv;


using _CanonicLine;

using _LinePatron;


using _PatronGuieLine;

using _CargarNum;

using _CurvesCreate;




using _PilotHelper;


using _NmeaUbloxComSms;


using _BackInfoPilot;






using _VirtualAntenna;




using _ToolMonitorRunApp;

using _BackInfoShpApp;


using _BackInfoSteerSms;



public sealed partial class MainForm : System.Windows.Forms.Form {

	protected void InitializeControls()
	{
		// The DPI is read once from a temporary Graphics and given to the rendering engine before
		// any control is built. This way every font assigned below is sized with the real screen
		// DPI. The using block releases the Graphics at once.
		using (System.Drawing.Graphics graphicsRef = CreateGraphics())
		{
		    _RenderingEngine.RenderingEngine.SetFontDpi((int)graphicsRef.DpiX, (int)graphicsRef.DpiY);
		}
		// This runs before any OpenGLControl is constructed in this method. Keep it ahead of the
		// first "new OpenGLControl()" below.
		OpenGl.OpenGlAux(this);
		// MapControl is the root for everything built below. It is created first so hidden keys
		// can be put into it midway, yet its own Location and Size are set only near the end, just
		// before the main batch of adds.
		this.MapControl = new OpenGLControl();
		// KeyInfoGl1 takes the first top slot at (6, 34): y 34 leaves a 6 px gap under the 28 px
		// status bar, and the 84 px height ends the row at y 118.
		this.KeyInfoGl1 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl1.ContentSmallTxt0 = string.Empty;
		this.KeyInfoGl1.ForeColor = SolidColor.White;
		this.KeyInfoGl1.ItemIndex = 0;
		// The top row of keys starts at x 6 and steps by 102 (a 94 width plus an 8 px gap).
		// CentreGuideGl is 196 wide, which is two slots plus the gap.
		this.KeyInfoGl1.Location = new System.Drawing.Point(6, 34);
		this.KeyInfoGl1.Name = StringTable.ee(1550426201);
		this.KeyInfoGl1.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl1.TabIndex = 58;
		// KeyInfoGl1 wires only Click, so its TimerSetMs has no Event3Sec handler in this method
		// to trigger; the same holds for KeyInfoGl2, GlControl and KeyInfoGl7.
		this.KeyInfoGl1.TimerCurrent = 0;
		this.KeyInfoGl1.TimerSetMs = 2400;
		this.KeyInfoGl1.TitleIconImgName0 = StringTable.ee(1550426220);
		this.KeyInfoGl1.TitleTxt0 = StringTable.ee(1550426504);
		this.KeyInfoGl1.Click += new System.EventHandler(this.OnSendAsciiCommand);
		// KeyInfoGl2, in the second slot at x 108 (6 + 102), gets no event handler here.
		this.KeyInfoGl2 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl2.ContentSmallTxt0 = string.Empty;
		this.KeyInfoGl2.ForeColor = SolidColor.White;
		this.KeyInfoGl2.ItemIndex = 0;
		this.KeyInfoGl2.Location = new System.Drawing.Point(108, 34);
		this.KeyInfoGl2.Name = StringTable.ee(1550426525);
		this.KeyInfoGl2.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl2.TabIndex = 72;
		this.KeyInfoGl2.TimerCurrent = 0;
		this.KeyInfoGl2.TimerSetMs = 2400;
		this.KeyInfoGl2.TitleIconImgName0 = StringTable.ee(1550426528);
		this.KeyInfoGl2.TitleTxt0 = StringTable.ee(1550426572);
		this.KeyInfoGl3 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		// This font family id recurs on every key in this method that sets its own font
		// (KeyInfoGl7, KeyInfoGl8, KeyInfoGl10 and the three dose keys), while the section panel,
		// GlLabel3, GlLabel8 and GlLabel10 take other ids.
		this.KeyInfoGl3.FontFamily0 = StringTable.ee(1550426576);
		this.KeyInfoGl3.FontBold0 = 0;
		this.KeyInfoGl3.FontSize0 = 22F;
		// Both items use the same icon id and title id, so among the properties set here only
		// TitleTxtColor1 makes item 1 look different from item 0.
		this.KeyInfoGl3.ItemCount = 2;
		this.KeyInfoGl3.Location = new System.Drawing.Point(210, 34);
		this.KeyInfoGl3.Name = StringTable.ee(1550426610);
		this.KeyInfoGl3.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl3.TabIndex = 268;
		this.KeyInfoGl3.TitleIconImgName0 = StringTable.ee(1550426380);
		this.KeyInfoGl3.TitleIconImgName1 = StringTable.ee(1550426380);
		this.KeyInfoGl3.TitleTxt0 = StringTable.ee(1550426431);
		this.KeyInfoGl3.TitleTxt1 = StringTable.ee(1550426431);
		this.KeyInfoGl3.TimerSetMs = 2500;
		this.KeyInfoGl3.TitleTxtColor1 = new SolidColor(4288256409U);
		// A normal tap raises EventClickEx, and a hold raises Event3Sec. This key uses a 2500 ms
		// hold, where most keys here use 2400 ms.
		this.KeyInfoGl3.EventClickEx += new System.EventHandler(this.OnGestionMapClick);
		this.KeyInfoGl3.Event3Sec += new System.EventHandler(this.OnExportToUsbClick);
		// GlControl, a KeyMultiInfoGl, fills the fourth slot at x 312 (210 + 102); CentreGuideGl
		// then starts one step later at 414.
		this.GlControl = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.GlControl.ContentSmallTxt0 = string.Empty;
		this.GlControl.ForeColor = SolidColor.White;
		this.GlControl.ItemIndex = 0;
		this.GlControl.Location = new System.Drawing.Point(312, 34);
		this.GlControl.Name = StringTable.ee(1550426434);
		this.GlControl.Size = new System.Drawing.Size(94, 84);
		this.GlControl.TabIndex = 74;
		this.GlControl.TimerCurrent = 0;
		this.GlControl.TimerSetMs = 2400;
		this.GlControl.TitleIconImgName0 = StringTable.ee(1550426451);
		this.GlControl.TitleTxt0 = StringTable.ee(1550426494);
		this.GlControl.Click += new System.EventHandler(this.HandleUnusedClick);
		this.CentreGuideGl = new _CentroGuideGl.CentroGuideGl();
		this.CentreGuideGl.Location = new System.Drawing.Point(414, 34);
		this.CentreGuideGl.Name = StringTable.ee(1550429826);
		this.CentreGuideGl.Size = new System.Drawing.Size(196, 84);
		this.CentreGuideGl.TabIndex = 128;
		// CentreGuideGl and KeySimpleGl16 share OnShiftRightClick, so a tap on either runs the
		// same code.
		this.CentreGuideGl.Click += new System.EventHandler(this.OnShiftRightClick);
		// KeyInfoGl5 sits at 618, 8 px after CentreGuideGl ends at 610 (414 + 196). Its three
		// items share one icon id; items 0 and 1 share a title id, and item 2 uses the title id
		// that KeyInfoGl6 item 1 and KeyInfoGl8 item 3 also use.
		this.KeyInfoGl5 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl5.ContentSmallTxt0 = string.Empty;
		this.KeyInfoGl5.ForeColor = SolidColor.White;
		this.KeyInfoGl5.ItemCount = 3;
		this.KeyInfoGl5.ItemIndex = 0;
		this.KeyInfoGl5.Location = new System.Drawing.Point(618, 34);
		this.KeyInfoGl5.Name = StringTable.ee(1550429853);
		this.KeyInfoGl5.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl5.TabIndex = 91;
		this.KeyInfoGl5.TimerCurrent = 0;
		this.KeyInfoGl5.TimerSetMs = 2400;
		this.KeyInfoGl5.TitleIconImgName0 = StringTable.ee(1550429870);
		this.KeyInfoGl5.TitleIconImgName1 = StringTable.ee(1550429870);
		this.KeyInfoGl5.TitleIconImgName2 = StringTable.ee(1550429870);
		this.KeyInfoGl5.TitleTxt0 = StringTable.ee(1550429896);
		this.KeyInfoGl5.TitleTxt1 = StringTable.ee(1550429896);
		this.KeyInfoGl5.TitleTxt2 = StringTable.ee(1550429917);
		// KeyInfoGl3 and KeyInfoGl8 pair Event3Sec with EventClickEx. This key pairs it with the
		// plain Click event instead, as do KeyInfoGl6, KeyInfoGl11 and WaterTankGl.
		this.KeyInfoGl5.Click += new System.EventHandler(this.OnModeToggleClick);
		this.KeyInfoGl5.Event3Sec += new System.EventHandler(this.OnSpeedManualClick);
		// The speed pair sits just under the top row at y 119, one px below its end at 118:
		// KeySimpleGl28 spans x 597 to 664 and KeySimpleGl29 starts at 665. Both start hidden and
		// lie partly over the mini-map area (x 618 to 865, y 126 to 348), which also starts
		// hidden.
		this.KeySimpleGl28 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl28.BkgndImgName = StringTable.ee(1550429935);
		this.KeySimpleGl28.Location = new System.Drawing.Point(597, 119);
		this.KeySimpleGl28.Name = StringTable.ee(1550429704);
		// This image id is the one the zoom-out keys KeySimpleGl2 and KeySimpleGl46 use, and
		// KeySimpleGl29 takes the zoom-in id of KeySimpleGl1 and KeySimpleGl47, so the speed and
		// zoom pairs draw on the same two image ids.
		this.KeySimpleGl28.NormalImgName0 = StringTable.ee(1550429732);
		this.KeySimpleGl28.Size = new System.Drawing.Size(67, 56);
		this.KeySimpleGl28.TabIndex = 360;
		this.KeySimpleGl28.Visible = false;
		this.KeySimpleGl28.Click += new System.EventHandler(this.OnSpeedDecreaseClick);
		this.KeySimpleGl29 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl29.BkgndImgName = StringTable.ee(1550429935);
		this.KeySimpleGl29.Location = new System.Drawing.Point(665, 119);
		this.KeySimpleGl29.Name = StringTable.ee(1550429783);
		this.KeySimpleGl29.NormalImgName0 = StringTable.ee(1550429797);
		this.KeySimpleGl29.Size = new System.Drawing.Size(67, 56);
		this.KeySimpleGl29.TabIndex = 359;
		this.KeySimpleGl29.Visible = false;
		this.KeySimpleGl29.Click += new System.EventHandler(this.OnSpeedIncreaseClick);
		// KeyInfoGl6 at 720 (618 + 102) is the only top key given non-empty small content text,
		// one string for each of its two items.
		this.KeyInfoGl6 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl6.ContentSmallTxt0 = StringTable.ee(1550430090);
		this.KeyInfoGl6.ContentSmallTxt1 = StringTable.ee(1550430097);
		this.KeyInfoGl6.ForeColor = SolidColor.White;
		this.KeyInfoGl6.ItemCount = 2;
		this.KeyInfoGl6.ItemIndex = 0;
		this.KeyInfoGl6.Location = new System.Drawing.Point(720, 34);
		this.KeyInfoGl6.Name = StringTable.ee(1550430118);
		this.KeyInfoGl6.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl6.TabIndex = 92;
		this.KeyInfoGl6.TimerCurrent = 0;
		this.KeyInfoGl6.TimerSetMs = 2400;
		this.KeyInfoGl6.TitleIconImgName0 = StringTable.ee(1550430131);
		this.KeyInfoGl6.TitleIconImgName1 = StringTable.ee(1550430131);
		this.KeyInfoGl6.TitleTxt0 = StringTable.ee(1550430169);
		this.KeyInfoGl6.TitleTxt1 = StringTable.ee(1550429917);
		this.KeyInfoGl6.Click += new System.EventHandler(this.OnRotateItemClick);
		this.KeyInfoGl6.Event3Sec += new System.EventHandler(this.OnFieldModeChanged);
		// On KeyInfoGl7 only item 1 gets a font (size 28, bold 0) and a title colour; no font is
		// set for item 0.
		this.KeyInfoGl7 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl7.ContentSmallTxt0 = string.Empty;
		this.KeyInfoGl7.ContentSmallTxt1 = string.Empty;
		this.KeyInfoGl7.FontFamily1 = StringTable.ee(1550426576);
		this.KeyInfoGl7.FontBold1 = 0;
		this.KeyInfoGl7.FontSize1 = 28F;
		this.KeyInfoGl7.ForeColor = SolidColor.White;
		this.KeyInfoGl7.ItemCount = 2;
		this.KeyInfoGl7.ItemIndex = 0;
		this.KeyInfoGl7.Location = new System.Drawing.Point(822, 34);
		this.KeyInfoGl7.Name = StringTable.ee(1550430188);
		this.KeyInfoGl7.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl7.TabIndex = 93;
		this.KeyInfoGl7.TimerCurrent = 0;
		this.KeyInfoGl7.TimerSetMs = 2400;
		this.KeyInfoGl7.TitleIconImgName0 = StringTable.ee(1550430204);
		this.KeyInfoGl7.TitleIconImgName1 = StringTable.ee(1550430204);
		this.KeyInfoGl7.TitleTxt0 = StringTable.ee(1550429989);
		this.KeyInfoGl7.TitleTxt1 = StringTable.ee(1550430006);
		this.KeyInfoGl7.TitleTxtColor1 = new SolidColor(4289576467U);
		this.KeyInfoGl7.Click += new System.EventHandler(this.OnToggleModeItemClick);
		// KeyInfoGl8 at 924 ends at 1018 (924 + 94), leaving a 6 px right margin to match
		// KeyInfoGl1's 6 px left margin. All four items use one font at size 32 and one icon id;
		// items 1 and 3 share a right image id, and items 0 and 1 share a title id.
		this.KeyInfoGl8 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl8.ContentRightImgName0 = StringTable.ee(1550430023);
		this.KeyInfoGl8.ContentRightImgName1 = StringTable.ee(1550430043);
		this.KeyInfoGl8.ContentRightImgName2 = StringTable.ee(1550429312);
		this.KeyInfoGl8.ContentRightImgName3 = StringTable.ee(1550430043);
		this.KeyInfoGl8.FontFamily0 = StringTable.ee(1550426576);
		this.KeyInfoGl8.FontFamily1 = StringTable.ee(1550426576);
		this.KeyInfoGl8.FontFamily2 = StringTable.ee(1550426576);
		this.KeyInfoGl8.FontFamily3 = StringTable.ee(1550426576);
		this.KeyInfoGl8.FontBold0 = 0;
		this.KeyInfoGl8.FontBold1 = 0;
		this.KeyInfoGl8.FontBold2 = 0;
		this.KeyInfoGl8.FontBold3 = 0;
		this.KeyInfoGl8.FontSize0 = 32F;
		this.KeyInfoGl8.FontSize1 = 32F;
		this.KeyInfoGl8.FontSize2 = 32F;
		this.KeyInfoGl8.FontSize3 = 32F;
		this.KeyInfoGl8.ForeColor = SolidColor.White;
		this.KeyInfoGl8.ItemCount = 4;
		this.KeyInfoGl8.Location = new System.Drawing.Point(924, 34);
		this.KeyInfoGl8.Name = StringTable.ee(1550429365);
		this.KeyInfoGl8.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl8.TabIndex = 376;
		this.KeyInfoGl8.Text = StringTable.ee(1550429381);
		this.KeyInfoGl8.TimerCurrent = 0;
		this.KeyInfoGl8.TimerSetMs = 2400;
		this.KeyInfoGl8.TitleIconImgName0 = StringTable.ee(1550429386);
		this.KeyInfoGl8.TitleIconImgName1 = StringTable.ee(1550429386);
		this.KeyInfoGl8.TitleIconImgName2 = StringTable.ee(1550429386);
		this.KeyInfoGl8.TitleIconImgName3 = StringTable.ee(1550429386);
		this.KeyInfoGl8.TitleTxt0 = StringTable.ee(1550429427);
		this.KeyInfoGl8.TitleTxt1 = StringTable.ee(1550429427);
		this.KeyInfoGl8.TitleTxt2 = StringTable.ee(1550429189);
		this.KeyInfoGl8.TitleTxt3 = StringTable.ee(1550429917);
		this.KeyInfoGl8.EventClickEx += new System.EventHandler(this.OnManualDoseClick);
		this.KeyInfoGl8.Event3Sec += new System.EventHandler(this.OnToggleTankPanel);
		// WaterTankGl heads the right column at (873, 126). Its 145 px width ends at 1018, in line
		// with the top row, and its 130 px height ends at 256, the same as KeyInfoGl9 on the left.
		// Tap and hold go to separate handlers.
		this.WaterTankGl = new _WaterSupplyLevelTankGl.WaterSupplyLevelTankGl();
		this.WaterTankGl.ContentBkgndImgName = StringTable.ee(1550429207);
		this.WaterTankGl.TimerCurrent = 0;
		this.WaterTankGl.TimerSetMs = 2400;
		this.WaterTankGl.TitleBkgndImgName = StringTable.ee(1550429254);
		this.WaterTankGl.TitleContentGapImgName = StringTable.ee(1550429303);
		this.WaterTankGl.TitleIconImgName0 = StringTable.ee(1550429600);
		this.WaterTankGl.TitleTxt0 = StringTable.ee(1550429663);
		this.WaterTankGl.Location = new System.Drawing.Point(873, 126);
		this.WaterTankGl.Name = StringTable.ee(1550429676);
		this.WaterTankGl.Size = new System.Drawing.Size(145, 130);
		this.WaterTankGl.TabIndex = 380;
		this.WaterTankGl.Click += new System.EventHandler(this.OnSetTankLevelClick);
		this.WaterTankGl.Event3Sec += new System.EventHandler(this.OnMinimumTankLevelClick);
		// KeySimpleGl30 has no handler: it is the 145x64 frame, y 264 to 328, behind the two zoom
		// keys, and the column continues 8 px lower at y 336. It is built before the keys it
		// frames.
		this.KeySimpleGl30 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl30.BkgndImgName = StringTable.ee(1550429454);
		this.KeySimpleGl30.Location = new System.Drawing.Point(873, 264);
		this.KeySimpleGl30.Name = StringTable.ee(1550429503);
		this.KeySimpleGl30.Size = new System.Drawing.Size(145, 64);
		this.KeySimpleGl30.TabIndex = 378;
		this.KeySimpleGl2 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl2.BkgndImgName = StringTable.ee(1550429935);
		// The two zoom keys sit inside the 145x64 frame of KeySimpleGl30 at (873, 264).
		// KeySimpleGl1 is at x 877 and this one at x 947, both at y 268.
		this.KeySimpleGl2.Location = new System.Drawing.Point(947, 268);
		this.KeySimpleGl2.Name = StringTable.ee(1550429517);
		this.KeySimpleGl2.NormalImgName0 = StringTable.ee(1550429732);
		this.KeySimpleGl2.Size = new System.Drawing.Size(67, 56);
		this.KeySimpleGl2.TabIndex = 191;
		this.KeySimpleGl2.Click += new System.EventHandler(this.OnZoomOutClick);
		// KeySimpleGl1, the left-hand zoom key, is built after KeySimpleGl2; only the Location
		// values set their places.
		this.KeySimpleGl1 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl1.BkgndImgName = StringTable.ee(1550429935);
		this.KeySimpleGl1.Location = new System.Drawing.Point(877, 268);
		this.KeySimpleGl1.Name = StringTable.ee(1550429530);
		this.KeySimpleGl1.NormalImgName0 = StringTable.ee(1550429797);
		this.KeySimpleGl1.Size = new System.Drawing.Size(67, 56);
		this.KeySimpleGl1.TabIndex = 175;
		this.KeySimpleGl1.Click += new System.EventHandler(this.OnZoomInClick);
		// From here the right column is a grid of rows 67 px apart, at y 336, 403, 470, 537 and
		// 604. Each row has a 73 px key at x 873 and a 72 px key at x 946, and 73 + 72 = 145
		// matches WaterTankGl's width. The 67 px step equals the key height, so rows touch; the
		// last row is 66 high and ends at 670.
		this.KeySimpleGl3 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl3.BkgndImgName = StringTable.ee(1550429545);
		this.KeySimpleGl3.Location = new System.Drawing.Point(873, 336);
		this.KeySimpleGl3.Name = StringTable.ee(1550428821);
		this.KeySimpleGl3.NormalImgName0 = StringTable.ee(1550428839);
		this.KeySimpleGl3.Size = new System.Drawing.Size(73, 67);
		this.KeySimpleGl3.TabIndex = 143;
		this.KeySimpleGl3.Click += new System.EventHandler(this.OnConfigClick);
		this.KeySimpleGl4 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl4.BkgndImgName = StringTable.ee(1550428879);
		this.KeySimpleGl4.Location = new System.Drawing.Point(946, 336);
		this.KeySimpleGl4.Name = StringTable.ee(1550428906);
		this.KeySimpleGl4.NormalImgName0 = StringTable.ee(1550428923);
		this.KeySimpleGl4.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl4.TabIndex = 159;
		this.KeySimpleGl4.Click += new System.EventHandler(this.OnSaveAndExit);
		// KeySimpleGl5 has two image items and the same background id as KeySimpleGl8 two rows
		// down.
		this.KeySimpleGl5 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl5.BkgndImgName = StringTable.ee(1550428706);
		this.KeySimpleGl5.ItemCount = 2;
		this.KeySimpleGl5.Location = new System.Drawing.Point(873, 403);
		this.KeySimpleGl5.Name = StringTable.ee(1550428745);
		this.KeySimpleGl5.NormalImgName0 = StringTable.ee(1550428775);
		this.KeySimpleGl5.NormalImgName1 = StringTable.ee(1550429066);
		this.KeySimpleGl5.Size = new System.Drawing.Size(73, 67);
		this.KeySimpleGl5.TabIndex = 444;
		this.KeySimpleGl5.Click += new System.EventHandler(this.OnRotateViewClick);
		// KeySimpleGl6 starts hidden at (800, 402) and spans x 800 to 873, so it sits just left of
		// KeySimpleGl5 in the 403 row, one px higher.
		this.KeySimpleGl6 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl6.BkgndImgName = StringTable.ee(1550429117);
		this.KeySimpleGl6.Location = new System.Drawing.Point(800, 402);
		this.KeySimpleGl6.Name = StringTable.ee(1550429139);
		this.KeySimpleGl6.Size = new System.Drawing.Size(73, 67);
		this.KeySimpleGl6.TabIndex = 444;
		this.KeySimpleGl6.Visible = false;
		this.KeySimpleGl6.Click += new System.EventHandler(this.OnResetViewClick);
		// This background id is shared by KeySimpleGl13 and KeySimpleGl21 lower in the same x 946
		// column; KeySimpleGl4 and KeySimpleGl27 in that column use other ids.
		this.KeySimpleGl7 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl7.BkgndImgName = StringTable.ee(1550429162);
		this.KeySimpleGl7.ItemCount = 2;
		this.KeySimpleGl7.Location = new System.Drawing.Point(946, 403);
		this.KeySimpleGl7.Name = StringTable.ee(1550428958);
		this.KeySimpleGl7.NormalImgName0 = StringTable.ee(1550428968);
		this.KeySimpleGl7.NormalImgName1 = StringTable.ee(1550429031);
		this.KeySimpleGl7.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl7.TabIndex = 445;
		this.KeySimpleGl7.Click += new System.EventHandler(this.OnLightingModeClick);
		// KeySimpleGl8 has three image items and shares KeySimpleGl5's background id.
		this.KeySimpleGl8 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl8.BkgndImgName = StringTable.ee(1550428706);
		this.KeySimpleGl8.ItemCount = 3;
		this.KeySimpleGl8.Location = new System.Drawing.Point(873, 470);
		this.KeySimpleGl8.Name = StringTable.ee(1550428310);
		this.KeySimpleGl8.NormalImgName0 = StringTable.ee(1550428324);
		this.KeySimpleGl8.NormalImgName1 = StringTable.ee(1550428374);
		this.KeySimpleGl8.NormalImgName2 = StringTable.ee(1550428408);
		this.KeySimpleGl8.Size = new System.Drawing.Size(73, 67);
		this.KeySimpleGl8.TabIndex = 241;
		this.KeySimpleGl8.Click += new System.EventHandler(this.OnLoadHeadClick);
		// A hidden row at y 469 grows leftwards from the right column. KeySimpleGl9 spans x 801 to
		// 873, KeySimpleGl10 729 to 801 and KeySimpleGl11 657 to 729, all 72 wide and touching.
		// GlControl2 and KeySimpleGl12 share x 513, end at 585 and 587, and leave a gap before
		// 657.
		this.KeySimpleGl9 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl9.BkgndImgName = StringTable.ee(1550428202);
		this.KeySimpleGl9.ItemCount = 1;
		this.KeySimpleGl9.Location = new System.Drawing.Point(801, 469);
		this.KeySimpleGl9.Name = StringTable.ee(1550428235);
		this.KeySimpleGl9.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl9.TabIndex = 209;
		this.KeySimpleGl9.Visible = false;
		this.KeySimpleGl9.Click += new System.EventHandler(this.OnReferZeroClick);
		// This key is put into MapControl right away, while most of the other keys are added
		// together near the end of the method. The same goes for the next few hidden keys.
		this.MapControl.Controls.Add(this.KeySimpleGl9);
		this.KeySimpleGl10 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl10.BkgndImgName = StringTable.ee(1550428260);
		this.KeySimpleGl10.ItemCount = 1;
		this.KeySimpleGl10.Location = new System.Drawing.Point(729, 469);
		this.KeySimpleGl10.Name = StringTable.ee(1550428548);
		this.KeySimpleGl10.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl10.TabIndex = 209;
		this.KeySimpleGl10.Visible = false;
		this.KeySimpleGl10.Click += new System.EventHandler(this.OnReferOneClick);
		this.MapControl.Controls.Add(this.KeySimpleGl10);
		this.KeySimpleGl11 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl11.BkgndImgName = StringTable.ee(1550428572);
		this.KeySimpleGl11.ItemCount = 1;
		this.KeySimpleGl11.Location = new System.Drawing.Point(657, 469);
		this.KeySimpleGl11.Name = StringTable.ee(1550428606);
		this.KeySimpleGl11.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl11.TabIndex = 209;
		this.KeySimpleGl11.Visible = false;
		this.KeySimpleGl11.Click += new System.EventHandler(this.OnReferTwoClick);
		this.MapControl.Controls.Add(this.KeySimpleGl11);
		// GlControl2 is a plain OpenGLControl, not a key type, yet it gets a background image and
		// a Click handler the same way as the keys around it.
		this.GlControl2 = new _OpenGLControl.OpenGLControl();
		this.GlControl2.BkgndImgName = StringTable.ee(1550428616);
		this.GlControl2.Location = new System.Drawing.Point(513, 469);
		this.GlControl2.Name = StringTable.ee(1550428643);
		this.GlControl2.Size = new System.Drawing.Size(72, 67);
		this.GlControl2.TabIndex = 209;
		this.GlControl2.Visible = false;
		this.GlControl2.Click += new System.EventHandler(this.OnStopHeadLoadClick);
		this.MapControl.Controls.Add(this.GlControl2);
		this.KeySimpleGl12 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl12.BkgndImgName = StringTable.ee(1550428665);
		this.KeySimpleGl12.ItemCount = 1;
		// This key has the same location as GlControl2 (513, 469), and both start hidden. If both
		// were made visible, they would cover each other.
		this.KeySimpleGl12.Location = new System.Drawing.Point(513, 469);
		this.KeySimpleGl12.Name = StringTable.ee(1550428433);
		this.KeySimpleGl12.Size = new System.Drawing.Size(74, 67);
		this.KeySimpleGl12.TabIndex = 209;
		this.KeySimpleGl12.Visible = false;
		this.KeySimpleGl12.Click += new System.EventHandler(this.OnCancelHeadLoadClick);
		this.MapControl.Controls.Add(this.KeySimpleGl12);
		this.KeySimpleGl13 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl13.BkgndImgName = StringTable.ee(1550429162);
		this.KeySimpleGl13.ItemCount = 2;
		this.KeySimpleGl13.Location = new System.Drawing.Point(946, 470);
		this.KeySimpleGl13.Name = StringTable.ee(1550428457);
		this.KeySimpleGl13.NormalImgName0 = StringTable.ee(1550428495);
		this.KeySimpleGl13.NormalImgName1 = StringTable.ee(1550428531);
		this.KeySimpleGl13.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl13.TabIndex = 446;
		this.KeySimpleGl13.NormalImgColor0 = VertGradientColor.Gray2;
		this.KeySimpleGl13.NormalImgColor1 = VertGradientColor.Gray2;
		this.KeySimpleGl13.Click += new System.EventHandler(this.OnPlaceholderClick);
		// The click handler is attached, but the key starts disabled. It is drawn with grey images
		// until it is enabled.
		this.KeySimpleGl13.Enabled = false;
		// KeySimpleGl14 at (873, 537) is the visible end of the 537 row. The hidden keys to its
		// left run without gaps from x 371 through 445, 516, 587, 658, 730 and 802, and the last
		// one ends at 873, where KeySimpleGl14 begins.
		this.KeySimpleGl14 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl14.BkgndImgName = StringTable.ee(1550431911);
		this.KeySimpleGl14.Location = new System.Drawing.Point(873, 537);
		this.KeySimpleGl14.Name = StringTable.ee(1550431930);
		this.KeySimpleGl14.Size = new System.Drawing.Size(73, 67);
		this.KeySimpleGl14.TabIndex = 225;
		this.KeySimpleGl14.Click += new System.EventHandler(this.OnToggleGuideLayers);
		// KeySimpleGl15 opens that hidden strip and is 74 px wide; the others are 71 or 72 px, and
		// all are 67 high like the right column.
		this.KeySimpleGl15 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl15.BkgndImgName = StringTable.ee(1550431956);
		this.KeySimpleGl15.Location = new System.Drawing.Point(371, 537);
		this.KeySimpleGl15.Name = StringTable.ee(1550431977);
		this.KeySimpleGl15.Size = new System.Drawing.Size(74, 67);
		this.KeySimpleGl15.TabIndex = 225;
		this.KeySimpleGl15.Visible = false;
		this.KeySimpleGl15.Click += new System.EventHandler(this.OnAdjustLineUpClick);
		this.KeySimpleGl16 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl16.BkgndImgName = StringTable.ee(1550431750);
		this.KeySimpleGl16.Location = new System.Drawing.Point(445, 537);
		this.KeySimpleGl16.Name = StringTable.ee(1550431769);
		this.KeySimpleGl16.Size = new System.Drawing.Size(71, 67);
		this.KeySimpleGl16.TabIndex = 225;
		this.KeySimpleGl16.Visible = false;
		this.KeySimpleGl16.Click += new System.EventHandler(this.OnShiftRightClick);
		this.KeySimpleGl17 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl17.BkgndImgName = StringTable.ee(1550431796);
		this.KeySimpleGl17.Location = new System.Drawing.Point(516, 537);
		this.KeySimpleGl17.Name = StringTable.ee(1550431816);
		this.KeySimpleGl17.Size = new System.Drawing.Size(71, 67);
		this.KeySimpleGl17.TabIndex = 225;
		this.KeySimpleGl17.Visible = false;
		this.KeySimpleGl17.Click += new System.EventHandler(this.OnShiftLeftClick);
		// GlLabel6 is a label, not a key, but it fills the strip's slot from 587 to 658 and has
		// its own Click handler; its text comes from the string table with a size 24 font.
		this.GlLabel6 = new _LabelGl.LabelGl();
		this.GlLabel6.BkgndImgName = StringTable.ee(1550431844);
		this.GlLabel6.Location = new System.Drawing.Point(587, 537);
		this.GlLabel6.Name = StringTable.ee(1550431864);
		this.GlLabel6.FontBold = 2;
		this.GlLabel6.FontSize = 24F;
		this.GlLabel6.ForeColor = SolidColor.White;
		this.GlLabel6.Text = StringTable.ee(1550432148);
		this.GlLabel6.Size = new System.Drawing.Size(71, 67);
		this.GlLabel6.TabIndex = 225;
		this.GlLabel6.Visible = false;
		this.GlLabel6.Click += new System.EventHandler(this.OnEditLineAdjustClick);
		this.KeySimpleGl18 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl18.BkgndImgName = StringTable.ee(1550432153);
		this.KeySimpleGl18.Location = new System.Drawing.Point(658, 537);
		this.KeySimpleGl18.Name = StringTable.ee(1550432189);
		this.KeySimpleGl18.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl18.TabIndex = 225;
		this.KeySimpleGl18.Visible = false;
		this.KeySimpleGl18.Click += new System.EventHandler(this.OnDecreaseLineAdjustClick);
		this.KeySimpleGl19 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl19.BkgndImgName = StringTable.ee(1550432201);
		this.KeySimpleGl19.Location = new System.Drawing.Point(730, 537);
		this.KeySimpleGl19.Name = StringTable.ee(1550432238);
		this.KeySimpleGl19.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl19.TabIndex = 225;
		this.KeySimpleGl19.Visible = false;
		this.KeySimpleGl19.Click += new System.EventHandler(this.OnIncreaseLineAdjustClick);
		this.KeySimpleGl20 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl20.BkgndImgName = StringTable.ee(1550432251);
		this.KeySimpleGl20.Location = new System.Drawing.Point(802, 537);
		this.KeySimpleGl20.Name = StringTable.ee(1550432017);
		this.KeySimpleGl20.Size = new System.Drawing.Size(71, 67);
		this.KeySimpleGl20.TabIndex = 225;
		this.KeySimpleGl20.Visible = false;
		this.KeySimpleGl20.Click += new System.EventHandler(this.OnHideGuideLayers);
		this.KeySimpleGl21 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl21.BkgndImgName = StringTable.ee(1550429162);
		this.KeySimpleGl21.Location = new System.Drawing.Point(946, 537);
		this.KeySimpleGl21.Name = StringTable.ee(1550432047);
		this.KeySimpleGl21.NormalImgName0 = StringTable.ee(1550432056);
		this.KeySimpleGl21.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl21.TabIndex = 242;
		this.KeySimpleGl21.Click += new System.EventHandler(this.OnSaveFlagsClick);
		// KeySimpleGl22 has four image items and the shortest hold in this method, 1500 ms, before
		// Event3Sec.
		this.KeySimpleGl22 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl22.BkgndImgName = StringTable.ee(1550432109);
		this.KeySimpleGl22.ItemCount = 4;
		this.KeySimpleGl22.Location = new System.Drawing.Point(873, 604);
		this.KeySimpleGl22.Name = StringTable.ee(1550431363);
		this.KeySimpleGl22.NormalImgName0 = StringTable.ee(1550431377);
		this.KeySimpleGl22.NormalImgName1 = StringTable.ee(1550431422);
		this.KeySimpleGl22.NormalImgName2 = StringTable.ee(1550431448);
		this.KeySimpleGl22.NormalImgName3 = StringTable.ee(1550427020);
		this.KeySimpleGl22.Size = new System.Drawing.Size(73, 66);
		this.KeySimpleGl22.TabIndex = 209;
		this.KeySimpleGl22.TimerCurrent = 0;
		this.KeySimpleGl22.TimerSetMs = 1500;
		this.KeySimpleGl22.EventClickEx += new System.EventHandler(this.OnAdvanceGuideClick);
		this.KeySimpleGl22.Event3Sec += new System.EventHandler(this.OnSaveLinePatronClick);
		// The hidden 603 row is built in the order 24, 25, 23. From left to right it reads
		// KeySimpleGl23 (656 to 730), KeySimpleGl24 (730 to 801) and KeySimpleGl25 (801 to 873),
		// wired to OnSelectCurveType6Click, OnSelectCurveType2Click and OnSelectCurveType1Click.
		this.KeySimpleGl24 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl24.BkgndImgName = StringTable.ee(1550431237);
		this.KeySimpleGl24.ItemCount = 1;
		this.KeySimpleGl24.Location = new System.Drawing.Point(730, 603);
		this.KeySimpleGl24.Name = StringTable.ee(1550431274);
		this.KeySimpleGl24.Size = new System.Drawing.Size(71, 67);
		this.KeySimpleGl24.TabIndex = 209;
		this.KeySimpleGl24.Visible = false;
		this.KeySimpleGl24.Click += new System.EventHandler(this.OnSelectCurveType2Click);
		this.KeySimpleGl25 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl25.BkgndImgName = StringTable.ee(1550431302);
		this.KeySimpleGl25.ItemCount = 1;
		this.KeySimpleGl25.Location = new System.Drawing.Point(801, 603);
		this.KeySimpleGl25.Name = StringTable.ee(1550431342);
		this.KeySimpleGl25.Size = new System.Drawing.Size(72, 67);
		this.KeySimpleGl25.TabIndex = 209;
		this.KeySimpleGl25.Visible = false;
		this.KeySimpleGl25.Click += new System.EventHandler(this.OnSelectCurveType1Click);
		this.KeySimpleGl23 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl23.BkgndImgName = StringTable.ee(1550431353);
		this.KeySimpleGl23.ItemCount = 1;
		this.KeySimpleGl23.Location = new System.Drawing.Point(656, 603);
		this.KeySimpleGl23.Name = StringTable.ee(1550431649);
		this.KeySimpleGl23.Size = new System.Drawing.Size(74, 67);
		this.KeySimpleGl23.TabIndex = 209;
		this.KeySimpleGl23.Visible = false;
		this.KeySimpleGl23.Click += new System.EventHandler(this.OnSelectCurveType6Click);
		this.KeySimpleGl26 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		// This background id is the same as KeySimpleGl12's, the other key wired to a cancel
		// handler here; each of the two shares its spot with another hidden key.
		this.KeySimpleGl26.BkgndImgName = StringTable.ee(1550428665);
		this.KeySimpleGl26.ItemCount = 1;
		// At (799, 603) this key overlaps KeySimpleGl25 at (801, 603) almost exactly. Both start
		// hidden.
		this.KeySimpleGl26.Location = new System.Drawing.Point(799, 603);
		this.KeySimpleGl26.Name = StringTable.ee(1550431676);
		this.KeySimpleGl26.Size = new System.Drawing.Size(74, 67);
		this.KeySimpleGl26.TabIndex = 209;
		this.KeySimpleGl26.Visible = false;
		this.KeySimpleGl26.Click += new System.EventHandler(this.OnCancelLoadClick);
		// KeySimpleGl27 is 66 high like KeySimpleGl22 beside it, so the right column ends at y 670
		// (604 + 66), 8 px above the bottom row.
		this.KeySimpleGl27 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl27.BkgndImgName = StringTable.ee(1550431702);
		this.KeySimpleGl27.Location = new System.Drawing.Point(946, 604);
		this.KeySimpleGl27.Name = StringTable.ee(1550431732);
		this.KeySimpleGl27.NormalImgName0 = StringTable.ee(1550431496);
		this.KeySimpleGl27.Size = new System.Drawing.Size(72, 66);
		this.KeySimpleGl27.TabIndex = 259;
		this.KeySimpleGl27.Click += new System.EventHandler(this.OnOpenCameraClick);
		// The bottom row at y 678 reuses the top row's x grid: KeySimpleGl31 at 6, KeySimpleGl32
		// at 108, sectionCutPanel from 210, KeyMultiInfoPanel at 822 and KeySimpleGl37 at 924. Its
		// 84 px height ends at 762, leaving 6 px to the 768 screen edge.
		this.KeySimpleGl31 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl31.ContentUpLineTxt = StringTable.ee(1550431538);
		this.KeySimpleGl31.Location = new System.Drawing.Point(6, 678);
		this.KeySimpleGl31.Name = StringTable.ee(1550431544);
		this.KeySimpleGl31.Size = new System.Drawing.Size(94, 84);
		// MouseDown is used instead of Click, so the handler gets the button and the position and
		// runs on press.
		this.KeySimpleGl31.MouseDown += new MouseEventHandler(this.OnValvuleModeClick);
		// The panel's width spans six top-row slots, 6 × 94 + 5 × 8 = 604, so the key after it
		// lands at 822, as in the top row.
		this.sectionCutPanel = new _PanelSectCorteGl.PanelSectCorteGl();
		this.sectionCutPanel.BkgndImgName = StringTable.ee(1550431579);
		this.sectionCutPanel.Location = new System.Drawing.Point(210, 678);
		this.sectionCutPanel.Name = StringTable.ee(1550430852);
		this.sectionCutPanel.Size = new System.Drawing.Size(604, 84);
		this.sectionCutPanel.TabIndex = 382;
		this.sectionCutPanel.UEnableModulo = false;
		this.sectionCutPanel.UEnableSecctionOffWithPlay = true;
		this.sectionCutPanel.UEnableSecctionOffWithPlayModeManual = false;
		// The panel is 604 wide at x 210, the same as GlLabel5 at (210, 642). That label ends at y
		// 670, just above this panel at y 678.
		this.sectionCutPanel.UFont = new System.Drawing.Font(StringTable.ee(1550427779), 20F, System.Drawing.FontStyle.Bold);
		this.sectionCutPanel.UMarginInterSection = 3;
		this.sectionCutPanel.UMarginTopBotton = 2;
		this.sectionCutPanel.UModeWork = _SectClassAux.SectionsModeWork.ShapeFile;
		this.sectionCutPanel.USectionFontColor = Color.Black;
		this.sectionCutPanel.USectionPorcenjeTop = 50;
		this.sectionCutPanel.USectionStateOffColor = Color.LightGray;
		this.sectionCutPanel.USectionStateOnLeftColor = Color.Green;
		this.sectionCutPanel.USectionStateOnRightColor = Color.Red;
		// The panel reports four separate events, each to its own MainForm handler; these play and
		// stop handlers are distinct from OnPlayPauseClick on KeyMultiInfoPanel next to it.
		this.sectionCutPanel.ChangeModeRegulator += new System.EventHandler(this.OnActionOneClick);
		this.sectionCutPanel.StopTrigger += new System.EventHandler(this.OnPlayStopClick);
		this.sectionCutPanel.ChangeModeSections += new System.EventHandler(this.OnActionTwoClick);
		this.sectionCutPanel.PlayTrigger += new System.EventHandler(this.OnPlayStartClick);
		// KeyMultiInfoPanel has two image items, and only item 1 is given a colour (Green1).
		this.KeyMultiInfoPanel = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeyMultiInfoPanel.ItemCount = 2;
		this.KeyMultiInfoPanel.Location = new System.Drawing.Point(822, 678);
		this.KeyMultiInfoPanel.Name = StringTable.ee(1550430875);
		this.KeyMultiInfoPanel.NormalImgName0 = StringTable.ee(1550430889);
		this.KeyMultiInfoPanel.NormalImgName1 = StringTable.ee(1550430943);
		this.KeyMultiInfoPanel.NormalImgColor1 = VertGradientColor.Green1;
		this.KeyMultiInfoPanel.Size = new System.Drawing.Size(94, 84);
		this.KeyMultiInfoPanel.TabIndex = 243;
		this.KeyMultiInfoPanel.Click += new System.EventHandler(this.OnPlayPauseClick);
		// KeySimpleGl37 in the bottom-right slot is set up like KeySimpleGl31 in the bottom-left:
		// up-line text and a MouseDown handler, with no background image or TabIndex set.
		this.KeySimpleGl37 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl37.ContentUpLineTxt = StringTable.ee(1550430725);
		this.KeySimpleGl37.Location = new System.Drawing.Point(924, 678);
		this.KeySimpleGl37.Name = StringTable.ee(1550430731);
		this.KeySimpleGl37.Size = new System.Drawing.Size(94, 84);
		this.KeySimpleGl37.MouseDown += new MouseEventHandler(this.OnSectionsToggleClick);
		this.KeySimpleGl38 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl38.BkgndImgName = StringTable.ee(1550430767);
		// This 133x133 key at (663, 536) covers parts of several line-adjust keys in the 537 row.
		// It starts hidden.
		this.KeySimpleGl38.Location = new System.Drawing.Point(663, 536);
		this.KeySimpleGl38.Name = StringTable.ee(1550430791);
		this.KeySimpleGl38.Size = new System.Drawing.Size(133, 133);
		// Like the two bottom corner keys, this one acts through MouseDown.
		this.KeySimpleGl38.MouseDown += new MouseEventHandler(this.OnForwardClick);
		this.KeySimpleGl38.Visible = false;
		// KeySimpleGl32 fills the second bottom slot at 108; its one image item is coloured Gray2,
		// as KeySimpleGl13's images are.
		this.KeySimpleGl32 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl32.ItemCount = 1;
		this.KeySimpleGl32.ItemIndex = 0;
		this.KeySimpleGl32.Location = new System.Drawing.Point(108, 678);
		this.KeySimpleGl32.Name = StringTable.ee(1550430813);
		this.KeySimpleGl32.NormalImgName0 = StringTable.ee(1550430825);
		this.KeySimpleGl32.NormalImgColor0 = VertGradientColor.Gray2;
		this.KeySimpleGl32.Size = new System.Drawing.Size(94, 84);
		this.KeySimpleGl32.TabIndex = 243;
		this.KeySimpleGl32.Click += new System.EventHandler(this.OnSendAutoguideCommandClick);
		// A row at y 586 holds KeySimpleGl33 at 109, KeySimpleGl34 at 202 and KeySimpleGl35 at
		// 295, each 93 wide and touching (109 + 93 = 202). It ends at y 670, 8 px above the bottom
		// row. Only KeySimpleGl33 starts visible.
		this.KeySimpleGl33 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl33.BkgndImgName = StringTable.ee(1550431108);
		this.KeySimpleGl33.Location = new System.Drawing.Point(109, 586);
		this.KeySimpleGl33.Name = StringTable.ee(1550431142);
		this.KeySimpleGl33.Size = new System.Drawing.Size(93, 84);
		this.KeySimpleGl33.TabIndex = 243;
		this.KeySimpleGl33.Click += new System.EventHandler(this.OnToggleImagePanel);
		this.KeySimpleGl34 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl34.BkgndImgName = StringTable.ee(1550431155);
		this.KeySimpleGl34.Location = new System.Drawing.Point(202, 586);
		this.KeySimpleGl34.Name = StringTable.ee(1550431177);
		this.KeySimpleGl34.Size = new System.Drawing.Size(93, 84);
		this.KeySimpleGl34.TabIndex = 243;
		this.KeySimpleGl34.Visible = false;
		this.KeySimpleGl34.Click += new System.EventHandler(this.OnConfirmPanelClick);
		this.KeySimpleGl35 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl35.BkgndImgName = StringTable.ee(1550431204);
		this.KeySimpleGl35.Location = new System.Drawing.Point(295, 586);
		this.KeySimpleGl35.Name = StringTable.ee(1550431228);
		this.KeySimpleGl35.Size = new System.Drawing.Size(93, 84);
		this.KeySimpleGl35.TabIndex = 243;
		this.KeySimpleGl35.Visible = false;
		this.KeySimpleGl35.Click += new System.EventHandler(this.OnConfigurePilotClick);
		// The left column steps down with 8 px gaps: KeyInfoGl9 from 126 to 256, KeyInfoGl10 264
		// to 348, KeyInfoGl11 356 to 440, and the 222 px dose area 448 to 670. The last gap ends
		// at the bottom row's 678.
		this.KeyInfoGl9 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl9.ContentBkgndImgName = StringTable.ee(1550430985);
		this.KeyInfoGl9.ItemCount = 1;
		this.KeyInfoGl9.Location = new System.Drawing.Point(6, 126);
		this.KeyInfoGl9.Name = StringTable.ee(1550431047);
		this.KeyInfoGl9.NormalImgName0 = StringTable.ee(1550431069);
		this.KeyInfoGl9.Size = new System.Drawing.Size(94, 130);
		this.KeyInfoGl9.TabIndex = 374;
		this.KeyInfoGl9.TitleIconImgName0 = StringTable.ee(1550430349);
		this.KeyInfoGl9.TitleTxt0 = StringTable.ee(1550430395);
		this.KeyInfoGl9.Click += new System.EventHandler(this.OnMiniMapToggleClick);
		// KeyInfoGl10 has no Click or Event3Sec handler, so its only input is MouseDown; its one
		// item uses the shared font at size 24.
		this.KeyInfoGl10 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl10.FontFamily0 = StringTable.ee(1550426576);
		this.KeyInfoGl10.FontBold0 = 0;
		this.KeyInfoGl10.FontSize0 = 24F;
		this.KeyInfoGl10.Location = new System.Drawing.Point(6, 264);
		this.KeyInfoGl10.Name = StringTable.ee(1550430414);
		this.KeyInfoGl10.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl10.TabIndex = 351;
		this.KeyInfoGl10.TitleIconImgName0 = StringTable.ee(1550430436);
		this.KeyInfoGl10.TitleTxt0 = StringTable.ee(1550430235);
		// KeySimpleGl45 in the mini-map uses this same handler. It is a MouseDown handler, so it
		// acts on press.
		this.KeyInfoGl10.MouseDown += new MouseEventHandler(this.OnModeConsignaMouseDown);
		this.KeyInfoGl11 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeyInfoGl11.ContentRightImgName0 = StringTable.ee(1550430255);
		this.KeyInfoGl11.ContentRightImgName1 = StringTable.ee(1550430255);
		this.KeyInfoGl11.ForeColor = SolidColor.White;
		this.KeyInfoGl11.ItemCount = 2;
		// Of the keys that set ItemIndex here, only this one and KeySimpleGl41 set it to 1, so
		// each starts on its second item.
		this.KeyInfoGl11.ItemIndex = 1;
		this.KeyInfoGl11.Location = new System.Drawing.Point(5, 356);
		this.KeyInfoGl11.Name = StringTable.ee(1550430282);
		this.KeyInfoGl11.Size = new System.Drawing.Size(94, 84);
		this.KeyInfoGl11.TabIndex = 94;
		this.KeyInfoGl11.TimerCurrent = 0;
		this.KeyInfoGl11.TimerSetMs = 2400;
		this.KeyInfoGl11.TitleIconImgName0 = StringTable.ee(1550429386);
		this.KeyInfoGl11.TitleIconImgName1 = StringTable.ee(1550430309);
		this.KeyInfoGl11.TitleTxt0 = StringTable.ee(1550430603);
		this.KeyInfoGl11.TitleTxt1 = StringTable.ee(1550430621);
		this.KeyInfoGl11.Click += new System.EventHandler(this.OnRotateClick);
		this.KeyInfoGl11.Event3Sec += new System.EventHandler(this.OnDosisManualClick);
		// KeyInfoGl12, GlControl3 and GlControl4 all take the same 94x222 rectangle at (6, 448).
		// Which one the user sees depends on Visible and on the order they are added to
		// MapControl.
		this.KeyInfoGl12 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		// KeyInfoGl12 has no handler. Its background and icon ids match those of KeyInfoGl13 and
		// KeyInfoGl14, which fill GlControl3 and GlControl4, the two containers that share its
		// rectangle; only KeyInfoGl12 sets a title colour.
		this.KeyInfoGl12.ContentBkgndImgName = StringTable.ee(1550430638);
		this.KeyInfoGl12.Location = new System.Drawing.Point(6, 448);
		this.KeyInfoGl12.Name = StringTable.ee(1550430676);
		this.KeyInfoGl12.NormalImgName0 = StringTable.ee(1550430697);
		this.KeyInfoGl12.Size = new System.Drawing.Size(94, 222);
		this.KeyInfoGl12.TabIndex = 362;
		this.KeyInfoGl12.TitleIconImgName0 = StringTable.ee(1550430490);
		this.KeyInfoGl12.TitleTxt0 = StringTable.ee(1550430528);
		this.KeyInfoGl12.TitleTxtColor0 = new SolidColor(4286940549U);
		// The controls below are constructed together before any of them is configured, because
		// the containers take their children ahead of those children's property lines. The
		// mini-map gets its keys and GlControl6 its labels before either set is configured, so
		// each child must already exist when it is added.
		this.GlControl3 = new OpenGLControl();
		this.KeySimpleGl40 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl41 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeyInfoGl13 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeySimpleGl39 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.GlControl4 = new OpenGLControl();
		this.KeyInfoGl14 = new _KeyMultiInfoGl.KeyMultiInfoGl();
		this.KeySimpleGl42 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl43 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.miniMap = new _MiniMapGl.MiniMapGl();
		this.KeySimpleGl45 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl44 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl46 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl47 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.GlControl5 = new OpenGLControl();
		this.GlControl6 = new OpenGLControl();
		this.GlLabel7 = new _LabelGl.LabelGl();
		this.GlLabel8 = new _LabelGl.LabelGl();
		this.GlLabel9 = new _LabelGl.LabelGl();
		this.GlLabel10 = new _LabelGl.LabelGl();
		this.GlLabel11 = new _LabelGl.LabelGl();
		this.GlControl7 = new OpenGLControl();
		// NotificationButtonGl is the leftmost status bar item and the only one with a Click
		// handler.
		this.NotificationButtonGl = new _NotificationBtnGl.NotificationBtnGl();
		this.NotificationButtonGl.BackColor = SolidColor.Black;
		this.NotificationButtonGl.ForeColor = SolidColor.White;
		// The top status bar is laid out as x 0–100, 100–438, 438–777, 777–909 and 910–1024, all
		// 28 px high.
		this.NotificationButtonGl.Location = new System.Drawing.Point(0, 0);
		this.NotificationButtonGl.Name = StringTable.ee(1550430545);
		this.NotificationButtonGl.Size = new System.Drawing.Size(100, 28);
		this.NotificationButtonGl.TabIndex = 418;
		this.NotificationButtonGl.FontSize = 14F;
		this.NotificationButtonGl.Click += new System.EventHandler(this.OnShowReportClick);
		// GlLabel1 and statusLabel split the middle of the bar almost evenly, 338 and 339 px.
		// GlLabel1, statusLabel and GlLabel5 share one text colour value but use different
		// background shades.
		this.GlLabel1 = new _LabelGl.LabelGl();
		this.GlLabel1.BackColor = SolidColor.Black1;
		this.GlLabel1.ForeColor = new SolidColor(4294152704U);
		this.GlLabel1.Location = new System.Drawing.Point(100, 0);
		this.GlLabel1.Name = StringTable.ee(1550430570);
		this.GlLabel1.Size = new System.Drawing.Size(338, 28);
		this.GlLabel1.TextAlign = Align.Left | Align.VCenter;
		this.statusLabel = new _LabelGl.LabelGl();
		this.statusLabel.BackColor = SolidColor.Black;
		this.statusLabel.ForeColor = new SolidColor(4294152704U);
		this.statusLabel.Location = new System.Drawing.Point(438, 0);
		this.statusLabel.Name = StringTable.ee(1550430584);
		this.statusLabel.Size = new System.Drawing.Size(339, 28);
		this.statusLabel.TextAlign = Align.Left | Align.VCenter;
		// GlLabel5 starts hidden. Its area, x 210 to 814 and y 642 to 670, crosses KeySimpleGl34,
		// KeySimpleGl35, KeySimpleGl38 and the 603 key row, and all of these start hidden too.
		this.GlLabel5 = new _LabelGl.LabelGl();
		this.GlLabel5.BackColor = SolidColor.Black2;
		this.GlLabel5.ForeColor = new SolidColor(4294152704U);
		this.GlLabel5.Location = new System.Drawing.Point(210, 642);
		this.GlLabel5.Name = StringTable.ee(1550433942);
		this.GlLabel5.Size = new System.Drawing.Size(604, 28);
		this.GlLabel5.TextAlign = Align.Center | Align.VCenter;
		this.GlLabel5.Visible = false;
		this.GlLabel4 = new _LabelGl.LabelGl();
		this.GlLabel4.BackColor = new SolidColor(4280427042U);
		this.GlLabel4.ForeColor = SolidColor.White;
		this.GlLabel4.Location = new System.Drawing.Point(910, 0);
		this.GlLabel4.Name = StringTable.ee(1550433955);
		this.GlLabel4.Size = new System.Drawing.Size(114, 28);
		this.GlLabel4.TabIndex = 435;
		// GlLabel3 is the only status bar label given its own font family, at size 14 like
		// NotificationButtonGl.
		this.GlLabel3 = new _LabelGl.LabelGl();
		this.GlLabel3.BackColor = SolidColor.Black;
		this.GlLabel3.FontFamily = StringTable.ee(1550433982);
		this.GlLabel3.FontBold = 0;
		this.GlLabel3.FontSize = 14F;
		this.GlLabel3.ForeColor = SolidColor.White;
		this.GlLabel3.Location = new System.Drawing.Point(777, 0);
		this.GlLabel3.Name = StringTable.ee(1550433996);
		this.GlLabel3.Size = new System.Drawing.Size(132, 28);
		this.GlLabel3.TabIndex = 436;
		// GlControl8 and its two unit keys are constructed and configured here, before the
		// mini-map's children below.
		this.GlControl8 = new OpenGLControl();
		this.KeySimpleGl49 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		this.KeySimpleGl48 = new _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl();
		// Inside the 94x204 GlControl8, both unit keys are 80x79 with 7 px side margins (7 + 80 +
		// 7 = 94): KeySimpleGl49 spans y 37 to 116 and KeySimpleGl48 120 to 199. GlControl8 spans
		// x 771 to 865 and y 126 to 330, so its right edge meets the mini-map's (618 + 247 = 865);
		// both start hidden.
		this.KeySimpleGl49.BkgndImgName = StringTable.ee(1550434009);
		this.KeySimpleGl49.Size = new System.Drawing.Size(80, 79);
		this.KeySimpleGl49.Location = new System.Drawing.Point(7, 37);
		this.KeySimpleGl49.Name = StringTable.ee(1550434034);
		this.KeySimpleGl49.Click += new System.EventHandler(this.OnSelectUnitMetric);
		this.KeySimpleGl48.BkgndImgName = StringTable.ee(1550433807);
		this.KeySimpleGl48.Size = new System.Drawing.Size(80, 79);
		this.KeySimpleGl48.Location = new System.Drawing.Point(7, 120);
		this.KeySimpleGl48.Name = StringTable.ee(1550433829);
		this.KeySimpleGl48.Click += new System.EventHandler(this.OnSelectUnitImperial);
		this.GlControl8.BkgndImgName = StringTable.ee(1550433855);
		this.GlControl8.Size = new System.Drawing.Size(94, 204);
		this.GlControl8.Location = new System.Drawing.Point(771, 126);
		this.GlControl8.Name = StringTable.ee(1550433873);
		this.GlControl8.Visible = false;
		// The unit keys are placed relative to GlControl8. KeySimpleGl49 at (7, 37) ends up at
		// (778, 163) on screen.
		this.GlControl8.Controls.Add(this.KeySimpleGl49);
		this.GlControl8.Controls.Add(this.KeySimpleGl48);
		// The mini-map children use coordinates relative to the mini-map. The four top keys are 61
		// wide at x 0, 62, 124 and 186, with 1 px gaps, so the last one ends at 247, the mini-map
		// width.
		this.miniMap.Controls.Add(this.KeySimpleGl44);
		this.miniMap.Controls.Add(this.KeySimpleGl45);
		this.miniMap.Controls.Add(this.KeySimpleGl47);
		this.miniMap.Controls.Add(this.KeySimpleGl46);
		this.miniMap.Controls.Add(this.GlControl5);
		this.miniMap.Controls.Add(this.GlControl6);
		this.miniMap.Controls.Add(this.GlControl7);
		this.miniMap.Location = new System.Drawing.Point(618, 126);
		this.miniMap.Name = StringTable.ee(1550433911);
		this.miniMap.Size = new System.Drawing.Size(247, 222);
		// The machine is placed at the centre of the mini-map, using integer division: 247/2 = 123
		// and 222/2 = 111. This is computed from the Size set just above, so it must stay after
		// that line. A later change of Size does not move it.
		this.miniMap.PositionMachine = new System.Drawing.Point(this.miniMap.Size.Width / 2, this.miniMap.Size.Height / 2);
		this.miniMap.FactorUtm = 0.259512F;
		this.miniMap.ZoomAllScreenStd = ShpAppJr.ZoomAllScreenStd;
		// The mini-map starts hidden like GlControl8 and the speed keys, which all lie partly
		// within its area.
		this.miniMap.Visible = false;
		// The four top keys drop the background image and take a fixed BackColor, the same value
		// as GlControl6's strip below. At 50 px high, they leave the map clear from y 50 down to
		// the strip at 192.
		this.KeySimpleGl44.BackColor = new SolidColor(3424789026U);
		this.KeySimpleGl44.BkgndImgName = null;
		this.KeySimpleGl44.NormalImgName0 = StringTable.ee(1550434189);
		this.KeySimpleGl44.Location = new System.Drawing.Point(0, 0);
		this.KeySimpleGl44.Name = StringTable.ee(1550434233);
		this.KeySimpleGl44.Size = new System.Drawing.Size(61, 50);
		this.KeySimpleGl44.Click += new System.EventHandler(this.OnReferenceToGpsClick);
		this.KeySimpleGl45.BackColor = new SolidColor(3424789026U);
		this.KeySimpleGl45.BkgndImgName = null;
		this.KeySimpleGl45.NormalImgName0 = StringTable.ee(1550434278);
		this.KeySimpleGl45.Location = new System.Drawing.Point(62, 0);
		this.KeySimpleGl45.Name = StringTable.ee(1550434068);
		this.KeySimpleGl45.Size = new System.Drawing.Size(61, 50);
		this.KeySimpleGl45.MouseDown += new MouseEventHandler(this.OnModeConsignaMouseDown);
		this.KeySimpleGl47.BackColor = new SolidColor(3424789026U);
		this.KeySimpleGl47.BkgndImgName = null;
		this.KeySimpleGl47.NormalImgName0 = StringTable.ee(1550429797);
		this.KeySimpleGl47.Location = new System.Drawing.Point(124, 0);
		this.KeySimpleGl47.Name = StringTable.ee(1550434098);
		this.KeySimpleGl47.Size = new System.Drawing.Size(61, 50);
		// The mini-map's zoom keys reuse the image ids of KeySimpleGl1 and KeySimpleGl2 but call
		// OnMapZoomInClick and OnMapZoomOutClick, not OnZoomInClick and OnZoomOutClick.
		this.KeySimpleGl47.Click += new System.EventHandler(this.OnMapZoomInClick);
		this.KeySimpleGl46.BackColor = new SolidColor(3424789026U);
		this.KeySimpleGl46.BkgndImgName = null;
		this.KeySimpleGl46.NormalImgName0 = StringTable.ee(1550429732);
		this.KeySimpleGl46.Location = new System.Drawing.Point(186, 0);
		this.KeySimpleGl46.Name = StringTable.ee(1550434122);
		this.KeySimpleGl46.Size = new System.Drawing.Size(61, 50);
		this.KeySimpleGl46.Click += new System.EventHandler(this.OnMapZoomOutClick);
		// GlControl5 has no handler; only its background image and position are set.
		this.GlControl5.BkgndImgName = StringTable.ee(1550434144);
		// A 10x10 marker at (119, 106). It is offset by half its size from the centre point (123,
		// 111) used for PositionMachine.
		this.GlControl5.Location = new System.Drawing.Point(119, 106);
		this.GlControl5.Name = StringTable.ee(1550433423);
		this.GlControl5.Size = new System.Drawing.Size(10, 10);
		this.GlControl6.BackColor = new SolidColor(3424789026U);
		this.GlControl6.Controls.Add(this.GlLabel7);
		this.GlControl6.Controls.Add(this.GlLabel8);
		this.GlControl6.Controls.Add(this.GlLabel9);
		this.GlControl6.Controls.Add(this.GlLabel10);
		this.GlControl6.Controls.Add(this.GlLabel11);
		// This strip fills the bottom 30 px of the 222 px mini-map (192 + 30 = 222). The labels
		// inside it use coordinates relative to the strip.
		this.GlControl6.Location = new System.Drawing.Point(0, 192);
		this.GlControl6.Name = StringTable.ee(1550433434);
		this.GlControl6.Size = new System.Drawing.Size(247, 30);
		// Labels 7 to 10 are transparent over the strip and pair up. Right-aligned GlLabel7 ends
		// at x 40, where left-aligned GlLabel8 begins, and right-aligned GlLabel9 ends at 115,
		// where GlLabel10 begins, so each pair's texts meet at that line. GlLabel8 and GlLabel10
		// also share a font family id.
		this.GlLabel7.BackColor = SolidColor.Transparent;
		this.GlLabel7.FontSize = 15F;
		this.GlLabel7.Location = new System.Drawing.Point(10, 0);
		this.GlLabel7.Name = StringTable.ee(1550433459);
		this.GlLabel7.Size = new System.Drawing.Size(30, 30);
		this.GlLabel7.Text = StringTable.ee(1550433483);
		this.GlLabel7.TextAlign = Align.Right | Align.VCenter;
		this.GlLabel8.BackColor = SolidColor.Transparent;
		this.GlLabel8.FontFamily = StringTable.ee(1550433488);
		this.GlLabel8.FontSize = 15F;
		this.GlLabel8.Location = new System.Drawing.Point(40, 0);
		this.GlLabel8.Name = StringTable.ee(1550433527);
		this.GlLabel8.Size = new System.Drawing.Size(40, 30);
		this.GlLabel8.Text = StringTable.ee(1550433295);
		this.GlLabel8.TextAlign = Align.Left | Align.VCenter;
		// GlLabel8 is the only label with a Paint handler; OnPaintUpdateLabels runs from its Paint
		// event.
		this.GlLabel8.Paint += new PaintEventHandler(this.OnPaintUpdateLabels);
		this.GlLabel9.BackColor = SolidColor.Transparent;
		this.GlLabel9.FontSize = 15F;
		this.GlLabel9.Location = new System.Drawing.Point(100, 0);
		this.GlLabel9.Name = StringTable.ee(1550433299);
		this.GlLabel9.Size = new System.Drawing.Size(15, 30);
		this.GlLabel9.Text = StringTable.ee(1550433327);
		this.GlLabel9.TextAlign = Align.Right | Align.VCenter;
		this.GlLabel10.BackColor = SolidColor.Transparent;
		this.GlLabel10.FontFamily = StringTable.ee(1550433488);
		this.GlLabel10.FontSize = 15F;
		this.GlLabel10.Location = new System.Drawing.Point(115, 0);
		this.GlLabel10.Name = StringTable.ee(1550433334);
		this.GlLabel10.Size = new System.Drawing.Size(30, 30);
		this.GlLabel10.Text = StringTable.ee(1550433346);
		this.GlLabel10.TextAlign = Align.Left | Align.VCenter;
		// GlLabel11 fills the strip's last 30 px, 217 to 247, on a black background with the
		// larger size 17.
		this.GlLabel11.BackColor = SolidColor.Black;
		this.GlLabel11.FontSize = 17F;
		this.GlLabel11.Location = new System.Drawing.Point(217, 0);
		this.GlLabel11.Name = StringTable.ee(1550433352);
		this.GlLabel11.Size = new System.Drawing.Size(30, 30);
		this.GlLabel11.Text = StringTable.ee(1550433378);
		// This 60x60 hit area sits in the bottom-right corner of the mini-map (187 + 60 = 247, 162
		// + 60 = 222). It overlaps the end of the label strip, where GlLabel11 spans x 217 to 247.
		this.GlControl7.Location = new System.Drawing.Point(187, 162);
		this.GlControl7.Name = StringTable.ee(1550433386);
		this.GlControl7.Size = new System.Drawing.Size(60, 60);
		this.GlControl7.Click += new System.EventHandler(this.OnMiniMapHideClick);
		// GlControl3 is the dose container: it has the same (6, 448) 94x222 rectangle as
		// KeyInfoGl12, with KeyInfoGl13 filling it from (0, 0) and the three dose keys at x 7 over
		// it.
		this.GlControl3.Controls.Add(this.KeyInfoGl13);
		this.GlControl3.Controls.Add(this.KeySimpleGl40);
		this.GlControl3.Controls.Add(this.KeySimpleGl41);
		this.GlControl3.Controls.Add(this.KeySimpleGl39);
		this.GlControl3.Location = new System.Drawing.Point(6, 448);
		this.GlControl3.Name = StringTable.ee(1550433667);
		this.GlControl3.Size = new System.Drawing.Size(94, 222);
		this.KeyInfoGl13.ContentBkgndImgName = StringTable.ee(1550430638);
		this.KeyInfoGl13.Location = new System.Drawing.Point(0, 0);
		this.KeyInfoGl13.Name = StringTable.ee(1550433690);
		this.KeyInfoGl13.Size = new System.Drawing.Size(94, 222);
		this.KeyInfoGl13.TabIndex = 462;
		this.KeyInfoGl13.TitleIconImgName0 = StringTable.ee(1550430490);
		this.KeyInfoGl13.TitleTxt0 = StringTable.ee(1550433725);
		// The dose keys are 55 high with 7 px gaps: KeySimpleGl41 spans y 37 to 92, KeySimpleGl40
		// 99 to 154 and KeySimpleGl39 161 to 216, leaving 6 px to the container's 222. All three
		// share this BackColor value, two image items, a font at size 30 and one text id.
		this.KeySimpleGl40.BackColor = new SolidColor(4278717450U);
		this.KeySimpleGl40.BkgndImgName = null;
		this.KeySimpleGl40.ItemCount = 2;
		this.KeySimpleGl40.Location = new System.Drawing.Point(7, 99);
		this.KeySimpleGl40.Name = StringTable.ee(1550433729);
		this.KeySimpleGl40.NormalImgName0 = StringTable.ee(1550433753);
		this.KeySimpleGl40.NormalImgName1 = StringTable.ee(1550433537);
		this.KeySimpleGl40.Size = new System.Drawing.Size(80, 55);
		this.KeySimpleGl40.TabIndex = 5;
		// The three dose keys share OnDosisKeyClick and OnDosisKeyMouseDown, so Tag is the only
		// thing that tells them apart. Tags run from top to bottom: KeySimpleGl41 (y 37) is 1,
		// KeySimpleGl40 (y 99) is 2, and KeySimpleGl39 (y 161) is 3. Keep the Tag and the position
		// together if the keys are moved.
		this.KeySimpleGl40.Tag = 2;
		this.KeySimpleGl40.FontFamily0 = StringTable.ee(1550426576);
		this.KeySimpleGl40.FontFamily1 = StringTable.ee(1550426576);
		this.KeySimpleGl40.FontBold0 = 0;
		this.KeySimpleGl40.FontBold1 = 0;
		this.KeySimpleGl40.FontSize0 = 30F;
		this.KeySimpleGl40.FontSize1 = 30F;
		this.KeySimpleGl40.Text = StringTable.ee(1550433577);
		this.KeySimpleGl40.TimerSetMs = 2400;
		// The long-hold event and the release handler both fire for the same key. TimerSetMs 2400
		// sets how long a hold must last.
		this.KeySimpleGl40.Event3Sec += new System.EventHandler(this.OnDosisKeyClick);
		// The handler is attached to MouseUp, so it runs when the key is released, not when it is
		// pressed.
		this.KeySimpleGl40.MouseUp += new MouseEventHandler(this.OnDosisKeyMouseDown);
		this.KeySimpleGl41.BackColor = new SolidColor(4278717450U);
		this.KeySimpleGl41.BkgndImgName = null;
		this.KeySimpleGl41.ItemCount = 2;
		// KeySimpleGl41 starts on its second item; KeySimpleGl40 and KeySimpleGl39 leave ItemIndex
		// unset.
		this.KeySimpleGl41.ItemIndex = 1;
		this.KeySimpleGl41.Location = new System.Drawing.Point(7, 37);
		this.KeySimpleGl41.Name = StringTable.ee(1550433598);
		this.KeySimpleGl41.NormalImgName0 = StringTable.ee(1550433753);
		this.KeySimpleGl41.NormalImgName1 = StringTable.ee(1550433537);
		this.KeySimpleGl41.Size = new System.Drawing.Size(80, 55);
		this.KeySimpleGl41.TabIndex = 4;
		this.KeySimpleGl41.Tag = 1;
		this.KeySimpleGl41.FontFamily0 = StringTable.ee(1550426576);
		this.KeySimpleGl41.FontFamily1 = StringTable.ee(1550426576);
		this.KeySimpleGl41.FontBold0 = 0;
		this.KeySimpleGl41.FontBold1 = 0;
		this.KeySimpleGl41.FontSize0 = 30F;
		this.KeySimpleGl41.FontSize1 = 30F;
		this.KeySimpleGl41.Text = StringTable.ee(1550433577);
		this.KeySimpleGl41.TimerSetMs = 2400;
		this.KeySimpleGl41.Event3Sec += new System.EventHandler(this.OnDosisKeyClick);
		this.KeySimpleGl41.MouseUp += new MouseEventHandler(this.OnDosisKeyMouseDown);
		this.KeySimpleGl39.BackColor = new SolidColor(4278717450U);
		this.KeySimpleGl39.BkgndImgName = null;
		this.KeySimpleGl39.ItemCount = 2;
		this.KeySimpleGl39.Location = new System.Drawing.Point(7, 161);
		this.KeySimpleGl39.Name = StringTable.ee(1550433622);
		this.KeySimpleGl39.NormalImgName0 = StringTable.ee(1550433753);
		this.KeySimpleGl39.NormalImgName1 = StringTable.ee(1550433537);
		this.KeySimpleGl39.Size = new System.Drawing.Size(80, 55);
		this.KeySimpleGl39.TabIndex = 2;
		this.KeySimpleGl39.Tag = 3;
		this.KeySimpleGl39.FontFamily0 = StringTable.ee(1550426576);
		this.KeySimpleGl39.FontFamily1 = StringTable.ee(1550426576);
		this.KeySimpleGl39.FontBold0 = 0;
		this.KeySimpleGl39.FontBold1 = 0;
		this.KeySimpleGl39.FontSize0 = 30F;
		this.KeySimpleGl39.FontSize1 = 30F;
		this.KeySimpleGl39.Text = StringTable.ee(1550433577);
		this.KeySimpleGl39.TimerSetMs = 2400;
		this.KeySimpleGl39.Event3Sec += new System.EventHandler(this.OnDosisKeyClick);
		this.KeySimpleGl39.MouseUp += new MouseEventHandler(this.OnDosisKeyMouseDown);
		// GlControl4 is the third control on the (6, 448) rectangle: KeyInfoGl14 fills it, and two
		// 80x87 keys sit on it, KeySimpleGl43 at y 37 to 124 and KeySimpleGl42 at 129 to 216.
		this.GlControl4.Controls.Add(this.KeyInfoGl14);
		this.GlControl4.Controls.Add(this.KeySimpleGl42);
		this.GlControl4.Controls.Add(this.KeySimpleGl43);
		this.GlControl4.Location = new System.Drawing.Point(6, 448);
		this.GlControl4.Name = StringTable.ee(1550433646);
		this.GlControl4.Size = new System.Drawing.Size(94, 222);
		this.KeyInfoGl14.ContentBkgndImgName = StringTable.ee(1550430638);
		this.KeyInfoGl14.Location = new System.Drawing.Point(0, 0);
		this.KeyInfoGl14.Name = StringTable.ee(1550432899);
		this.KeyInfoGl14.Size = new System.Drawing.Size(94, 222);
		this.KeyInfoGl14.TabIndex = 362;
		this.KeyInfoGl14.TitleIconImgName0 = StringTable.ee(1550430490);
		this.KeyInfoGl14.TitleTxt0 = StringTable.ee(1550432926);
		this.KeySimpleGl42.BkgndImgName = StringTable.ee(1550432930);
		this.KeySimpleGl42.Location = new System.Drawing.Point(7, 129);
		this.KeySimpleGl42.Name = StringTable.ee(1550432970);
		this.KeySimpleGl42.NormalImgName0 = StringTable.ee(1550433005);
		this.KeySimpleGl42.Size = new System.Drawing.Size(80, 87);
		this.KeySimpleGl42.TabIndex = 361;
		// Press and release go to separate handlers on both of these keys, so one touch makes two
		// calls: OnAuxPressed then OnAuxReleased here, OnPanelPressed then OnPanelReleased on
		// KeySimpleGl43.
		this.KeySimpleGl42.MouseDown += new MouseEventHandler(this.OnAuxPressed);
		this.KeySimpleGl42.MouseUp += new MouseEventHandler(this.OnAuxReleased);
		this.KeySimpleGl43.BkgndImgName = StringTable.ee(1550432930);
		this.KeySimpleGl43.Location = new System.Drawing.Point(7, 37);
		this.KeySimpleGl43.Name = StringTable.ee(1550432799);
		this.KeySimpleGl43.NormalImgName0 = StringTable.ee(1550432820);
		this.KeySimpleGl43.Size = new System.Drawing.Size(80, 87);
		this.KeySimpleGl43.TabIndex = 360;
		this.KeySimpleGl43.MouseDown += new MouseEventHandler(this.OnPanelPressed);
		this.KeySimpleGl43.MouseUp += new MouseEventHandler(this.OnPanelReleased);
		this.MapControl.Location = new System.Drawing.Point(0, 0);
		// MapControl covers a 1024x768 screen. Every absolute location in this method assumes that
		// size.
		this.MapControl.Size = new System.Drawing.Size(1024, 768);
		// Children are added after every one of them is fully configured and after MapControl is
		// given the full 1024x768 screen.
		this.MapControl.Controls.Add(this.miniMap);
		// The mini-map and GlControl8, whose areas overlap at x 771 to 865 and y 126 to 330, are
		// the first two added; KeySimpleGl28 and KeySimpleGl29, which overlap the mini-map's
		// top-left, come much later in this list.
		this.MapControl.Controls.Add(this.GlControl8);
		this.MapControl.Controls.Add(this.GlLabel1);
		this.MapControl.Controls.Add(this.statusLabel);
		this.MapControl.Controls.Add(this.GlLabel5);
		this.MapControl.Controls.Add(this.GlLabel3);
		this.MapControl.Controls.Add(this.GlLabel4);
		this.MapControl.Controls.Add(this.NotificationButtonGl);
		this.MapControl.Controls.Add(this.KeyInfoGl1);
		this.MapControl.Controls.Add(this.KeyInfoGl2);
		this.MapControl.Controls.Add(this.GlControl);
		this.MapControl.Controls.Add(this.KeyInfoGl5);
		this.MapControl.Controls.Add(this.KeyInfoGl6);
		this.MapControl.Controls.Add(this.KeyInfoGl7);
		this.MapControl.Controls.Add(this.KeyInfoGl11);
		this.MapControl.Controls.Add(this.KeyInfoGl8);
		this.MapControl.Controls.Add(this.CentreGuideGl);
		this.MapControl.Controls.Add(this.KeyInfoGl3);
		this.MapControl.Controls.Add(this.KeySimpleGl28);
		this.MapControl.Controls.Add(this.KeySimpleGl29);
		this.MapControl.Controls.Add(this.KeyInfoGl9);
		this.MapControl.Controls.Add(this.KeyInfoGl10);
		this.MapControl.Controls.Add(this.KeyInfoGl12);
		this.MapControl.Controls.Add(this.GlControl3);
		this.MapControl.Controls.Add(this.GlControl4);
		this.MapControl.Controls.Add(this.KeySimpleGl32);
		this.MapControl.Controls.Add(this.KeySimpleGl33);
		this.MapControl.Controls.Add(this.KeySimpleGl34);
		this.MapControl.Controls.Add(this.KeySimpleGl35);
		this.MapControl.Controls.Add(this.WaterTankGl);
		this.MapControl.Controls.Add(this.KeySimpleGl27);
		this.MapControl.Controls.Add(this.KeyMultiInfoPanel);
		this.MapControl.Controls.Add(this.KeySimpleGl21);
		this.MapControl.Controls.Add(this.KeySimpleGl8);
		this.MapControl.Controls.Add(this.KeySimpleGl14);
		this.MapControl.Controls.Add(this.KeySimpleGl15);
		this.MapControl.Controls.Add(this.KeySimpleGl16);
		this.MapControl.Controls.Add(this.KeySimpleGl17);
		this.MapControl.Controls.Add(this.GlLabel6);
		this.MapControl.Controls.Add(this.KeySimpleGl18);
		this.MapControl.Controls.Add(this.KeySimpleGl19);
		this.MapControl.Controls.Add(this.KeySimpleGl20);
		this.MapControl.Controls.Add(this.KeySimpleGl22);
		this.MapControl.Controls.Add(this.KeySimpleGl30);
		this.MapControl.Controls.Add(this.KeySimpleGl2);
		this.MapControl.Controls.Add(this.KeySimpleGl1);
		this.MapControl.Controls.Add(this.KeySimpleGl4);
		this.MapControl.Controls.Add(this.KeySimpleGl3);
		this.MapControl.Controls.Add(this.KeySimpleGl5);
		this.MapControl.Controls.Add(this.KeySimpleGl6);
		this.MapControl.Controls.Add(this.KeySimpleGl7);
		this.MapControl.Controls.Add(this.KeySimpleGl13);
		this.MapControl.Controls.Add(this.KeySimpleGl31);
		this.MapControl.Controls.Add(this.KeySimpleGl37);
		this.MapControl.Controls.Add(this.KeySimpleGl38);
		// sectionCutPanel is added after the bottom corner keys and before the hidden 603 row,
		// which is the last group of keys added.
		this.MapControl.Controls.Add(this.sectionCutPanel);
		this.MapControl.Controls.Add(this.KeySimpleGl24);
		this.MapControl.Controls.Add(this.KeySimpleGl25);
		this.MapControl.Controls.Add(this.KeySimpleGl23);
		this.MapControl.Controls.Add(this.KeySimpleGl26);
		this.MessageBox = new _MessageBoxGl.MessageBoxGl();
		// This centres the box on the primary screen, not on the form or on MapControl. It uses
		// the size the box has straight after construction, because no Size is set first. Integer
		// division is used: a 1024x768 screen and a 400x200 box give (312, 284). The box is added
		// to MapControl last.
		this.MessageBox.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.MessageBox.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.MessageBox.Height) / 2);
		this.MapControl.Controls.Add(this.MessageBox);
	}
}
