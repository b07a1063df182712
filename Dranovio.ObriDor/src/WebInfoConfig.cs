/*
 * Exposes the site settings as static properties that can be read and written. The static
 * constructor resolves the file registered under "WebInfoPath", loads it through JConfig, and
 * keeps the loaded WebInfo. Each property passes straight through to the WebInfo member of the
 * same name. Setters change the shared in-memory object, so every caller in the application domain
 * sees the change at once. Save then writes the object held by JConfig back to the file.
 */
namespace Dranovio.ObriDor
{
    public class WebInfoConfig
    {
        /// <summary>
        /// Path string as returned by MainPathConfig; JConfig resolves it to a physical file.
        /// </summary>
        private static string j_configurl;

        /// <summary>
        /// The shared JConfig&lt;WebInfo&gt; instance; Save goes through it.
        /// </summary>
        private static JConfig<WebInfo> j_config = null;

        /// <summary>
        /// Setters change this captured object. Save writes j_config.ConfigInfo, which is the same
        /// object only until the timer reloads a changed file and puts a new one there.
        /// </summary>
        private static WebInfo j_configinfo = null;

        static WebInfoConfig()
        {
            // GetConfigPath returns an empty string when no "WebInfoPath" entry exists, and that
            // string is passed to Load unchanged.
            j_configurl = MainPathConfig.GetConfigPath("WebInfoPath");
            j_config = JConfig<WebInfo>.Load(j_configurl);
            j_configinfo = j_config.ConfigInfo;
        }
        /// <summary>
        /// Every property from here down follows one pattern: the getter reads the captured object,
        /// and the setter writes to it without locking.
        /// </summary>
        public static string WebTitle
        {
            get { return j_configinfo.WebTitle; }
            // Changes last only in memory until Save is called; a reload by the timer does not
            // bring them back into this reference.
            set { j_configinfo.WebTitle = value; }
        }

        public static string CompanyName
        {
            get { return j_configinfo.CompanyName; }
            set { j_configinfo.CompanyName = value; }
        }

        public static string Email
        {
            get { return j_configinfo.Email; }
            set { j_configinfo.Email = value; }
        }

        public static string WebDescription
        {
            get { return j_configinfo.WebDescription; }
            set { j_configinfo.WebDescription = value; }
        }

        public static string WebKeywords
        {
            get { return j_configinfo.WebKeywords; }
            set { j_configinfo.WebKeywords = value; }
        }

        public static string Address
        {
            get { return j_configinfo.Address; }
            set { j_configinfo.Address = value; }
        }

        public static string Tel
        {
            get { return j_configinfo.Tel; }
            set { j_configinfo.Tel = value; }
        }

        public static string Mobile
        {
            get { return j_configinfo.Mobile; }
            set { j_configinfo.Mobile = value; }
        }

        public static string WebICP
        {
            get { return j_configinfo.WebICP; }
            set { j_configinfo.WebICP = value; }
        }

        public static string WebLink
        {
            get { return j_configinfo.WebLink; }
            set { j_configinfo.WebLink = value; }
        }

        public static string GetCss
        {
            get { return j_configinfo.GetCss; }
            set { j_configinfo.GetCss = value; }
        }

        public static string Fox
        {
            get { return j_configinfo.Fox; }
            set { j_configinfo.Fox = value; }
        }

        /// <summary>
        /// The three Zf properties pass through like the rest; their values are only as current as
        /// the captured object.
        /// </summary>
        public static string ZfKey
        {
            get { return j_configinfo.ZfKey; }
            set { j_configinfo.ZfKey = value; }
        }

        public static string ZfPartner
        {
            get { return j_configinfo.ZfPartner; }
            set { j_configinfo.ZfPartner = value; }
        }

        public static string ZfMail
        {
            get { return j_configinfo.ZfMail; }
            set { j_configinfo.ZfMail = value; }
        }

        /// <summary>
        /// Img1 to Img6 are separate slots; setting one leaves the others unchanged.
        /// </summary>
        public static string Img1
        {
            get { return j_configinfo.Img1; }
            set { j_configinfo.Img1 = value; }
        }

        public static string Img2
        {
            get { return j_configinfo.Img2; }
            set { j_configinfo.Img2 = value; }
        }

        public static string Img3
        {
            get { return j_configinfo.Img3; }
            set { j_configinfo.Img3 = value; }
        }

        public static string Img4
        {
            get { return j_configinfo.Img4; }
            set { j_configinfo.Img4 = value; }
        }

        public static string Img5
        {
            get { return j_configinfo.Img5; }
            set { j_configinfo.Img5 = value; }
        }

        public static string Img6
        {
            get { return j_configinfo.Img6; }
            set { j_configinfo.Img6 = value; }
        }

        /// <summary>
        /// Text1 to Text6 follow the same numbered pattern as the Img slots.
        /// </summary>
        public static string Text1
        {
            get { return j_configinfo.Text1; }
            set { j_configinfo.Text1 = value; }
        }
        public static string Text2
        {
            get { return j_configinfo.Text2; }
            set { j_configinfo.Text2 = value; }
        }

        public static string Text3
        {
            get { return j_configinfo.Text3; }
            set { j_configinfo.Text3 = value; }
        }

        public static string Text4
        {
            get { return j_configinfo.Text4; }
            set { j_configinfo.Text4 = value; }
        }

        public static string Text5
        {
            get { return j_configinfo.Text5; }
            set { j_configinfo.Text5 = value; }
        }

        public static string Text6
        {
            get { return j_configinfo.Text6; }
            set { j_configinfo.Text6 = value; }
        }

        /// <summary>
        /// Link1 to Link6 complete the three parallel sets of six numbered slots.
        /// </summary>
        public static string Link1
        {
            get { return j_configinfo.Link1; }
            set { j_configinfo.Link1 = value; }
        }

        public static string Link2
        {
            get { return j_configinfo.Link2; }
            set { j_configinfo.Link2 = value; }
        }

        public static string Link3
        {
            get { return j_configinfo.Link3; }
            set { j_configinfo.Link3 = value; }
        }

        public static string Link4
        {
            get { return j_configinfo.Link4; }
            set { j_configinfo.Link4 = value; }
        }

        public static string Link5
        {
            get { return j_configinfo.Link5; }
            set { j_configinfo.Link5 = value; }
        }

        public static string Link6
        {
            get { return j_configinfo.Link6; }
            set { j_configinfo.Link6 = value; }
        }

        /// <summary>
        /// The Ad, Adtext and Adlink pairs are two numbered sets of two slots each.
        /// </summary>
        public static string Ad1
        {
            get { return j_configinfo.Ad1; }
            set { j_configinfo.Ad1 = value; }
        }

        public static string Ad2
        {
            get { return j_configinfo.Ad2; }
            set { j_configinfo.Ad2 = value; }
        }

        public static string Adtext1
        {
            get { return j_configinfo.Adtext1; }
            set { j_configinfo.Adtext1 = value; }
        }

        public static string Adtext2
        {
            get { return j_configinfo.Adtext2; }
            set { j_configinfo.Adtext2 = value; }
        }

        public static string Adlink1
        {
            get { return j_configinfo.Adlink1; }
            set { j_configinfo.Adlink1 = value; }
        }

        public static string Adlink2
        {
            get { return j_configinfo.Adlink2; }
            set { j_configinfo.Adlink2 = value; }
        }

        /// <summary>
        /// Overwrites the whole file with the object JConfig currently holds. The changed write
        /// time makes the timer reparse the file within about 15 seconds, after which JConfig holds
        /// a new object while this class still keeps the one whose values were saved.
        /// </summary>
        public static void Save()
        {
            j_config.Save();
        }
    }
}
