using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PM1406.Utils
{
    /// <summary>
    /// Keeps the program's [Serializable] lists and results in binary files.
    /// </summary>
    internal static class Serializer
    {
        public static void SAVE(object obj, string file)
        {
            using (var stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Gives null when the file is missing or can't be read.
        /// </summary>
        public static object LOAD(string file)
        {
            try
            {
                using (var stream = File.OpenRead(file))
                {
                    return new BinaryFormatter().Deserialize(stream);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads an image into memory, so the file is not kept locked.
        /// </summary>
        public static Image FROM_FILE(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
