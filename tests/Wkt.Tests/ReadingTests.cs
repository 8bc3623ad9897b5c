/*
 * Checks that WktConvert.Deserialize reads WKT from a string or a stream into a tree of WktNode,
 * WktArray and WktValue objects, and that ToString writes that tree back with square brackets and
 * commas. Each test reads text and then compares either the typed child values or the written
 * text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Wkt.NET;
using Wkt.NET.Linq;
using Wkt.NET.Serialization;
using Xunit;

namespace Wkt.Tests
{
    public class ReadingTests
    {
        [Fact]
        public void Deserialize_Text_ReadsNestedNodeWithTypedChildren()
        {
            // Text between a '[' and its matching ']' stays one string with its commas and
            // brackets. The other values come back as int, double, DateTime and Guid.
            const string text = "X[[a, (b) [c]],1,2.5, 2020-01-02,3f2504e0-4f89-11d3-9a0c-0305e82c3301,SUB[7]]";

            var node = Assert.IsType<WktNode>(WktConvert.Deserialize(text));

            Assert.Equal("X", node.Key);
            Assert.Equal(
                new object[] { "a, (b) [c]", 1, 2.5, new DateTime(2020, 1, 2), new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301") },
                node.Take(5).Select(v => v.Value));
            var sub = Assert.IsType<WktNode>(node[5]);
            Assert.Equal("SUB", sub.Key);
            Assert.Equal(7, sub[0].Value);
            // WktSerializer.Deserialize must give a tree that writes the same text as the one from
            // WktConvert.
            Assert.Equal(node.ToString(), new WktSerializer().Deserialize(text).ToString());
        }

        [Fact]
        public void Deserialize_Stream_ReadsLikeTextAndClosesTheStream()
        {
            var stream = new MemoryStream(Encoding.UTF8.GetBytes("POINT(1.5\t2.5)\r\n"));

            var node = Assert.IsType<WktNode>(WktConvert.Deserialize(stream));

            // The tab and the trailing line break only separate values, and the parentheses are
            // written back as square brackets.
            Assert.Equal("POINT[1.5,2.5]", node.ToString());
            Assert.False(stream.CanRead);
        }

        [Theory]
        [InlineData("", typeof(WktArray), "")]
        [InlineData("42", typeof(WktValue), "42")]
        [InlineData("1 [a b] 2.5", typeof(WktArray), "1,[a b],2.5")]
        [InlineData("(1,2)", typeof(WktNode), "[1,2]")]
        [InlineData("A[1,2", typeof(WktNode), "A[1,2]")]
        [InlineData("1]", typeof(WktArray), "1")]
        public void Deserialize_TopLevelTextGivesOneRoot(string text, Type rootType, string expected)
        {
            // Empty input, several values, a node with no name, a node left open and a stray
            // closing bracket each still give a single root.
            var root = WktConvert.Deserialize(text);

            Assert.IsType(rootType, root);
            Assert.Equal(expected, root.ToString());
        }
    }
}
