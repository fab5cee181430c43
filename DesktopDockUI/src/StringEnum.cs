using System;
using System.Reflection;

namespace DesktopDockUI
{
    public class StringValue : System.Attribute
    {
        private string _value;

        public StringValue(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }
    }

    public static class StringEnum
    {
        /// <summary>
        /// Returns the text of the first StringValue attribute on the enum member, or null when it
        /// has none.
        /// </summary>
        public static string GetValue(Enum value)
        {
            string output = null;
            Type type = value.GetType();

            //Look for our 'StringValueAttribute' 

            //in the field's custom attributes
            FieldInfo fi = type.GetField(value.ToString());
            // A value that matches no named field (such as a combined flag) gives a null
            // FieldInfo, and fields without a StringValue attribute give an empty array; both
            // leave output null.
            if (fi == null)
                return output;
            StringValue[] attrs =
               fi.GetCustomAttributes(typeof(StringValue),
                                       false) as StringValue[];
            if (attrs.Length > 0)

                output = attrs[0].Value;

            return output;
        }
    }
}
