/*
 * Wraps one value, such as a scalar query result, and converts it on request with System.Convert.
 * When the value is null or its string form is empty, each method returns a fixed default instead.
 */
using System;

namespace LORMEZA.Data.DbHelper.Provider
{
    public class Jobject
    {
        private object o;
        public Jobject(object o) { this.o = o; }

        public object Object { get { return o; } set { o = value; } }
        public override string ToString()
        {
            // DBNull.Value prints as an empty string, so a database NULL takes the default branch
            // in every method here: ToInt gives 0, ToBoolean gives false and ToDateTime gives the
            // current time.
            if (o != null && o.ToString() != "") { return o.ToString(); }
            return "";
        }
        public int ToInt()
        {
            // A value that Convert cannot handle, such as the string "abc", throws instead of
            // returning the default.
            if (o != null && o.ToString() != "") { return Convert.ToInt32(o); }
            return 0;
        }
        public DateTime ToDateTime()
        {
            if (o != null && o.ToString() != "") { return Convert.ToDateTime(o); }
            return System.DateTime.Now;
        }
        public string ToDateTime(string format)
        {
            if (o != null && o.ToString() != "") { return Convert.ToDateTime(o).ToString(format); }
            return System.DateTime.Now.ToString(format);
        }
        public byte ToByte()
        {
            if (o != null && o.ToString() != "") { return Convert.ToByte(o); }
            return 0;
        }
        public bool ToBoolean()
        {
            if (o != null && o.ToString() != "") { return Convert.ToBoolean(o); }
            return false;
        }
        public double ToDouble()
        {
            if (o != null && o.ToString() != "") { return Convert.ToDouble(o); }
            return 0;
        }
        public Decimal ToDecimal()
        {
            if (o != null && o.ToString() != "") { return Convert.ToDecimal(o); }
            return 0;
        }
    }
}
