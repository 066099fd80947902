/*
 * Checks ObjectSerializerConvert's text conversions. Values written with ToString come back
 * unchanged through the matching To method, and float and double arrays survive a culture whose
 * decimal separator is a comma. Overloads that take a default return it on bad text while those
 * without one throw, and images round-trip through text.
 */
using System.Drawing;
using NORTANEX.Antlr4ExprEval.Xml;
using Xunit;

namespace NORTANEX.Antlr4ExprEval.Tests
{
    public class ObjectSerializerConvertTests
    {
        [Fact]
        public void ValuesRoundTripThroughText()
        {
            // Known colors are written by name; other colors become # followed by alpha, red,
            // green and blue as two lowercase hex digits each, so alpha 16 becomes 10; six digits
            // read back as fully opaque.
            Assert.Equal("Red", ObjectSerializerConvert.ToString(Color.Red));
            Assert.Equal(Color.Red, ObjectSerializerConvert.ToColor("Red"));
            Color argb = Color.FromArgb(16, 1, 2, 255);
            Assert.Equal("#100102ff", ObjectSerializerConvert.ToString(argb));
            // Colors are compared with ToArgb because Color equality also weighs how a color was
            // created, not only its channels.
            Assert.Equal(argb.ToArgb(), ObjectSerializerConvert.ToColor("#100102ff").ToArgb());
            Assert.Equal(Color.FromArgb(1, 2, 255).ToArgb(), ObjectSerializerConvert.ToColor("#0102ff").ToArgb());

            // Arrays round-trip with negative values intact, and the text "null" reads back as a
            // null array rather than an empty one.
            Assert.Equal(new[] { 1, -2, 3 }, ObjectSerializerConvert.ToIntArray(ObjectSerializerConvert.ToString(new[] { 1, -2, 3 })));
            Assert.Equal(new[] { 1.5, 2.25 }, ObjectSerializerConvert.ToDoubleArray(ObjectSerializerConvert.ToString(new[] { 1.5, 2.25 })));
            Assert.Equal(new[] { 0.5f }, ObjectSerializerConvert.ToFloatArray(ObjectSerializerConvert.ToString(new[] { 0.5f })));
            Assert.Null(ObjectSerializerConvert.ToIntArray("null"));
            Assert.Equal(new byte[] { 0, 1, 254 }, ObjectSerializerConvert.ToByteArray(ObjectSerializerConvert.ToString(new byte[] { 0, 1, 254 })));

            Guid guid = Guid.NewGuid();
            Assert.Equal(guid, ObjectSerializerConvert.ToGuid(ObjectSerializerConvert.ToString(guid)));
            Assert.True(ObjectSerializerConvert.ToBool(ObjectSerializerConvert.ToString(true)));
            DateTime time = new DateTime(2024, 2, 29, 13, 5, 9);
            Assert.Equal(time, ObjectSerializerConvert.ToDateTime(ObjectSerializerConvert.ToString(time)));
            Assert.Equal(DayOfWeek.Friday, ObjectSerializerConvert.ToEnum<DayOfWeek>(ObjectSerializerConvert.ToString(DayOfWeek.Friday)));
            // Enum arrays are read from comma-separated member names.
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Sunday }, ObjectSerializerConvert.ToEnumArray<DayOfWeek>("Monday,Sunday"));
            Assert.Equal(12.75m, ObjectSerializerConvert.ToDecimal(ObjectSerializerConvert.ToString(12.75m)));
            Assert.Equal(-7L, ObjectSerializerConvert.ToLong(ObjectSerializerConvert.ToString(-7L)));
            Assert.Equal(typeof(int), ObjectSerializerConvert.StringToBasicType(ObjectSerializerConvert.BasicTypeToString(typeof(int))));
        }

        [Fact]
        public void FloatAndDoubleArraysRoundTripUnderACommaCulture()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // In de-DE, 1.5 would print as "1,5" and collide with the comma between array
            // elements, so the round trip holds only if numbers are written without culture; the
            // finally block restores the culture for other tests.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 1.5, 2.25 }, ObjectSerializerConvert.ToDoubleArray(ObjectSerializerConvert.ToString(new[] { 1.5, 2.25 })));
                Assert.Equal(new[] { 0.5f, 3f }, ObjectSerializerConvert.ToFloatArray(ObjectSerializerConvert.ToString(new[] { 0.5f, 3f })));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BadTextFallsBackToTheDefault()
        {
            // Each overload with a default returns its fallback on bad text, and one bad element,
            // as in "1,x", replaces the whole int array with the fallback.
            Assert.Equal(Color.Blue, ObjectSerializerConvert.ToColor("NoSuchColor", Color.Blue));
            Assert.Equal(new[] { 9 }, ObjectSerializerConvert.ToIntArray("1,x", new[] { 9 }));
            Assert.Equal(5, ObjectSerializerConvert.ToInt("five", 5));
            Assert.False(ObjectSerializerConvert.ToBool("maybe", false));
            Assert.Equal(Guid.Empty, ObjectSerializerConvert.ToGuid("not-a-guid", Guid.Empty));
            Assert.Equal(DayOfWeek.Monday, ObjectSerializerConvert.ToEnum("Someday", DayOfWeek.Monday));
            Assert.Null(ObjectSerializerConvert.ToByteArray("%%%", null));
            // Text that is not an image also yields the fallback.
            Assert.Null(ObjectSerializerConvert.ToImage("AAAA", null));
            // Without a default, the same bad text throws FormatException.
            Assert.Throws<FormatException>(() => ObjectSerializerConvert.ToInt("five"));
        }

        [Fact]
        public void ImageRoundTripsAsBase64Png()
        {
            // Only one pixel is set, and its exact ARGB value must survive the trip to text and
            // back, along with the 3 by 2 size.
            using (Bitmap bitmap = new Bitmap(3, 2))
            {
                bitmap.SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));
                string text = ObjectSerializerConvert.ToString(bitmap);
                using (Bitmap loaded = (Bitmap)ObjectSerializerConvert.ToImage(text))
                {
                    Assert.Equal(new Size(3, 2), loaded.Size);
                    Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), loaded.GetPixel(2, 1).ToArgb());
                }
            }
        }
    }
}
