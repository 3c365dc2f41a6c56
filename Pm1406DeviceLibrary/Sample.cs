/*
 * XML-mapped sample record read from an object root element, with a nested country, picture and
 * activity group, plus the K and Cs nuclide values.
 */
using System;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    [XmlRoot("object")]
    public class Sample
    {
        /// <summary>
        /// Marker id value of -1; nothing in this class assigns it.
        /// </summary>
        public const int UNKNOWN_SAMPLE_ID = -1;
        [XmlElement("country")]
        public Country Country { get; set; }
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("description")]
        public string Description { get; set; }
        [XmlElement("picture")]
        public Picture Picture { get; set; }
        [XmlElement("density")]
        public float Density { get; set; }
        /// <summary>
        /// Raw moderated text as serialized; Moderated is the boolean view of it and is not
        /// serialized itself.
        /// </summary>
        [XmlElement("moderated")]
        public string _Moderated;
        [XmlElement("acivity_group")]
        public ActivityGroup ActivityGroup { get; set; }
        [XmlElement("nuclide_k")]
        public float NuclideK { get; set; }
        [XmlElement("nuclide_cs")]
        public float NuclideCS { get; set; }
        [XmlElement("help_text")]
        public string HelpText { get; set; }
        [XmlIgnore]
        public bool Moderated
        {
            // True only when the text begins with T in either case, so "true" and "T" count while
            // null, empty and "False" do not; the setter always writes True or False.
            get
            {
                return _Moderated != null &&
                    _Moderated.StartsWith("T",
                        StringComparison.InvariantCultureIgnoreCase);
            }
            set
            {
                _Moderated = value ? "True" : "False";
            }
        }

        [XmlElement("id")]
        public int Id { get; set; }
        [XmlElement("resource_uri")]
        public string ResourceUri { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
