/*
 * Refreshes the captions of the options form's action buttons from the current static settings
 * held on BackInfoPilot. The three methods read settings and assign Text properties without
 * writing back to any setting, so they share no state beyond the buttons and the settings and can
 * run in any order. Caption strings come from Labels.au lookups keyed by integers. Numeric
 * settings are appended to a looked-up prefix, while boolean and enum settings select a whole
 * looked-up caption.
 */
using System.Windows.Forms;
using _GeometryGuaja;
using _BackInfoPilot;
using Actions = _BackInfoPilot.BackInfoPilot.CurvesCreate.Actions;

namespace _OtherConfPilot
{
	public partial class OtherConfPilot : Form
	{
		/// <summary>
		/// Rebuilds the captions for the curve-creation parameters: four numeric limits, the
		/// reference flag, the three action slots and the pass count.
		/// </summary>
		private void RefreshCurvesCreateLabels()
		{
			// EdgeRoundingMinAngle is held in radians and is converted by ConvertRadToGrades
			// before display, while the other three values are shown as stored. All four use one
			// format string looked up from the same key.
			float num = _GeometryGuaja.GeometryGua.ConvertRadToGrades(BackInfoPilot.CurvesCreate.EdgeRoundingMinAngle);
			this.ActionButton124.Text = Labels.au(-2057179234) + num.ToString(Labels.au(-2057176337));
			this.ActionButton125.Text = Labels.au(-2057179267) + BackInfoPilot.CurvesCreate.EdgeRoundingRadius.ToString(Labels.au(-2057176337));
			this.ActionButton147.Text = Labels.au(-2057179153) + BackInfoPilot.CurvesCreate.LinePointMaxDistance.ToString(Labels.au(-2057176337));
			this.ActionButton146.Text = Labels.au(-2057179149) + BackInfoPilot.CurvesCreate.TwoPointMaxDistance.ToString(Labels.au(-2057176337));
			// The flag selects one of two complete captions rather than appending a value to a
			// prefix.
			bool usePrevAsRef = BackInfoPilot.CurvesCreate.UsePrevAsRef;
			if (usePrevAsRef)
			{
				this.ActionButton129.Text = Labels.au(-2057179306);
			}
			else
			{
				this.ActionButton129.Text = Labels.au(-2057179313);
			}
			// Each action slot maps its enum value to its own set of captions. The switch has no
			// default, so a value outside these four cases leaves the button's previous text in
			// place.
			Actions actionFirst = BackInfoPilot.CurvesCreate.ActionFirst;
			Actions actions = actionFirst;
			Actions actions2 = actions;
			switch (actions2)
			{
			case Actions.None:
				this.ActionButton123.Text = Labels.au(-2057179356);
				break;
			case Actions.RoundVertex:
				this.ActionButton123.Text = Labels.au(-2057179364);
				break;
			case Actions.Interpolate:
				this.ActionButton123.Text = Labels.au(-2057180931);
				break;
			case Actions.CleanUnnecessaryPoints:
				this.ActionButton123.Text = Labels.au(-2057180966);
				break;
			}
			// Same mapping for the second slot, with captions distinct from the first slot's for
			// every case.
			Actions actionSecond = BackInfoPilot.CurvesCreate.ActionSecond;
			Actions actions3 = actionSecond;
			Actions actions4 = actions3;
			switch (actions4)
			{
			case Actions.None:
				this.ActionButton122.Text = Labels.au(-2057180994);
				break;
			case Actions.RoundVertex:
				this.ActionButton122.Text = Labels.au(-2057181031);
				break;
			case Actions.Interpolate:
				this.ActionButton122.Text = Labels.au(-2057181063);
				break;
			case Actions.CleanUnnecessaryPoints:
				this.ActionButton122.Text = Labels.au(-2057181095);
				break;
			}
			// Third slot, again with no default branch.
			Actions actionThird = BackInfoPilot.CurvesCreate.ActionThird;
			switch (actionThird)
			{
			case Actions.None:
				this.ActionButton128.Text = Labels.au(-2057181124);
				break;
			case Actions.RoundVertex:
				this.ActionButton128.Text = Labels.au(-2057181164);
				break;
			case Actions.Interpolate:
				this.ActionButton128.Text = Labels.au(-2057180683);
				break;
			case Actions.CleanUnnecessaryPoints:
				this.ActionButton128.Text = Labels.au(-2057180718);
				break;
			}
			// PassCountMax uses the parameterless ToString, so unlike the distances above it gets
			// no looked-up format string.
			this.ActionButton130.Text = Labels.au(-2057188811) + BackInfoPilot.CurvesCreate.PassCountMax.ToString();
		}

		/// <summary>
		/// Sets the interface-mode, zoom-limit and large-message captions.
		/// </summary>
		private void RefreshZoomAndJobLabels()
		{
			// Both branches share the same prefix and differ only in the enum member name
			// appended. Any value other than Standard, not just Custom, shows the Custom name.
			bool flag = BackInfoPilot.Menu.CustomInterfazJob == BackInfoPilot.CustomInterfaz.Standard;
			if (flag)
			{
				this.ActionButton88.Text = Labels.au(-2057176768) + BackInfoPilot.CustomInterfaz.Standard.ToString();
			}
			else
			{
				this.ActionButton88.Text = Labels.au(-2057176768) + BackInfoPilot.CustomInterfaz.Custom.ToString();
			}
			// Zoom values use the default ToString, which follows the current culture.
			this.ActionButton134.Text = Labels.au(-2057180746) + BackInfoPilot.ZoomMulti.ToString();
			this.ActionButton133.Text = Labels.au(-2057180755) + BackInfoPilot.ZoomMax.ToString();
			this.ActionButton132.Text = Labels.au(-2057180799) + BackInfoPilot.ZoomMin.ToString();
			bool showBigMsnEnable = BackInfoPilot.ShowBigMsnEnable;
			// Mapping the flag to 0 or 1 covers both cases, so this caption is always reassigned.
			switch (showBigMsnEnable ? 1 : 0)
			{
			case 0:
				this.ActionButton141.Text = Labels.au(-2057180811);
				break;
			case 1:
				this.ActionButton141.Text = Labels.au(-2057175297);
				break;
			}
		}

		/// <summary>
		/// Sets the captions of ten toggle buttons, each choosing one of two looked-up strings from
		/// a boolean flag on BackInfoPilot or on its PanelsEnable group.
		/// </summary>
		private void RefreshPanelToggleLabels()
		{
			switch (BackInfoPilot.EnableInfoFabricante ? 1 : 0)
			{
			case 0:
				this.ActionButton62.Text = Labels.au(-2057191287);
				break;
			case 1:
				this.ActionButton62.Text = Labels.au(-2057180845);
				break;
			}
			switch (BackInfoPilot.EnableKeyOtherConf ? 1 : 0)
			{
			case 0:
				this.ActionButton61.Text = Labels.au(-2057191413);
				break;
			case 1:
				this.ActionButton61.Text = Labels.au(-2057180877);
				break;
			}

			switch (BackInfoPilot.EnableKeyTestSensor ? 1 : 0)
			{
			case 0:
				this.ActionButton68.Text = Labels.au(-2057191230);
				break;
			case 1:
				this.ActionButton68.Text = Labels.au(-2057180882);
				break;
			}
			switch (BackInfoPilot.EnablePanelCorteVirtualInfoTest ? 1 : 0)
			{
			case 0:
				this.ActionButton78.Text = Labels.au(-2057189554);
				break;
			case 1:
				this.ActionButton78.Text = Labels.au(-2057180430);
				break;
			}
			switch (BackInfoPilot.EnableInfoThread ? 1 : 0)
			{
			case 0:
				this.ActionButton107.Text = Labels.au(-2057180488);
				break;
			case 1:
				this.ActionButton107.Text = Labels.au(-2057180454);
				break;
			}
			switch (BackInfoPilot.EnableInfoSaveFile ? 1 : 0)
			{
			case 0:
				this.ActionButton60.Text = Labels.au(-2057191354);
				break;
			case 1:
				this.ActionButton60.Text = Labels.au(-2057180522);
				break;
			}
			// The remaining four flags come from the PanelsEnable group rather than directly from
			// BackInfoPilot.
			switch (BackInfoPilot.PanelsEnable.ControlGuie ? 1 : 0)
			{
			case 0:
				this.ActionButton139.Text = Labels.au(-2057180583);
				break;
			case 1:
				this.ActionButton139.Text = Labels.au(-2057180550);
				break;
			}
			switch (BackInfoPilot.PanelsEnable.LogTest ? 1 : 0)
			{
			case 0:
				this.ActionButton138.Text = Labels.au(-2057189470);
				break;
			case 1:
				this.ActionButton138.Text = Labels.au(-2057180620);
				break;
			}
			switch (BackInfoPilot.PanelsEnable.SimulatorSteer ? 1 : 0)
			{
			case 0:
				this.ActionButton140.Text = Labels.au(-2057180659);
				break;
			case 1:
				this.ActionButton140.Text = Labels.au(-2057180625);
				break;
			}
			switch (BackInfoPilot.PanelsEnable.PatronGuiadoCurves ? 1 : 0)
			{
			case 0:
				this.ActionButton149.Text = Labels.au(-2057180213);
				break;
			case 1:
				this.ActionButton149.Text = Labels.au(-2057180181);
				break;
			}
		}
	}
}
