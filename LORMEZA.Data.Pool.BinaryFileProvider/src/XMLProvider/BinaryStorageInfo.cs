/*
 * Holds the two settings the binary file provider reads through BaseConfig: the storage folder,
 * given as a config URL, and the extension added to each entity type's file name.
 */
namespace LORMEZA.Data.Pool.XMLProvider
{
    using LORMEZA.Config;

    public class BinaryStorageInfo : BaseInfo
    {
        private string _binaryfilepath;
        private string _binaryfileextensionname;

        public string BinaryFileExtensionName
        {
            get { return _binaryfileextensionname; }
            set { _binaryfileextensionname = value; }
        }

        public string BinaryFilePath
        {
            get { return _binaryfilepath; }
            set { _binaryfilepath = value; }
        }
    }
}
