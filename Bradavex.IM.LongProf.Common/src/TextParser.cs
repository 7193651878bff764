using System;
using System.Globalization;

namespace Bradavex.IM.LongProf.Common
{
    /// <summary>
    /// Převod textů z výkresu na čísla. Popisy ve výkresu mohou mít desetinnou čárku i tečku.
    /// </summary>
    public static class TextParser
    {
        public static double ParseDouble(string text)
        {
            return ParseDouble(text, null);
        }

        public static double ParseDouble(string text, string fieldName)
        {
            return ParseDouble(text == null ? null : text.Replace(',', '.'), CultureInfo.InvariantCulture, fieldName);
        }

        /// <summary>
        /// Jako ParseDouble, ale text, který není číslo, vrátí false místo výjimky.
        /// </summary>
        public static bool TryParseDouble(string text, out double value)
        {
            return double.TryParse(text == null ? null : text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static double ParseDouble(string text, IFormatProvider provider, string fieldName)
        {
            double retVal;
            if (text == null || !double.TryParse(text.Trim(), NumberStyles.Float, provider, out retVal))
            {
                string field = fieldName == null ? string.Empty : fieldName + ": ";
                throw new LongProfAppException(field + "text \"" + text + "\" není číslo.");
            }
            return retVal;
        }
    }
}
