/*
 * Plain data holder for one background measurement row, with a status text and a measured flag.
 */
namespace PM1406.Components
{
	public class MeasureBackgroundDataRow
	{
		public string Name   { get; set; }
		public double Cps    { get; set; }
		public double Lapse  { get; set; }
		public double Activity {get; set; }
		public string Status { get; set; }
		public bool IsMeasured { get; set; }
	}
}
