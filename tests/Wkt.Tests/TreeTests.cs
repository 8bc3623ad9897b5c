/*
 * Builds trees directly and checks how the constructors wrap their arguments, how ToString writes
 * each kind of value, how list members and key lookup behave, and the Format string extension.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Wkt.NET.Enum;
using Wkt.NET.Linq;
using Wkt.NET.Utilities;
using Xunit;

namespace Wkt.Tests
{
    public class TreeTests
    {
        [Fact]
        public void NewArray_NestsEnumerablesAndReusesExistingValues()
        {
            var existing = new WktValue("x");

            // An existing WktValue is kept as the same instance, and an int array becomes a nested
            // WktArray. The string stays one value rather than an array of characters.
            var array = new WktArray(existing, new[] { 1, 2 }, "ab");
            // A List<object> given to the node becomes its children, so Count is 2, not 1.
            var node = new WktNode("K", new List<object> { existing, 3 });

            Assert.Same(existing, array[0]);
            Assert.Equal(new object[] { 1, 2 }, Assert.IsType<WktArray>(array[1]).Select(v => v.Value));
            Assert.Equal("ab", array[2].Value);
            Assert.Same(existing, node[0]);
            Assert.Equal(2, node.Count);
        }

        [Fact]
        public void ToString_WritesEachKindOfValue()
        {
            Assert.Equal("42", new WktValue(42).ToString());
            // Strings are written inside square brackets, and an enum is written as its number.
            Assert.Equal("[a b]", new WktValue("a b").ToString());
            Assert.Equal("1", new WktValue(ArraySerializeType.Parentheses).ToString());
            Assert.Equal("1,5", new WktValue(1.5).ToString(new NumberFormatInfo { NumberDecimalSeparator = "," }));
            Assert.Equal("P[1,[a]]", new WktNode("P", 1, "a").ToString());
            Assert.Equal("GEOGCS[[WGS 84],UNIT[1]]", new WktNamedNode("GEOGCS", "WGS 84", new WktNode("UNIT", 1)).ToString());
            Assert.Equal("GEOGCS[[WGS 84]]", new WktNamedNode("GEOGCS", "WGS 84").ToString());
        }

        [Fact]
        public void ListMembers_EditTheArrayThatItsTextShows()
        {
            // Trace: [1,2]; Add gives [1,2,3]; Insert at 0 gives [0,1,2,3]; RemoveAt(1) drops the
            // 1, giving [0,2,3]; setting index 0 gives [z],2,3.
            var array = new WktArray(1, 2);

            array.Add(new WktValue(3));
            array.Insert(0, new WktValue(0));
            array.RemoveAt(1);
            array[0] = new WktValue("z");

            Assert.Equal(3, array.Count);
            Assert.Equal("[z],2,3", array.ToString());
        }

        [Fact]
        public void KeyLookup_GivesNullTheNodeOrAnArrayOfMatches()
        {
            var first = new WktNode("A", 1);
            var second = new WktNode("A", 2);
            var single = new WktNode("B");
            var array = new WktArray(first, single, second, new WktValue("A"));

            // Only node keys match, so the WktValue "A" is not counted. One match returns that
            // node, and two or more come back as a WktArray in array order.
            Assert.Null(array["C"]);
            Assert.Same(single, array["B"].As<WktNode>());
            Assert.Null(array["B"].As<WktNamedNode>());
            Assert.Equal(new WktValue[] { first, second }, Assert.IsType<WktArray>(array["A"]));
        }

        [Fact]
        public void Format_WithAndWithoutProvider()
        {
            Assert.Equal("a 1", "{0} {1}".Format("a", 1));
            Assert.Equal("1,5", "{0}".Format(new NumberFormatInfo { NumberDecimalSeparator = "," }, 1.5));
        }
    }
}
