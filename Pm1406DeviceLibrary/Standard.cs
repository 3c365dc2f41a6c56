/*
 * XML-mapped standard record under an object root. It holds the country, accuracy bounds, minimum
 * nuclide values, paired influence, shielding and detection-efficiency coefficients, dose-rate
 * levels and activity groups. Moderated is a boolean view over the serialized _Moderated string,
 * and ToString builds a display label from the title and the country code.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    [XmlRoot("object")]
    public class Standard
    {
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("country")]
        public Country Country { get; set; }
        [XmlElement("description")]
        public string Description { get; set; }
        [XmlElement("activity_accuracy_low")]
        public float ActivityAccuracyLow { get; set; }
        [XmlElement("activity_accuracy_high")]
        public float ActivityAccuracyHigh { get; set; }
        [XmlElement("m_sigma")]
        public float MSigma { get; set; }
        [XmlElement("nuclide_k_min")]
        public float NuclideKMin { get; set; }
        [XmlElement("nuclide_cs_min")]
        public float NuclideCSMin { get; set; }
        /// <summary>
        /// The coefficients come in numbered pairs and are bound to element names exactly as
        /// written, including case.
        /// </summary>
        [XmlElement("influenceCoeffK_1_1")]
        public float influenceCoeffK_1_1 { get; set; }
        [XmlElement("influenceCoeffK_1_2")]
        public float influenceCoeffK_1_2 { get; set; }
        [XmlElement("influenceCoeffK_05_1")]
        public float influenceCoeffK_05_1 { get; set; }
        [XmlElement("influenceCoeffK_05_2")]
        public float influenceCoeffK_05_2 { get; set; }
        [XmlElement("shieldingFactorCs_1")]
        public float shieldingFactorCs_1 { get; set; }
        [XmlElement("shieldingFactorCs_2")]
        public float shieldingFactorCs_2 { get; set; }
        [XmlElement("shieldingFactorK_1")]
        public float shieldingFactorK_1 { get; set; }
        [XmlElement("shieldingFactorK_2")]
        public float shieldingFactorK_2 { get; set; }
        [XmlElement("detectionEfficiencyCs_1")]
        public float detectionEfficiencyCs_1 { get; set; }
        [XmlElement("detectionEfficiencyCs_2")]
        public float detectionEfficiencyCs_2 { get; set; }
        [XmlElement("detectionEfficiencyK_1")]
        public float detectionEfficiencyK_1 { get; set; }
        [XmlElement("detectionEfficiencyK_2")]
        public float detectionEfficiencyK_2 { get; set; }

        [XmlElement("id")]
        public int Id { get; set; }
        [XmlIgnore]
        public bool Moderated
        {
            get
            {
                // Same rule as in Sample: true only for text starting with T or t; null gives
                // false, and the setter writes True or False.
                return _Moderated != null &&
                    _Moderated.StartsWith("T",
                        StringComparison.InvariantCultureIgnoreCase);
            }
            set
            {
                _Moderated = value ? "True" : "False";
            }
        }
        /// <summary>
        /// Must stay public for XmlSerializer to read and write it as the moderated element.
        /// </summary>
        [XmlElement("moderated")]
        public string _Moderated { get; set; }
        [XmlElement("picture")]
        public Picture Picture { get; set; }
        /// <summary>
        /// Serialized as a dose_rate_level wrapper element holding one object element per entry.
        /// </summary>
        [XmlArray("dose_rate_level")]
        [XmlArrayItem(ElementName = "object")]
        public List<DoseRateLevel> DoseRateLevels { get; set; }
        /// <summary>
        /// Same wrapper layout, under activity_groups.
        /// </summary>
        [XmlArray("activity_groups")]
        [XmlArrayItem(ElementName = "object")]
        public List<ActivityGroup> ActivityGroups { get; set; }
        [XmlElement("resource_uri")]
        public string ResourceUri { get; set; }

        public override string ToString()
        {
            // Returns an empty string rather than a partial label when the title or country is
            // missing; otherwise e.g. "Title (AB)", with a space, unlike Country.ToString.
            if (Title == null || Country == null)
            {
                return string.Empty;
            }
            return Title + " (" + Country.IsoCode + ")";
        }
    }
}
