/*
 * Pairs two strings, given to the constructor and publicly reassignable afterward.
 */
namespace AlraTor
{
	public class HResult
	{
		public string Kod { get; set; }
		public string Opis { get; set; }

		public HResult(string kod, string opis)
		{
			Kod = kod;
			Opis = opis;
		}
	}
}
