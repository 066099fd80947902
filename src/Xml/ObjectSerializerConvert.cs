/*
 * Converts values to and from the strings that the XML serializers store in element text and
 * attributes. Each type has a ToString overload for writing and a reader named after the target
 * type; most readers come in pairs, one that lets parse errors propagate and one that returns a
 * caller-supplied default, either by catching every exception or through the framework's TryParse.
 * Arrays are comma-joined, with the literal text null standing for a null array, binary data and
 * images travel as Base64, and basic CLR types map to short case-insensitive names.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    /// <summary>
    /// 对象序列化的类型转换工具
    /// </summary>
    public static class ObjectSerializerConvert
    {
        #region Image到字符串 的转化

        /// <summary>
        /// 将Image对象转成Base64编码的字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>Base64编码的字符串</returns>
        public static string ToString(Image value)
        {
            // The image is encoded as PNG in memory whatever its original format, then the whole
            // buffer is copied into an array and Base64-encoded.
            MemoryStream stream = new MemoryStream();
            value.Save(stream, ImageFormat.Png);
            byte[] bytes = new byte[stream.Length];
            // Position is reset to 0 because Save leaves it at the end of the written data;
            // reading from there would copy nothing.
            stream.Position = 0;
            stream.Read(bytes, 0, (int)stream.Length);
            stream.Close();
            return ObjectSerializerConvert.ToString(bytes);
        }

        /// <summary>
        /// 将Base64编码的字符串转成Image对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>Image对象</returns>
        public static Image ToImage(string text)
        {
            byte[] bytes = ObjectSerializerConvert.ToByteArray(text);
            // The stream is not disposed here; Image.FromStream needs its stream to stay open for
            // the lifetime of the returned image.
            MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length);
            return Image.FromStream(stream);
        }

        /// <summary>
        /// 将Base64编码的字符串转成Image对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>Image对象</returns>
        public static Image ToImage(string text, Image defValue)
        {
            try
            {
                // Any failure, from null or malformed Base64 to bytes that are not an image,
                // returns defValue.
                return ToImage(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        #endregion

        #region 其他类型 到字符串 的转化

        /// <summary>
        /// 将byte数组转成Base64编码的字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>Base64编码的字符串</returns>
        public static string ToString(byte[] value)
        {
            // Convert.ToBase64String throws for a null array rather than producing empty text.
            return Convert.ToBase64String(value);
        }

        /// <summary>
        /// 将Base64编码的字符串转成byte数组
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>byte数组</returns>
        public static byte[] ToByteArray(string text)
        {
            // Null text throws ArgumentNullException and text that is not valid Base64 throws
            // FormatException.
            return Convert.FromBase64String(text);
        }

        /// <summary>
        /// 将Base64编码的字符串转成byte数组
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>byte数组</returns>
        public static byte[] ToByteArray(string text, byte[] defValue)
        {
            try
            {
                // Catching every exception means both null text and malformed Base64 give
                // defValue.
                return ToByteArray(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        /// <summary>
        /// 将颜色对象转成字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>颜色字符串</returns>
        public static string ToString(Color value)
        {
            // A color that carries a known or system color identity is written by name, for
            // example Red; a color built from ARGB values is written as hex even when its
            // components equal a named color.
            if (value.IsKnownColor)
            {
                return value.ToKnownColor().ToString();
            }
            else
            {
                // Convert.ToString with base 16 gives lowercase hex without leading zeros, so each
                // component is padded to two digits. An opaque color becomes #RRGGBB and any other
                // alpha adds a leading pair, for example alpha 128, red 255, green 0, blue 16
                // gives #80ff0010.
                if (value.A != 255)
                    return "#" + Convert.ToString(value.A, 16).PadLeft(2, '0') +
                                 Convert.ToString(value.R, 16).PadLeft(2, '0') +
                                 Convert.ToString(value.G, 16).PadLeft(2, '0') +
                                 Convert.ToString(value.B, 16).PadLeft(2, '0');
                else
                    return "#" + Convert.ToString(value.R, 16).PadLeft(2, '0') +
                                 Convert.ToString(value.G, 16).PadLeft(2, '0') +
                                 Convert.ToString(value.B, 16).PadLeft(2, '0');
            }
        }

        /// <summary>
        /// 将颜色字符串转成颜色对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>颜色对象</returns>
        public static Color ToColor(string text)
        {
            // Null text throws at StartsWith.
            if (text.StartsWith("#"))
            {
                int a, r, g, b;
                // A nine-character text is read as #AARRGGBB; any other length after # is read as
                // #RRGGBB from the first six digits, so extra characters are ignored and fewer
                // than six make Substring throw.
                if (text.Length == 9)
                {
                    a = Convert.ToInt32(text.Substring(1, 2), 16);
                    r = Convert.ToInt32(text.Substring(3, 2), 16);
                    g = Convert.ToInt32(text.Substring(5, 2), 16);
                    b = Convert.ToInt32(text.Substring(7, 2), 16);
                    // Tracing #80ff0010: the pairs 80, ff, 00 and 10 give alpha 128, red 255,
                    // green 0 and blue 16.
                    return Color.FromArgb(a, r, g, b);
                }
                else
                {
                    r = Convert.ToInt32(text.Substring(1, 2), 16);
                    g = Convert.ToInt32(text.Substring(3, 2), 16);
                    b = Convert.ToInt32(text.Substring(5, 2), 16);
                    // The three-argument FromArgb makes the color fully opaque, alpha 255, which
                    // matches the writer leaving out the alpha pair only for opaque colors.
                    return Color.FromArgb(r, g, b);
                }
            }
            else
            {
                // Text not starting with # must be a KnownColor member name in exact case, since
                // Enum.Parse is case-sensitive here; for example Red gives the named color Red.
                return Color.FromKnownColor((KnownColor)Enum.Parse(typeof(KnownColor), text));
            }
        }

        /// <summary>
        /// 将颜色字符串转成颜色对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>颜色对象</returns>
        public static Color ToColor(string text, Color defValue)
        {
            try
            {
                // Malformed hex, a short string, an unknown name and null text all end up
                // returning defValue.
                return ToColor(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        /// <summary>
        /// 将float数组对象转成字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>float数组字符串</returns>
        public static string ToString(float[] value)
        {
            if (value == null)
            {
                return "null";
            }
            else
            {
                // Each number is formatted with the invariant culture, so the decimal separator is
                // always a period and never collides with the comma between items; for example
                // {1.5f, 2f} becomes 1.5,2.
                return string.Join(",", value.Select(t => t.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// 将 numbers,numbers,... 转成float数组对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>float数组对象</returns>
        public static float[] ToFloatArray(string text)
        {
            // Only the exact text null means a null array; any other text, including the empty
            // string, is split on commas, and an empty piece fails to parse.
            if (text == "null")
            {
                return null;
            }
            else
            {
                string[] texts = text.Split(',');
                int length = texts.Length;
                float[] items = new float[length];
                for (int i = 0; i < length; i++)
                {
                    // Parsing with the invariant culture mirrors the writer, so the text reads
                    // back the same under any current culture.
                    items[i] = float.Parse(texts[i], System.Globalization.CultureInfo.InvariantCulture);
                }
                return items;
            }
        }

        /// <summary>
        /// 将 numbers,numbers,... 转成float数组对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>float数组对象</returns>
        public static float[] ToFloatArray(string text, float[] defValue)
        {
            try
            {
                return ToFloatArray(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        /// <summary>
        /// 将int数组对象转成字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>int数组字符串</returns>
        public static string ToString(int[] value)
        {
            if (value == null)
            {
                return "null";
            }
            else
            {
                // Unlike the float and double arrays, items go through ToString(int) with the
                // current culture, and ToIntArray reads them back through ToInt with the same
                // culture.
                return string.Join(",", value.Select(t => ObjectSerializerConvert.ToString(t)));
            }
        }

        /// <summary>
        /// 将 numbers,numbers,... 转成int数组对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>int数组对象</returns>
        public static int[] ToIntArray(string text)
        {
            if (text == "null")
            {
                return null;
            }
            else
            {
                // A single number without commas splits into one piece, so 7 gives an array
                // holding 7.
                string[] texts = text.Split(',');
                int length = texts.Length;
                int[] items = new int[length];
                for (int i = 0; i < length; i++)
                {
                    // int.Parse allows leading and trailing white space by default, so 1, 2 parses
                    // as well as 1,2.
                    items[i] = ObjectSerializerConvert.ToInt(texts[i]);
                }
                return items;
            }
        }

        /// <summary>
        /// 将 numbers,numbers,... 转成int数组对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>int数组对象</returns>
        public static int[] ToIntArray(string text, int[] defValue)
        {
            try
            {
                return ToIntArray(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        /// <summary>
        /// 将double数组对象转成字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>double数组字符串</returns>
        public static string ToString(double[] value)
        {
            if (value == null)
            {
                return "null";
            }
            else
            {
                // Invariant formatting here, as for float arrays, keeps the period as decimal
                // separator so the commas stay unambiguous.
                return string.Join(",", value.Select(t => t.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// 将 numbers,numbers,... 转成double数组对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>double数组对象</returns>
        public static double[] ToDoubleArray(string text)
        {
            if (text == "null")
            {
                return null;
            }
            else
            {
                // Splitting yields one piece per comma plus one, so the array length equals the
                // number of written items.
                string[] texts = text.Split(',');
                int length = texts.Length;
                double[] items = new double[length];
                for (int i = 0; i < length; i++)
                {
                    items[i] = double.Parse(texts[i], System.Globalization.CultureInfo.InvariantCulture);
                }
                return items;
            }
        }

        /// <summary>
        /// 将 numbers,numbers,... 转成double数组对象
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>double数组对象</returns>
        public static double[] ToDoubleArray(string text, double[] defValue)
        {
            try
            {
                return ToDoubleArray(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        /// <summary>
        /// 将枚举对象转成字符串
        /// </summary>
        /// <param name="value">待转化的对象</param>
        /// <returns>枚举字符串</returns>
        public static string ToString(Enum value)
        {
            // Gives the member name, a comma-and-space list of names for a combination of a Flags
            // enum, or the number when no name matches.
            return value.ToString();
        }

        /// <summary>
        /// 将字符串转成枚举对象
        /// </summary>
        /// <typeparam name="T">枚举类型 
        /// 约束T为结构体
        /// 【约束语句 where T : struct 在编译时有效，运行时无效】
        /// </typeparam>
        /// <param name="text">待转化的字符串</param>
        /// <returns>枚举对象</returns>
        public static T ToEnum<T>(string text)
            where T : struct
        {
            // Enum.Parse is case-sensitive here and also accepts numeric text; a T that is not an
            // enum makes it throw ArgumentException.
            return (T)Enum.Parse(typeof(T), text);
        }

        /// <summary>
        /// 将字符串转成枚举对象
        /// </summary>
        /// <typeparam name="T">枚举类型 
        /// 约束T为结构体
        /// 【约束语句 where T : struct 在编译时有效，运行时无效】
        /// </typeparam>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>枚举对象</returns>
        public static T ToEnum<T>(string text, T defValue)
            where T : struct
        {
            T value;
            // Enum.TryParse returns false instead of throwing for unknown names and for null text,
            // so defValue covers both, though a T that is not an enum still throws.
            if (Enum.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// 枚举数组值转成字符串
        /// </summary>
        /// <typeparam name="T">枚举数组值类型 
        /// 约束T为结构体
        /// 【约束语句 where T : struct 在编译时有效，运行时无效】
        /// </typeparam>
        /// <param name="value">待转化的对象</param>
        /// <returns>枚举数组字符串</returns>
        public static string ToString<T>(T[] value)
            where T : struct
        {
            if (value == null)
            {
                return "null";
            }
            else
            {
                // Each element is written by its own ToString, so an enum array becomes its member
                // names joined by commas.
                return string.Join(",", value.Select(t => t.ToString()));
            }
        }

        /// <summary>
        /// 将字符串转成枚举数组 
        /// </summary>
        /// <typeparam name="T">枚举数组值类型 
        /// 约束T为结构体
        /// 【约束语句 where T : struct 在编译时有效，运行时无效】
        /// </typeparam>
        /// <param name="text">待转化的字符串</param>
        /// <returns>枚举数组</returns>
        public static T[] ToEnumArray<T>(string text)
           where T : struct
        {
            if (text == "null")
            {
                return null;
            }
            else
            {
                // The text null has already been handled, so every other text, even empty, is
                // split and each piece must be a member name or number.
                string[] texts = text.Split(',');
                int length = texts.Length;
                T[] items = new T[length];
                for (int i = 0; i < length; i++)
                {
                    // Each comma-separated piece goes through ToEnum, so an unknown name or an
                    // empty piece throws.
                    items[i] = ObjectSerializerConvert.ToEnum<T>(texts[i]);
                }
                return items;
            }
        }

        /// <summary>
        /// 将字符串转成枚举数组 
        /// </summary>
        /// <typeparam name="T">枚举数组值类型 
        /// 约束T为结构体
        /// 【约束语句 where T : struct 在编译时有效，运行时无效】
        /// </typeparam>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>枚举数组</returns>
        public static T[] ToEnumArray<T>(string text, T[] defValue)
              where T : struct
        {
            try
            {
                return ToEnumArray<T>(text);
            }
            catch (Exception)
            {
                return defValue;
            }
        }

        /// <summary>
        /// Guid转成字符串
        /// </summary>
        /// <param name="value">待转化的Guid</param>
        /// <returns>字符串</returns>
        public static string ToString(Guid value)
        {
            // The default format is 32 hex digits in hyphen-separated groups, which Guid.Parse
            // reads back.
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成Guid
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>Guid</returns>
        public static Guid ToGuid(string text)
        {
            // Guid.Parse also accepts the other standard forms, such as digits without hyphens or
            // wrapped in braces.
            return Guid.Parse(text);
        }

        /// <summary>
        /// 字符串转成Guid
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>Guid</returns>
        public static Guid ToGuid(string text, Guid defValue)
        {
            Guid value;
            // Null and malformed text both make TryParse return false, giving defValue.
            if (Guid.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// bool转成字符串
        /// </summary>
        /// <param name="value">待转化的bool</param>
        /// <returns>字符串</returns>
        public static string ToString(bool value)
        {
            // Writes True or False, which ToBool reads back.
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成DateTime
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>DateTime</returns>
        public static DateTime ToDateTime(string text)
        {
            // The pattern matches ToString(DateTime); the / and : in it stand for the current
            // culture's date and time separators, and the same culture is used on both sides.
            return DateTime.ParseExact(text, "yyyy/MM/dd-HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 字符串转成DateTime
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>DateTime</returns>
        public static DateTime ToDateTime(string text, DateTime defValue)
        {
            DateTime value;
            // Same pattern and culture as ToDateTime; null text or a text of a different shape
            // returns defValue.
            if (DateTime.TryParseExact(text, "yyyy/MM/dd-HH:mm:ss",
                System.Globalization.CultureInfo.CurrentCulture,
                System.Globalization.DateTimeStyles.None,
                out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// DateTime转成字符串
        /// </summary>
        /// <param name="value">待转化的DateTime</param>
        /// <returns>字符串</returns>
        public static string ToString(DateTime value)
        {
            // Fractions of a second and the DateTime kind are dropped, so a value read back by
            // ToDateTime has whole seconds and Unspecified kind.
            return value.ToString("yyyy/MM/dd-HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 字符串转成bool
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>bool值</returns>
        public static bool ToBool(string text)
        {
            // bool.Parse ignores letter case and surrounding white space but accepts only the
            // words true and false, not 1 or 0.
            return bool.Parse(text);
        }

        /// <summary>
        /// 字符串转成bool
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>bool值</returns>
        public static bool ToBool(string text, bool defValue)
        {
            bool value;
            if (bool.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// byte转成字符串
        /// </summary>
        /// <param name="value">待转化的byte</param>
        /// <returns>字符串</returns>
        public static string ToString(byte value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成byte
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>byte值</returns>
        public static byte ToByte(string text)
        {
            // byte.Parse accepts only 0 to 255; text outside that range throws an
            // OverflowException.
            return byte.Parse(text);
        }

        /// <summary>
        /// 字符串转成byte
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>byte值</returns>
        public static byte ToByte(string text, byte defValue)
        {
            byte value;
            // Out-of-range text such as 256 makes TryParse return false, giving defValue.
            if (byte.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// uint转成字符串
        /// </summary>
        /// <param name="value">待转化的uint</param>
        /// <returns>字符串</returns>
        public static string ToString(uint value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成uint
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>uint值</returns>
        public static uint ToUint(string text)
        {
            // Negative text is out of range for uint and throws an OverflowException.
            return uint.Parse(text);
        }

        /// <summary>
        /// 字符串转成uint
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>uint值</returns>
        public static uint ToUint(string text, uint defValue)
        {
            uint value;
            if (uint.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// int转成字符串
        /// </summary>
        /// <param name="value">待转化的int</param>
        /// <returns>字符串</returns>
        public static string ToString(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成int
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>int值</returns>
        public static int ToInt(string text)
        {
            // Parsing uses the current culture and the default integer style, so a sign and
            // surrounding white space are accepted but thousands separators and decimals are not.
            return int.Parse(text);
        }

        /// <summary>
        /// 字符串转成int
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>int值</returns>
        public static int ToInt(string text, int defValue)
        {
            int value;
            // Null, empty, non-numeric and out-of-range text all return defValue.
            if (int.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// long转成字符串
        /// </summary>
        /// <param name="value">待转化的long</param>
        /// <returns>字符串</returns>
        public static string ToString(long value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成long
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>long值</returns>
        public static long ToLong(string text)
        {
            return long.Parse(text);
        }

        /// <summary>
        /// 字符串转成long
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>long值</returns>
        public static long ToLong(string text, long defValue)
        {
            long value;
            if (long.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// float转成字符串
        /// </summary>
        /// <param name="value">待转化的float</param>
        /// <returns>字符串</returns>
        public static string ToString(float value)
        {
            // Written with the current culture and default format, unlike the invariant culture
            // used for float arrays.
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成float
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>float值</returns>
        public static float ToFloat(string text)
        {
            // Parses with the current culture, matching ToString(float).
            return float.Parse(text);
        }

        /// <summary>
        /// 字符串转成float
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>float值</returns>
        public static float ToFloat(string text, float defValue)
        {
            float value;
            if (float.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// double转成字符串
        /// </summary>
        /// <param name="value">待转化的double</param>
        /// <returns>字符串</returns>
        public static string ToString(double value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成double
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>double值</returns>
        public static double ToDouble(string text)
        {
            return double.Parse(text);
        }

        /// <summary>
        /// 字符串转成double
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>double值</returns>
        public static double ToDouble(string text, double defValue)
        {
            double value;
            if (double.TryParse(text, out value))
                return value;
            else
                return defValue;
        }


        /// <summary>
        /// decimal转成字符串
        /// </summary>
        /// <param name="value">待转化的decimal</param>
        /// <returns>字符串</returns>
        public static string ToString(decimal value)
        {
            // decimal.ToString keeps trailing zeros, so 1.50 is written as 1.50 and decimal.Parse
            // restores that scale.
            return value.ToString();
        }

        /// <summary>
        /// 字符串转成decimal
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>decimal值</returns>
        public static decimal ToDecimal(string text)
        {
            return decimal.Parse(text);
        }

        /// <summary>
        /// 字符串转成decimal
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <param name="defValue">转化失败则返回该值</param>
        /// <returns>decimal值</returns>
        public static decimal ToDecimal(string text, decimal defValue)
        {
            decimal value;
            if (decimal.TryParse(text, out value))
                return value;
            else
                return defValue;
        }

        /// <summary>
        /// 字符串转成基本类型
        /// </summary>
        /// <param name="text">待转化的字符串</param>
        /// <returns>基本类型值</returns>
        public static Type StringToBasicType(string text)
        {
            // Null and empty text give null, the same null that BasicTypeToString writes as an
            // empty string.
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            Type value = null;
            // Names compare case-insensitively, so Int, int and INT all give System.Int32; they
            // follow C# keyword spelling rather than CLR names, for example Long for Int64 and
            // Float for Single.
            if (string.Equals(text, "String", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.String);
            }
            else if (string.Equals(text, "Int", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Int32);
            }
            else if (string.Equals(text, "Double", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Double);
            }
            else if (string.Equals(text, "Decimal", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Decimal);
            }
            else if (string.Equals(text, "Long", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Int64);
            }
            else if (string.Equals(text, "Float", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Single);
            }
            else if (string.Equals(text, "Byte", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Byte);
            }
            else if (string.Equals(text, "DateTime", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.DateTime);
            }
            else if (string.Equals(text, "Short", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Int16);
            }
            else if (string.Equals(text, "Ulong", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.UInt64);
            }
            else if (string.Equals(text, "Ushort", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.UInt16);
            }
            else if (string.Equals(text, "Sbyte", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.SByte);
            }
            else if (string.Equals(text, "Uint", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.UInt32);
            }
            else if (string.Equals(text, "Bool", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Boolean);
            }
            else if (string.Equals(text, "Guid", StringComparison.OrdinalIgnoreCase))
            {
                value = typeof(System.Guid);
            }
            else
            {
                // Any unrecognised name, including Object itself, falls back to typeof(object)
                // rather than failing.
                value = typeof(System.Object);
            }

            return value;
        }

        /// <summary>
        /// 将基本类型转成字符串
        /// </summary>
        /// <param name="type">基本类型</param>
        /// <returns>字符串</returns>
        public static string BasicTypeToString(Type type)
        {
            string value = null;
            // The null check comes first, so a null type becomes an empty string instead of
            // falling through to Object.
            if (type == null)
            {
                value = string.Empty;
            }
            else if (type == typeof(System.String))
            {
                value = "String";
            }
            else if (type == typeof(System.Int32))
            {
                value = "Int";
            }
            else if (type == typeof(System.Double))
            {
                value = "Double";
            }
            else if (type == typeof(System.Decimal))
            {
                value = "Decimal";
            }
            else if (type == typeof(System.Int64))
            {
                value = "Long";
            }
            else if (type == typeof(System.Single))
            {
                value = "Float";
            }
            else if (type == typeof(System.Byte))
            {
                value = "Byte";
            }
            else if (type == typeof(System.DateTime))
            {
                value = "DateTime";
            }
            else if (type == typeof(System.Int16))
            {
                value = "Short";
            }
            else if (type == typeof(System.UInt64))
            {
                value = "Ulong";
            }
            else if (type == typeof(System.UInt16))
            {
                value = "Ushort";
            }
            else if (type == typeof(System.SByte))
            {
                value = "Sbyte";
            }
            else if (type == typeof(System.UInt32))
            {
                value = "Uint";
            }
            else if (type == typeof(System.Boolean))
            {
                value = "Bool";
            }
            else if (type == typeof(System.Guid))
            {
                value = "Guid";
            }
            else
            {
                // Every type not listed, such as char or a custom class, is written as Object, so
                // its exact type is lost on the way back through StringToBasicType.
                value = "Object";
            }

            return value;
        }

        #endregion

    }
}
