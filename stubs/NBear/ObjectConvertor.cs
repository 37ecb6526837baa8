// Stand-in for NBear's object mapper (NBear.Mapping.ObjectConvertor), which is not served: only
// ToObject<T>, as Tools.GetObject calls it. A new T gets the source's same-named public properties;
// an enum is converted by its name.
using System;
using System.Reflection;

namespace NBear.Mapping
{
    public static class ObjectConvertor
    {
        public static T ToObject<T>(object source)
        {
            T target = Activator.CreateInstance<T>();
            foreach (PropertyInfo to in typeof(T).GetProperties())
            {
                PropertyInfo from = source.GetType().GetProperty(to.Name);
                if (from == null || !from.CanRead || !to.CanWrite)
                {
                    continue;
                }
                object value = from.GetValue(source, null);
                if (value != null && to.PropertyType.IsEnum)
                {
                    value = Enum.Parse(to.PropertyType, value.ToString());
                }
                to.SetValue(target, value, null);
            }
            return target;
        }
    }
}
