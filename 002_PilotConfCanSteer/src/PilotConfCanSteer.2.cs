using System.Windows.Forms;
using _GuruCom;
using _MensajesPro;
using _Func_C;
using _Eval;
using _LowPassFilter;
using _RampLimit;
using _ManualSync;
using _ConfigMagica;
using _ConfigACE;
using _FPForm;




namespace _PilotConfCanSteer
{
	public partial class PilotConfCanSteer : Form
	{
		/// <summary>
		/// Static fields, so every form instance shares one set of texts.
		/// </summary>
		public class IdiomaStrings
		{
			static public string Affirmative=string.Empty;
			static public string Negative=string.Empty;
		}
	}
}
