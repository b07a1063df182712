/*
 * Holds the assembly name and class name read from the cache settings file; XmlSerializer fills
 * both through their public setters, and each stays null if its element is absent.
 */
namespace Dranovio.ObriDor
{
    public class CacheInfo:IInfo
    {
        private string j_assemblyname;
        private string j_classname;

        public string ClassName
        {
            get { return j_classname; }
            set { j_classname = value; }
        }

        public string AssemblyName
        {
            get { return j_assemblyname; }
            set { j_assemblyname = value; }
        }
    }
}
