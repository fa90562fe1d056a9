/*
 * Pairs a form identifier string with an integer version number, as two public fields.
 */
namespace SyroVia.Comms
{
	public class FormVersionID
	{
		public string formID;

		public int versionID;
	}

}
