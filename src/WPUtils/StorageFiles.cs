/*
 * Stores objects as indented XML files in the application's isolated storage, one file per key
 * named key plus ".xml". A value written with Write reads back through Read only when both calls
 * use the same type T.
 */
namespace WPUtils
{
    using System.IO.IsolatedStorage;
    using System.Xml.Serialization;
    using System.Xml;

    public static class StorageFiles
    {
        public static object Read<T>(string key)
        {
            string filename = string.Format("{0}.xml", key);

            using (IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // A missing file is not an error: control falls through and null is returned, so
                // callers must check for null before casting the result to T.
                if (iso.FileExists(filename))
                {
                    using (IsolatedStorageFileStream isfs = iso.OpenFile(filename, System.IO.FileMode.Open))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(T));
                        return ser.Deserialize(isfs);
                    }
                }
            }
            return null;
        }


        public static void Write<T>(string key, object value)
        {
            string filename = string.Format("{0}.xml", key);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            using (IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Create overwrites any existing file for this key, so each write fully
                // replaces the earlier value.
                using (IsolatedStorageFileStream isfs = iso.OpenFile(filename, System.IO.FileMode.Create))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(T));
                    // The writer is disposed before the stream, which flushes the XML into the
                    // file.
                    using (XmlWriter writer = XmlWriter.Create(isfs, settings))
                    {
                        ser.Serialize(writer, value);
                    }
                }
            }
        }
    }
}
