/*
 * Holds site-wide settings as a flat set of string values. Each public property reads and writes
 * one private field directly, with no checks, trimming, conversion or defaults. Every value
 * therefore starts as null and stays null until a caller assigns it. The properties have no
 * required order and no links between them, so setting one never changes another. The class is
 * declared as an IInfo, so it can be passed wherever that interface is expected.
 */
namespace Dranovio.ObriDor
{
	/// <summary>
	/// Web配置实体
	/// </summary>
	public class WebInfo : Dranovio.ObriDor.IInfo
	{
		#region 属性定义

		/// <summary>
		/// None of the backing fields has an initializer, so on a new instance each one is null
		/// rather than an empty string.
		/// </summary>
		private string webtitle;//网站标题
		private string companyname;//公司名称
		private string email;//邮箱
		private string webdescription;//网站描述
		private string webkeywords;//网站关键词
		private string tel;//电话
		private string address;//地址
		private string mobile;//手机
		private string webicp;//备案号
		private string weblink;//网站地址
		private string getcss;//获取21cn插件样式
		private string fox;//传真
		private string zfkey;//支付秘钥
		private string zfpartner;//合作伙伴号
		private string zfmail;//支付宝账号
		/// <summary>
		/// The img, text and link fields come in numbered sets of six, and the ad, adtext and
		/// adlink fields come in sets of two. Matching numbers share only a suffix. The class does
		/// not tie Img1 to Text1 or Link1, and it does not check that a set is complete.
		/// </summary>
		private string img1;
		private string img2;
		private string img3;
		private string img4;
		private string img5;
		private string img6;
		private string text1;
		private string text2;
		private string text3;
		private string text4;
		private string text5;
		private string text6;
		private string link1;
		private string link2;
		private string link3;
		private string link4;
		private string link5;
		private string link6;
		private string ad1;
		private string ad2;
		private string adtext1;
		private string adtext2;
		private string adlink1;
		private string adlink2;

		/// <summary>
		/// Adlink2 matches Ad2 and Adtext2 only by suffix. Like every setter here, it stores the
		/// value exactly as given, including null or an empty string.
		/// </summary>
		public string Adlink2
		{			
			get { return adlink2; }
			set { adlink2 = value; }
		}

		/// <summary>
		/// 配置1
		/// </summary>
		public string Adlink1
		{			
			get { return adlink1; }
			set { adlink1 = value; }
		}

		/// <summary>
		/// 轮换2
		/// </summary>
		public string Adtext2
		{			
			get { return adtext2; }
			set { adtext2 = value; }
		}

		/// <summary>
		/// 轮换1
		/// </summary>
		public string Adtext1
		{			
			get { return adtext1; }
			set { adtext1 = value; }
		}

		/// <summary>
		/// 广告2
		/// </summary>
		public string Ad2
		{			
			get { return ad2; }
			set { ad2 = value; }
		}

		/// <summary>
		/// 广告1
		/// </summary>
		public string Ad1
		{			
			get { return ad1; }
			set { ad1 = value; }
		}

		/// <summary>
		/// The Link and Text properties are listed from 6 down to 1 and the Img properties from 1
		/// up to 6. The order has no effect, because each property only exposes its own field of
		/// the same number.
		/// </summary>
		public string Link6
		{			
			get { return link6; }
			set { link6 = value; }
		}

		public string Link5
		{			
			get { return link5; }
			set { link5 = value; }
		}

		public string Link4
		{			
			get { return link4; }
			set { link4 = value; }
		}

		public string Link3
		{			
			get { return link3; }
			set { link3 = value; }
		}

		public string Link2
		{			
			get { return link2; }
			set { link2 = value; }
		}

		public string Link1
		{			
			get { return link1; }
			set { link1 = value; }
		}

		public string Text6
		{			
			get { return text6; }
			set { text6 = value; }
		}

		public string Text5
		{			
			get { return text5; }
			set { text5 = value; }
		}

		public string Text4
		{			
			get { return text4; }
			set { text4 = value; }
		}

		public string Text3
		{			
			get { return text3; }
			set { text3 = value; }
		}

		public string Text2
		{			
			get { return text2; }
			set { text2 = value; }
		}

		public string Text1
		{			
			get { return text1; }
			set { text1 = value; }
		}

		public string Img1
		{			
			get { return img1; }
			set { img1 = value; }
		}

		public string Img2
		{			
			get { return img2; }
			set { img2 = value; }
		}

		public string Img3
		{			
			get { return img3; }
			set { img3 = value; }
		}

		public string Img4
		{			
			get { return img4; }
			set { img4 = value; }
		}

		public string Img5
		{			
			get { return img5; }
			set { img5 = value; }
		}

		public string Img6
		{			
			get { return img6; }
			set { img6 = value; }
		}

		/// <summary>
		/// 网站标题
		/// </summary>
		public string WebTitle
		{			
			// The getter returns exactly what was last assigned. A caller that needs a fallback
			// title has to supply it when this is null.
			get { return webtitle; }
			set { webtitle = value; }
		}

		/// <summary>
		/// 公司名称
		/// </summary>
		public string CompanyName
		{			
			get { return companyname; }
			set { companyname = value; }
		}

		/// <summary>
		/// 邮箱
		/// </summary>
		public string Email
		{			
			get { return email; }
			set { email = value; }
		}

		/// <summary>
		/// 描述
		/// </summary>
		public string WebDescription
		{			
			get { return webdescription; }
			set { webdescription = value; }
		}

		/// <summary>
		/// 关键词
		/// </summary>
		public string WebKeywords
		{			
			get { return webkeywords; }
			set { webkeywords = value; }
		}

		/// <summary>
		/// 地址
		/// </summary>
		public string Address
		{			
			get { return address; }
			set { address = value; }
		}

		/// <summary>
		/// 电话
		/// </summary>
		public string Tel
		{			
			get { return tel; }
			set { tel = value; }
		}

		/// <summary>
		/// 传真
		/// </summary>
		public string Fox
		{			
			get { return fox; }
			set { fox = value; }
		}

		/// <summary>
		/// 手机
		/// </summary>
		public string Mobile
		{			
			get { return mobile; }
			set { mobile = value; }
		}

		/// <summary>
		/// 备案号
		/// </summary>
		public string WebICP
		{			
			get { return webicp; }
			set { webicp = value; }
		}

		/// <summary>
		/// 网站域名
		/// </summary>
		public string WebLink
		{			
			// The value is kept as written. No scheme, trailing slash or domain format is added or
			// checked here.
			get { return weblink; }
			set { weblink = value; }
		}

		/// <summary>
		/// 获取21插件代码
		/// </summary>
		public string GetCss
		{			
			// GetCss holds whatever text it is given. Nothing in this class parses it or inserts
			// it into a page.
			get { return getcss; }
			set { getcss = value; }
		}

		/// <summary>
		/// 支付秘钥
		/// </summary>
		public string ZfKey
		{			
			// ZfKey, ZfPartner and ZfMail are independent strings. Nothing here requires the three
			// to be set together or checks that they agree.
			get { return zfkey; }
			set { zfkey = value; }
		}

		/// <summary>
		/// 合作伙伴号
		/// </summary>
		public string ZfPartner
		{			
			get { return zfpartner; }
			set { zfpartner = value; }
		}

		/// <summary>
		/// 支付宝账号
		/// </summary>
		public string ZfMail
		{			
			get { return zfmail; }
			set { zfmail = value; }
		}
		
		#endregion
	}
}
