/*
 * Declares a nested class holding two public static strings, Affirmative and Negative, which both
 * start empty.
 */
using System.Windows.Forms;
using _GuruCom;
using _MensajesPro;




namespace _PilotConfCanSteer
{
	public partial class PilotConfCanSteer : Form
	{
		public class IdiomaStrings
		{
			static public string Affirmative=string.Empty;
			static public string Negative=string.Empty;
		}
	}
}
