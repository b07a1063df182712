/*
 * Checks one string parameter through a fluent chain: Create or the constructor stores the value,
 * and each check returns the same instance so calls can be strung together. Status starts true and
 * Message empty. The first check that fails sets Status false and writes Message, using the
 * caller's msg or a built-in default through GetMessage. Every check returns early once Status is
 * false, so later checks are skipped and Message keeps the first failure. ShowResultOnWeb ends a
 * chain by passing that failure message to the JavaScript helpers.
 */
using System.Collections.Generic;

using System.Text.RegularExpressions;

using LORMEZA.Entity.Core;
using LORMEZA.Data;

namespace LORMEZA.Web.Parameter
{
    /// <summary>
    /// 验证类
    /// </summary>
    public class Validate
    {
        /// <summary>
        /// The value under test, set once by the constructor and read by every check; no check
        /// trims or changes it.
        /// </summary>
        private string stringT;
        private bool _Status;
        /// <summary>
        /// 验证状态，表示验证成功或者失败，默认为成功
        /// </summary>
        public bool Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }
        private string _Message;
        /// <summary>
        /// 验证信息，如验证失败，显示具体的内容
        /// </summary>
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
            }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="parameter">要验证的参数</param>
        public Validate(string parameter)
        {
            stringT = parameter;
            // Starting true is what lets the first check run, since each check only proceeds while
            // Status is true.
            Status = true;
            Message = string.Empty;
        }
        /// <summary>
        /// 验证类的入口方法
        /// </summary>
        /// <param name="parameter">要验证的参数</param>
        /// <returns>新创建的验证类</returns>
        public static Validate Create(string parameter)
        {
            // Returns a fresh instance with Status true, so a chain can begin as
            // Validate.Create(value).IsNotNullOrEmpty(null).
            return new Validate(parameter);
        }
        /// <summary>
        /// 返回错误信息的公共方法
        /// </summary>
        /// <param name="msg">对方法中的错误信息的重写</param>
        /// <param name="replace">方法中的默认错误信息</param>
        /// <returns>错误信息</returns>
        protected string GetMessage(string msg, string replace)
        {
            // An empty msg counts the same as null, so passing "" selects the default text.
            if (string.IsNullOrEmpty(msg))
            {
                return replace;
            }
            else
            {
                return msg;
            }
        }
        #region 非空验证
        /// <summary>
        /// 验证参数不能为空(或null)
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsNotNullOrEmpty(string msg)
        {
            // The early return keeps Message at the first failure: on "", IsNotNullOrEmpty
            // followed by IsNumber reports only the empty-input message.
            if (!Status)
            {
                return this;
            }
            if (string.IsNullOrEmpty(stringT))
            {
                Status = false;
                Message = GetMessage(msg, "输入不能为空");
            }
            return this;
        }
        #endregion
        #region 正则表达式验证
        /// <summary>
        /// 验证参数是否匹配指定的正则表达式
        /// </summary>
        /// <param name="pattern">正则表达式</param>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate RegularExpression(string pattern, string msg)
        {
            if (!Status)
            {
                return this;
            }
            Regex r = new Regex(pattern);
            // Status is overwritten by the match result, so the guard above is needed; without it
            // a passing pattern would turn an earlier failure back to true. IsMatch throws on a
            // null input, so a parameter that may be null needs IsNotNullOrEmpty earlier in the
            // chain, which makes this step return early.
            Status = r.IsMatch(stringT);
            if (!Status)
            {
                Message = GetMessage(msg, "正则表达式验证失败");
            }
            return this;
        }
        #endregion
        #region 判断是否为正整数
        /// <summary>
        /// 验证是否为正整数
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsNumber(string msg)
        {
            // The message is resolved here and again in RegularExpression; the value passed on is
            // never empty, so the regex default is never used. Only digits are allowed, with no
            // sign: "0" and "007" pass, while "-5" and "1.5" fail.
            return RegularExpression("^[0-9]+$", GetMessage(msg, "参数必须为正整数"));
        }
        #endregion
        #region 判断是否为带符号的正整数
        /// <summary>
        /// 验证是否为整数
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsNumberSign(string msg)
        {
            // One optional leading + or - is allowed: "+12" and "-3" pass, while "3-" and "--3"
            // fail.
            return RegularExpression("^[+-]?[0-9]+$", GetMessage(msg, "参数必须为整数"));
        }
        #endregion
        #region 判断是否为正小数
        /// <summary>
        /// 验证是否为正小数
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsDecimal(string msg)
        {
            // Digits with an optional fraction, at least one of them not 0: "5" and "0.5" pass,
            // "0" and "0.0" fail.
            return RegularExpression("^(?=.*[1-9])[0-9]+([.][0-9]+)?$", GetMessage(msg, "参数必须为大于0的小数"));
        }
        #endregion
        #region 判断是否为带符号的小数
        /// <summary>
        /// 验证是否为小数
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsDecimalSign(string msg)
        {
            // The same form as IsDecimal, with an optional leading sign and zero allowed; "-7" and
            // "-7.5" pass.
            return RegularExpression("^[+-]?[0-9]+([.][0-9]+)?$", GetMessage(msg, "参数必须为小数"));
        }
        #endregion
        #region 判断是否含有中文
        /// <summary>
        /// 验证是否含有中文
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsHasCHZN(string msg)
        {
            // The pattern has no anchors, so one matching character anywhere is enough. A string
            // that mixes Latin letters with a single character from this range passes. Only a
            // string with no such character fails.
            return RegularExpression("[\u4e00-\u9fa5]", GetMessage(msg, "参数必须为汉字"));
        }
        #endregion
        #region 验证是否为电子邮件
        /// <summary>
        /// 验证是否为电子邮件
        /// </summary>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsEmail(string msg)
        {
            // Dots may part the name and the domain, e.g. "first.last@mail.example.cn".
            return RegularExpression(@"^[\w-]+(\.[\w-]+)*@([\w-]+\.)+[a-zA-Z]{2,}$", GetMessage(msg, "参数必须为E-mail"));
        }
        #endregion
        #region 范围验证
        #region 正整数最小值验证
        /// <summary>
        /// 验证是否小于最小值
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate Min(int min, string msg)
        {
            if (!Status)
            {
                return this;
            }
            // int.Parse throws on text that is not a whole number or is outside the int range, so
            // IsNumber or IsNumberSign belongs earlier in the chain; a failed earlier check
            // returns before the parse. The bound is inclusive: Min(1, null) passes "1" and fails
            // "0".
            if (int.Parse(stringT) < min)
            {
                Status = false;
                Message = GetMessage(msg, "参数不能小于" + min.ToString());
            }
            return this;
        }
        #endregion
        #region 正整数最大值验证
        /// <summary>
        /// 验证是否大于最大值
        /// </summary>
        /// <param name="max">最大值</param>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate Max(int max, string msg)
        {
            if (!Status)
            {
                return this;
            }
            // Inclusive like Min: Max(10, null) passes "10" and fails "11"; the same parse rule
            // applies.
            if (int.Parse(stringT) > max)
            {
                Status = false;
                Message = GetMessage(msg, "参数不能大于" + max.ToString());
            }
            return this;
        }
        #endregion
        #endregion
        #region 长度验证
        #region 长度指定值验证
        /// <summary>
        /// 验证长度是否为指定的值
        /// </summary>
        /// <param name="length">指定长度值</param>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate LengthIsSpecified(int length, string msg)
        {
            if (!Status)
            {
                return this;
            }
            // Length throws on a null parameter unless an earlier failed check has already
            // returned. It counts UTF-16 chars.
            if (stringT.Length != length)
            {
                Status = false;
                Message = GetMessage(msg, "参数长度必须等于" + length.ToString());
            }
            return this;
        }
        #endregion
        #region 长度最小值验证
        /// <summary>
        /// 验证是否小于最小长度
        /// </summary>
        /// <param name="min">最小长度</param>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate LengthIsMin(int min, string msg)
        {
            if (!Status)
            {
                return this;
            }
            // A length equal to min passes: LengthIsMin(3, null) accepts "abc" and rejects "ab".
            if (stringT.Length < min)
            {
                Status = false;
                Message = GetMessage(msg, "参数长度必须大于" + min.ToString());
            }
            return this;
        }
        #endregion
        #region 长度最大值验证
        /// <summary>
        /// 验证是否大于最大长度
        /// </summary>
        /// <param name="max">最大长度</param>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate LengthIsMax(int max, string msg)
        {
            if (!Status)
            {
                return this;
            }
            // A length equal to max passes: LengthIsMax(3, null) accepts "abc" and rejects "abcd".
            if (stringT.Length > max)
            {
                Status = false;
                Message = GetMessage(msg, "参数长度必须小于" + max.ToString());
            }
            return this;
        }
        #endregion
        #endregion
        #region 是否存在验证
        /// <summary>
        /// 验证参数是否在实体列表中存在
        /// </summary>
        /// <typeparam name="T">继承于EntityBase的实体类</typeparam>
        /// <param name="msg">对验证失败错误信息的重写</param>
        /// <returns>当前的实例</returns>
        public Validate IsInList<T>(string msg) where T : EntityBase,new()
        {
            if (!Status)
            {
                return this;
            }
            // The delegate parses stringT again on every call and compares the result with the
            // entity's Identity. If the collection is empty the delegate never runs, so even
            // non-numeric input fails with the not-found message. Otherwise, non-numeric input
            // throws from int.Parse.
            if (!Accesser<T>.List.Exists(delegate(T t) { return t.Identity == int.Parse(stringT); }))
            {
                Status = false;
                Message = GetMessage(msg, "数据不存在");
            }
            return this;
        }
        #endregion
        #region 验证
        #region 结果输出
        /// <summary>
        /// 验证失败时输出错误信息对Web端
        /// </summary>
        public void ShowResultOnWeb()
        {
            // Nothing happens when every check passed. On failure, Message goes to GetJavaScript,
            // and GetJavaScriptClose is called after it.
            if (!Status)
            {
                DotNet.Common.JavaScript.GetJavaScript (Message);
                DotNet.Common.JavaScript.GetJavaScriptClose();
            }
        }
        #endregion
        #endregion
    }
}
