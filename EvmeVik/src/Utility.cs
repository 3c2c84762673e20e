/*
 * Helpers that turn a numeric address into dotted form and render model rows as text:
 * GetHeaderDetails pairs each property with a caption, and GetOutPutString formats a value
 * according to that property's type.
 */
using EvmeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvmeVik
{
    public static class Utility
    {
        public static string LongToIP(long longIP)
        {
            var result = string.Empty;
            for (var i = 0; i < 4; i++)
            {
                var number = (int)(longIP / Math.Pow(256, 3 - i));
                longIP = longIP - (long)(number * Math.Pow(256, 3 - i));
                if (i == 0)
                {
                    result = number.ToString();
                }
                else
                {
                    result = result + "." + number.ToString();
                }
            }

            return result;
        }

        public static List<Tuple<string, PropertyInfo>> GetHeaderDetails(Type checkType)
        {
            var result = new List<Tuple<string, PropertyInfo>>();

            var properties = checkType.GetRuntimeProperties().ToList();

            foreach (var prop in properties)
            {
                var att = prop.GetCustomAttribute<Header>();

                string header = att?.Description ?? prop.Name;

                result.Add(new Tuple<string, PropertyInfo>(header, prop));
            }

            return result;
        }

        public static string GetOutPutString(object value, PropertyInfo inf)
        {
            if (inf.PropertyType == typeof(DateTime) || inf.PropertyType == typeof(DateTime?))
            {
                // A null DateTime? formats as an empty string, which leaves only the two padding
                // spaces.
                return string.Format(" {0:dd MM yyyy} ", value);
            }
            // This check has to come before the plain decimal one; a stored 12.5 becomes 0.125 and
            // prints as about 12.50% in the culture's percent style.
            if (inf.PropertyType == typeof(decimal) && inf.Name.Contains("Perc"))
            {
                return string.Format(" {0:P} ", (decimal)value / 100);
            }
            if (inf.PropertyType == typeof(decimal))
            {
                return string.Format(" {0:C} ", value);
            }

            return value.ToString();
        }

    }
}
