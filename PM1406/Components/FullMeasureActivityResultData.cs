/*
 * Holds one finished activity measurement as it is kept and listed: a grid row's values together
 * with the sample title, time taken, standard, configuration, note and picture. FROM_RESULT_DATA
 * builds one from a row, takes the standard from Program and the configuration from the settings,
 * and leaves Description and Image null.
 */
using System;
using System.Drawing;
using System.Linq;
using Pm1406DeviceLibrary;

namespace PM1406.Components
{
    /// <summary>
    /// One kept result of an activity measurement, as MainView's grid shows it.
    /// </summary>
    [Serializable]
    public class FullMeasureActivityResultData
    {
        public int Id { get; set; }
        public DateTime DateTime { get; set; }
        public string TimeElapsedString { get; set; }
        public string Name { get; set; }
        public string Sample { get; set; }
        public string Conclusion { get; set; }
        public double Value { get; set; }
        public double Probability { get; set; }
        public double Threshold { get; set; }
        public Standard Standard { get; set; }
        public string Configuration { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public ValueQual ValueQual { get; set; }
        public bool NotDetected { get; set; }

        public static FullMeasureActivityResultData FROM_RESULT_DATA(MeasureActivityResultData row, Sample sample, TimeSpan elapsed)
        {
            // The new Id is one more than the largest kept Id, or 1 when none are kept. With kept
            // Ids 3 and 7 it is 8. The result is not added to the list here, so two calls before
            // an add give equal Ids.
            var results = MeasureActivityResultsSrtorage.MEASURE_ACTIVITY_RESULTS;
            return new FullMeasureActivityResultData
            {
                Id = results.Count == 0 ? 1 : results.Max(r => r.Id) + 1,
                DateTime = DateTime.Now,
                TimeElapsedString = elapsed.ToString(@"hh\:mm\:ss"),
                Name = row.Name,
                Sample = sample.Title,
                Conclusion = row.Conclusion,
                Value = row.Value,
                Probability = row.Probability,
                Threshold = row.Threshold,
                Standard = Program.CURRENT_STANDARD,
                Configuration = Properties.Settings.Default.CurrentConfiguration,
                ValueQual = row.ValueQual,
                NotDetected = row.NotDetected
            };
        }
    }
}
