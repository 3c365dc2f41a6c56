/*
 * Downloads the standards and samples lists from a paged XML web service, stores them as files
 * under the storage path and reads them back. FETCH asks for each resource in turn. _FETCH
 * deserializes one page into the shared list and follows the meta next link recursively until a
 * page has none; only then is the whole list saved. READ_STANDARDS and READ_SAMPLES load those
 * files and fall back to empty lists, and IS_DOWNLOADED reports whether both files exist. The
 * static constructor derives the file names from settings and creates the folder before any of
 * this runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PM1406.Utils
{
    internal static class WebServiceData
    {
        private static readonly string _STORAGE_PATH;
        private static readonly string _FILE_STANDARDS;
        private static readonly string _FILE_SAMPLES;

        public static bool IS_DOWNLOADED
        {
            get
            {
                return File.Exists(_FILE_SAMPLES) &&
                       File.Exists(_FILE_STANDARDS);
            }
        }

        static WebServiceData()
        {
            _STORAGE_PATH = Program.STORAGE_PATH + "WebServiceData" +
                            Path.DirectorySeparatorChar;
            // File names come from the resource names in settings, e.g. a standards resource named
            // standards is stored as standards.dat inside WebServiceData.
            _FILE_STANDARDS = _STORAGE_PATH + Properties.Settings.Default.WebServiceDataStandards +
                              ".dat";
            _FILE_SAMPLES = _STORAGE_PATH + Properties.Settings.Default.WebServiceDataSamples +
                            ".dat";
            if (!Directory.Exists(_STORAGE_PATH))
            {
                Directory.CreateDirectory(_STORAGE_PATH);
            }
        }

        internal static void FETCH()
        {
            var standards = new List<object>();
            _FETCH(Properties.Settings.Default.WebServiceDataBaseUri + 
                Properties.Settings.Default.WebServiceDataStandards + "/" +
                Properties.Settings.Default.WebServiceDataQueryString,
                standards);

            var samples = new List<object>();
            _FETCH(Properties.Settings.Default.WebServiceDataBaseUri +
                Properties.Settings.Default.WebServiceDataSamples + "/" +
                Properties.Settings.Default.WebServiceDataQueryString,
                samples);


            // Both resources are fetched in full before anything is saved, so a download that
            // throws leaves the existing files untouched.
            Serializer.SAVE(standards.Cast<Pm1406DeviceLibrary.Standard>().ToList(), _FILE_STANDARDS);
            Serializer.SAVE(samples.Cast<Pm1406DeviceLibrary.Sample>().ToList(), _FILE_SAMPLES);
        }

        private static void _FETCH(string address, List<object> list)
        {
            using (WebClient wc = new WebClient())
            {
                string xml = wc.DownloadString(address);

                // DTD processing is prohibited and no resolver is set, so the response cannot pull
                // in external entities.
                var xmlReader = XmlReader.Create(new StringReader(xml),
                    new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                object response = null;

                // The resource the address asks for tells standards from samples.
                if (address.StartsWith(Properties.Settings.Default.WebServiceDataBaseUri + Properties.Settings.Default.WebServiceDataStandards + "/"))
                {
                    var serializer = new XmlSerializer(typeof (StandardResponse));
                    response = serializer.Deserialize(xmlReader);
                    list.AddRange(((StandardResponse) response).Standards);
                }
                else if (address.StartsWith(Properties.Settings.Default.WebServiceDataBaseUri + Properties.Settings.Default.WebServiceDataSamples + "/"))
                {
                    var serializer = new XmlSerializer(typeof(SampleResponse));
                    response = serializer.Deserialize(xmlReader);
                    list.AddRange(((SampleResponse)response).Standards);
                }

                // An address matching neither resource adds nothing and stops paging there.
                if (response == null) return;

                if (!string.IsNullOrEmpty(((Response) response).Meta.Next))
                {
                    // The next link is appended to the base URI, and the page type is chosen again
                    // from that combined address.
                    _FETCH(Properties.Settings.Default.WebServiceDataBaseUri + ((Response)response).Meta.Next, list);   
                }
            }
        }

        public static IEnumerable<Pm1406DeviceLibrary.Standard> READ_STANDARDS()
        {
            // A null from LOAD becomes an empty list, so callers get no null before the first
            // download.
            var standards = (List<Pm1406DeviceLibrary.Standard>)Serializer.LOAD(_FILE_STANDARDS);

            return standards ?? new List<Pm1406DeviceLibrary.Standard>();
        }

        public static IEnumerable<Pm1406DeviceLibrary.Sample> READ_SAMPLES()
        {
            var samples = (List<Pm1406DeviceLibrary.Sample>)Serializer.LOAD(_FILE_SAMPLES);

            return samples ?? new List<Pm1406DeviceLibrary.Sample>();
        }
    }
}
