/*
 * Validates one string through a chain of checks, each returning the same instance so calls can be
 * written one after another. Status starts true, and the first failing check sets it false and
 * stores its message in Message; every later check then returns at once, so Message always holds
 * the first failure. The regex checks all go through RegularExpression, and GetMessage lets a
 * caller's text replace each default message. A chain ends with ShowResultOnWeb or
 * ShowResultOnWin, which report Message on failure and return Status.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LORMEZA.Entity.Core;
using LORMEZA.Data;

namespace LORMEZA.ParameterValidate
{
    public class ParameterValidate
    {
        #region 字段
        /// <summary>
        /// The text under validation, set once by the constructor and read by every check; no
        /// method changes it.
        /// </summary>
        private string stringT;
        #endregion
        #region 属性
        /// <summary>
        /// Starts true; once false, each check skips its test, so later checks cannot overwrite the
        /// first failure message.
        /// </summary>
        private bool _Status;
        /// <summary>
        /// 状态true:验证成功false:验证失败 
        /// </summary>
        public bool Status
        {
            get { return _Status; }
            // The setter is public, so a caller can set Status back to true and let later checks
            // run again.
            set { _Status = value; }
        }
        /// <summary>
        /// 验证失败的消息 
        /// </summary>
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// A null parameter is accepted here, but the regex, length and parse checks throw on null,
        /// so IsNotNullOrEmpty should come first in a chain.
        /// </summary>
        public ParameterValidate(string parameter)
        {
            this.stringT = parameter;
            this.Status = true;
            this.Message = string.Empty;
        }
        #endregion
        #region 创建一个默认的实体类
        public static ParameterValidate Create(string parameter)
        {
            return new ParameterValidate(parameter);
        }
        #endregion

        #region 根据错误参数得出错误提示
        /// <summary>
        /// 根据错误参数得出错误提示
        /// </summary>
        /// <param name="msg">用户自定义消息 </param>
        /// <param name="replace">替换消息 </param>
        /// <returns>返回一个将要显示的错误消息</returns>
        protected string GetMessage(string msg, string replace)
        {
            // An empty string counts as no message, so passing "" also gives the default text.
            if (!string.IsNullOrEmpty(msg))
            {
                return msg;
            }
            return replace;
        }
        #endregion

        #region 所有的判断
        /// <summary>
        /// 判断成员非空
        /// </summary>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsNotNullOrEmpty(string msg)
        {
            if (!this.Status)
            {
                return this;
            }
            if (string.IsNullOrEmpty(stringT))
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "输入不能为空");
            }
            return this;
        }

        /// <summary>
        /// 通过正则表达式验证数据
        /// </summary>
        /// <param name="pattern">表达式</param>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate RegularExpression(string pattern, string msg)
        {
            if (!this.Status)
            {
                return this;
            }
            // The pattern is compiled anew on each call. An invalid pattern throws
            // ArgumentException, and a null stringT makes IsMatch throw ArgumentNullException.
            Regex r = new Regex(pattern);
            // Status is only assigned here when it was true on entry, so a match keeps it true and
            // a mismatch is the first failure.
            this.Status = r.IsMatch(stringT);
            if (!this.Status)
            {
                this.Message = this.GetMessage(msg, "正则表达式验证失败");
            }
            return this;
        }

        /// <summary>
        /// 验证正整数
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsNumber(string msg = null)
        {
            // The message passed on is already resolved and never empty, so RegularExpression's
            // own default text never appears for this or the other wrapper checks. Example:
            // IsNumber(null) on "-1" fails with the positive-integer message; "007" and "0" both
            // pass because the pattern only asks for digits.
            return this.RegularExpression("^[0-9]+$", this.GetMessage(msg, "参数必须为正整数"));
        }

        /// <summary>
        /// 验证整数
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsNumberSign(string msg)
        {
            // An optional sign then digits: "+12" and "-3" pass, "1.0" and "" fail.
            return this.RegularExpression("^[+-]?[0-9]+$", this.GetMessage(msg, "参数必须为整数"));
        }

        /// <summary>
        /// 验证正小数
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsDecimal(string msg)
        {
            // Digits with an optional fraction, at least one of them not 0: "5" and "0.5" pass,
            // "0" and "0.0" fail.
            return this.RegularExpression("^(?=.*[1-9])[0-9]+([.][0-9]+)?$", this.GetMessage(msg, "参数必须为大于0的小数"));
        }

        /// <summary>
        /// 验证小数
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsDecimalSign(string msg)
        {
            // The fraction needs digits on both sides of the dot: "-0.5" passes, ".5" and "5."
            // fail.
            return this.RegularExpression("^[+-]?[0-9]+([.][0-9]+)?$", this.GetMessage(msg, "参数必须为小数"));
        }

        /// <summary>
        /// 验证汉字
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsHasCHZN(string msg)
        {
            // The pattern has no anchors, so the check passes when any one character in the range
            // appears: "abc中" passes, "abc" fails.
            return this.RegularExpression("[\u4e00-\u9fa5]", this.GetMessage(msg, "参数必须为汉字"));
        }

        /// <summary>
        /// 验证Email地址
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsEmail(string msg)
        {
            // Dots may part the name and the domain, e.g. "first.last@mail.example.cn".
            return this.RegularExpression(@"^[\w-]+(\.[\w-]+)*@([\w-]+\.)+[a-zA-Z]{2,}$", this.GetMessage(msg, "参数必须为E-mail"));
        }

        /// <summary>
        /// 验证URL路径
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsUrl(string msg)
        {
            return this.RegularExpression(@"^[a-zA-Z]+://[^\s]*$", this.GetMessage(msg, "参数必须为Url"));
        }

        /// <summary>
        /// 验证QQ
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsQQ(string msg)
        {
            // A nonzero first digit followed by 4 to 9 digits, so 5 to 10 digits in all: "10000"
            // passes, "01234" fails.
            return this.RegularExpression(@"^[1-9][0-9]{4,9}$", this.GetMessage(msg, "参数必须为QQ号"));
        }

        /// <summary>
        /// 验证邮政编码
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsPostcode(string msg)
        {
            // Six digits with a nonzero first digit: "100000" passes, "012345" and "1000000" fail.
            return this.RegularExpression(@"^[1-9]\d{5}(?!\d)$", this.GetMessage(msg, "参数必须为邮编"));
        }

        /// <summary>
        /// 验证国内电话号码
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsTelephone(string msg)
        {
            // The anchors bind the whole string to one of the three forms.
            return this.RegularExpression(@"^(\(0\d{2,3}\)[- ]?\d{7,8}|0\d{2,3}[- ]?\d{7,8}|\d{7,8})$", this.GetMessage(msg, "参数必须为国内电话号码"));
        }

        /// <summary>
        /// 验证国内手机号码
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsMobile(string msg)
        {
            // An optional "+86" or "86", then "1" and ten more digits: "13800000000" and
            // "+8613800000000" pass.
            return this.RegularExpression(@"^((\+86)|(86))?(1)\d{10}$", this.GetMessage(msg, "参数必须为国内手机号"));
        }

        /// <summary>
        /// 验证国内固定电话和手机号码
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsTelephoneOrMobile(string msg)
        {
            // Accepts eleven digits, a bare 7–8 digit number, a 3–4 digit area code with a dash
            // and a number, or either of the last two followed by a dash and a 1–4 digit
            // extension: "010-12345678-123" and "1234567-12" pass.
            return this.RegularExpression(@"^((\d{11})|^((\d{7,8})|(\d{4}|\d{3})-(\d{7,8})|(\d{4}|\d{3})-(\d{7,8})-(\d{4}|\d{3}|\d{2}|\d{1})|(\d{7,8})-(\d{4}|\d{3}|\d{2}|\d{1}))$)$", this.GetMessage(msg, "参数必须为固定电话号码或者手机号"));
        }
        /// <summary>
        /// 验证国内身份证号
        /// </summary>
        /// <param name="msg">自定义消息</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsIdentityCard(string msg)
        {
            // Birth years 1900–2099 match; the check digit is not computed, but all 18 characters
            // are required.
            return this.RegularExpression(@"^((1[1-5])|(2[1-3])|(3[1-7])|(4[1-6])|(5[0-4])|(6[1-5])|71|(8[12])|91)\d{4}(((19|20)\d{2}(0[13-9]|1[012])(0[1-9]|[12]\d|30))|((19|20)\d{2}(0[13578]|1[02])31)|((19|20)\d{2}02(0[1-9]|1\d|2[0-8]))|((19|20)([13579][26]|[2468][048]|0[48])0229)|(20000229))\d{3}(\d|X|x)$", this.GetMessage(msg, "参数必须为国内身份证号"));
        }

        /// <summary>
        /// 比较成员最小值
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate Min(int min, string msg)
        {
            if (!this.Status)
            {
                return this;
            }
            // int.Parse throws FormatException on non-integer text and OverflowException outside
            // the int range, so IsNumber or IsNumberSign should come first. A value equal to min
            // passes.
            if (int.Parse(stringT) < min)
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "参数不能小于" + min);
            }
            return this;
        }

        /// <summary>
        /// 比较成员最大值
        /// </summary>
        /// <param name="max">最大值</param>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate Max(int max, string msg)
        {
            if (!this.Status)
            {
                return this;
            }
            // Same parse rule as Min. A value equal to max passes, so the bound is inclusive.
            if (int.Parse(stringT) > max)
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "参数不能大于" + max);
            }
            return this;
        }

        /// <summary>
        /// 字符长度必须等于指定长度
        /// </summary>
        /// <param name="length">字符指定长度</param>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate LengthIsSpecified(int length, string msg = null)
        {
            if (!this.Status)
            {
                return this;
            }
            // Length counts UTF-16 code units, so each of the common Chinese characters counts as
            // 1.
            if (stringT.Length != length)
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "参数长度必须等于" + length);
            }
            return this;
        }
        /// <summary>
        /// 字符最小长度
        /// </summary>
        /// <param name="min">字符最小长度</param>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate LengthIsMin(int min, string msg)
        {
            if (!this.Status)
            {
                return this;
            }
            // A length equal to min passes, so "ab" with min 2 is accepted.
            if (stringT.Length < min)
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "参数长度必须大于" + min);
            }
            return this;
        }
        /// <summary>
        /// 字符最大长度
        /// </summary>
        /// <param name="max">字符最大长度</param>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate LengthIsMax(int max, string msg)
        {
            if (!this.Status)
            {
                return this;
            }
            // A length equal to max passes, so "abc" with max 3 is accepted.
            if (stringT.Length > max)
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "参数长度必须小于" + max);
            }
            return this;
        }

        /// <summary>
        /// 根据主键判断数据在表中是否存在
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="msg">错误提示</param>
        /// <returns>是否可以继续验证</returns>
        public ParameterValidate IsInList<T>(string msg) where T : EntityBase, new()
        {
            if (!this.Status)
            {
                return this;
            }
            // The text is parsed inside the predicate, once for each element Exists visits, and
            // compared with that element's Identity. Non-integer text throws only when at least
            // one element is visited.
            if (!Accesser<T>.List.Exists(delegate(T t) { return t.Identity == int.Parse(stringT); }))
            {
                this.Status = false;
                this.Message = this.GetMessage(msg, "数据不存在");
            }
            return this;
        }
        #endregion

        #region 验证结束操作
        /// <summary>
        /// 显示验证结果,如果验证结果是失败的则在页面上弹出JS提示,并关闭页面
        /// </summary>
        /// <returns>是否验证成功</returns>
        public bool ShowResultOnWeb()
        {
            // Only a failed chain produces output. The message is handed to the two JavaScript
            // helpers, the message call first and the close call second.
            if (!this.Status)
            {
                DotNet.Common.JavaScript.GetJavaScript(this.Message);
                DotNet.Common.JavaScript.GetJavaScriptClose();
            }
            // Status is returned whether or not anything was shown, so callers can branch on the
            // same call.
            return this.Status;
        }
        /// <summary>
        /// 显示验证结果，如果验证结果是失败的则在窗体上弹出消息对话框
        /// </summary>
        /// <returns>是否验证成功</returns>
        public bool ShowResultOnWin()
        {
            if (!this.Status)
            {
                // MessageBox.Show blocks until the dialog is closed, so this method returns Status
                // only after the user dismisses it.
                System.Windows.Forms.MessageBox.Show(this.Message, "消息");
            }
            return this.Status;
        }
        #endregion
    }
}
