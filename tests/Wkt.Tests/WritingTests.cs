/*
 * Checks WktSerializer.Serialize with default and custom settings. It also checks that the text it
 * writes reads back through WktConvert to a tree that writes the same text again.
 */
using System;
using System.Globalization;
using Wkt.NET;
using Wkt.NET.Enum;
using Wkt.NET.Linq;
using Wkt.NET.Serialization;
using Xunit;

namespace Wkt.Tests
{
    public class WritingTests
    {
        [Fact]
        public void Serialize_DefaultSettings_SeparatesWithCommasAndRefusesOtherObjects()
        {
            var serializer = new WktSerializer();

            Assert.Equal("POINT[1.5,2.5,[a]]", serializer.Serialize(new WktNode("POINT", 1.5, 2.5, "a")));
            // Only WktValue trees are written; a string, even one holding WKT, throws
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => serializer.Serialize("POINT[1]"));
        }

        [Fact]
        public void Serialize_WithSettings_UsesBracketsSeparatorsAndProvider()
        {
            var settings = WktSerializationSettings.CreateDefaultSettings();
            settings.ArraySerializeType = ArraySerializeType.Parentheses;
            settings.NodeSeparator = " ";
            settings.ArraySeparator = ";";
            settings.FormatProvider = new NumberFormatInfo { NumberDecimalSeparator = "," };
            var tree = new WktNode("A", 1.5, new WktArray(1, 2), new WktNode("B"));

            // NodeSeparator goes between the node's children and ArraySeparator between array
            // items. So A's children are split by spaces and the nested array by ';'. The provider
            // writes 1.5 as 1,5, and the childless node B still gets its empty parentheses.
            Assert.Equal("A(1,5 (1;2) B())", new WktSerializer().Serialize(tree, settings));
        }

        [Theory]
        [InlineData(ArraySerializeType.SquareBrackets)]
        [InlineData(ArraySerializeType.Parentheses)]
        public void Serialize_WrittenTreeReadsBackEqual(ArraySerializeType type)
        {
            var settings = WktSerializationSettings.CreateDefaultSettings();
            settings.ArraySerializeType = type;
            var serializer = new WktSerializer();
            var tree = new WktNode("PROJCS", "Mercator", 42, 0.5, new WktNode("UNIT", "metre", 1));

            string text = serializer.Serialize(tree, settings);
            var back = Assert.IsType<WktNode>(WktConvert.Deserialize(text));

            // The second child reads back as an int, so typed values survive the round trip in
            // either bracket style.
            Assert.Equal(42, back[1].Value);
            Assert.Equal(text, serializer.Serialize(back, settings));
        }
    }
}
