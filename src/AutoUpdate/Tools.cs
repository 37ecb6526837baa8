/*
 * Provides XML serialization helpers built on XmlSerializer, a UTF-8 text-file writer, and list
 * conversion through NBear's ObjectConvertor. NetworkTypeCfg uses Serialize and the generic
 * Deserialize to write and read its entry list as XML text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace AutoUpdate
{
    public class Tools
    {
        public static object Deserialize(Type type, string s)
        {
            using (StringReader sr = new StringReader(s))
            {
                XmlSerializer xr = new XmlSerializer(type);
                return xr.Deserialize(sr);
            }
        }

        public static T Deserialize<T>(string value)
          where T : class
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            StringReader sr = new StringReader(value);
            // The as cast returns null instead of throwing when the deserialized object is not a
            // T.
            return ser.Deserialize(sr) as T;
        }

        public static string Serialize<T>(T t)
        {
            using (StringWriter sw = new StringWriter())
            {
                // Uses the runtime type of t rather than T, so an instance of a derived type is
                // serialized with its own members. Calling GetType on a null t throws.
                XmlSerializer xw = new XmlSerializer(t.GetType());
                xw.Serialize(sw, t);
                return sw.ToString();
            }
        }
        public static void WriterText(string fileName, string xmlSer)
        {
            // Passing false overwrites any existing file instead of appending to it, and the text
            // is written as UTF-8.
            TextWriter w = new StreamWriter(fileName, false,Encoding.UTF8);

            w.WriteLine(xmlSer);
            w.Close();
        }
        public static List<T> ConvertObject<T>(System.Collections.IList iList) where T:class
        {
            List<T> list = new List<T>();
            // A null input returns an empty list. Each null item maps to a null entry through
            // GetObject.
            if (iList == null)
            {
                return list;
            }
            for (int i = 0; i < iList.Count; i++)
            {
                list.Add(GetObject<T>(iList[i]));
            }
            return list;
        }

        public static OutputType GetObject<OutputType>(object oo) where OutputType : class
        {
            if (oo != null)
                return NBear.Mapping.ObjectConvertor.ToObject<OutputType>(oo);
            else
                return null;
        }
    }
}
