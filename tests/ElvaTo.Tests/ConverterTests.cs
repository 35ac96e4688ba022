/*
 * Unit tests of the ElvaTo.Util extension methods on enums, values, strings, arrays, streams,
 * images and sequences, plus DiffHelper's word diff; none of them touch Service or the settings.
 * Node and NamedNode give Clone a base type and a derived type.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ElvaTo.Definitions;
using ElvaTo.Util;
using Xunit;

namespace ElvaTo.Tests
{
    public class ConverterTests
    {
        public class Node
        {
            public string Name { get; set; }
            public string Children { get; set; }
        }

        public class NamedNode : Node
        {
            public int Size { get; set; }
        }

        [Fact]
        public void EnumListsAndNext()
        {
            // Pattern's numbers run 0 to 8 and then 999 for Customize; EnumToIntArray lists every
            // value whichever member it is called on.
            var ints = new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 999 };
            Assert.Equal(ints, Pattern.GMT.EnumToIntArray());
            Assert.Equal(ints.Select(x => x.ToString()), Pattern.GMT.EnumToIntStringArray());
            Assert.Equal(999, Pattern.Customize.EnumToInt());
            Assert.Equal("1", Pattern.GMT.EnumToIntString());
            // Names come in declaration order, and the instance form lists the same names as the
            // Type form.
            Assert.Equal(new[] { "UTC", "GMT", "Normal" }, Pattern.UTC.EnumToStringArray().Take(3));
            Assert.Equal(Pattern.GMT.EnumToStringArray(), typeof(Pattern).EnumToStringArray());
            Assert.Equal(Pattern.GMT, Pattern.UTC.Next());
            // Next wraps from the last member, Customize, back to the first, UTC.
            Assert.Equal(Pattern.UTC, Pattern.Customize.Next());
        }

        [Fact]
        public void ValuesAndStrings()
        {
            Assert.Equal(Pattern.Ymd, "Ymd".GetValue<Pattern>(ValueTypes.Enum));
            Assert.Equal(42, "42".GetValue<int>(ValueTypes.Int32));
            Assert.Equal("42", 42.GetValue<string>(ValueTypes.String));
            Assert.True(new[] { 1, 2 }.InArray(2));
            Assert.False(new[] { 1, 2 }.InArray(3));
            // A null array gives false rather than throwing.
            Assert.False(((int[])null).InArray(1));
            Assert.Equal("Abc", "abc".UpperCaseFirst());
            // A first character with no case, such as a Chinese character, is left as it is.
            Assert.Equal("中abc", "中abc".UpperCaseFirst());
            Assert.Equal(new byte[] { 1, 2, 3 }, Converter.Base64ToBytes("AQID"));
            // Empty base64 gives null, not an empty array.
            Assert.Null(Converter.Base64ToBytes(""));

            // A stream read to its end is written whole.
            var file = Path.GetTempFileName();
            using (var stream = new MemoryStream(new byte[] { 1, 2, 3 }))
            {
                stream.Position = 3;
                Converter.StreamToFile(stream, file);
            }
            // All three bytes are written even though the stream's position was at its end.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
            File.Delete(file);
        }

        [Fact]
        public void Base64ToBitmap()
        {
            using (var ms = new MemoryStream())
            using (var source = new Bitmap(2, 3))
            {
                source.Save(ms, ImageFormat.Png);
                var bmp = Converter.Base64ToImage(Convert.ToBase64String(ms.ToArray()));
                // A 2×3 PNG sent through base64 keeps its size, and null input gives null.
                Assert.Equal(new Size(2, 3), bmp.Size);
            }
            Assert.Null(Converter.Base64ToImage(null));
        }

        [Fact]
        public void SequenceExtensions()
        {
            // Items that the comparer calls equal are dropped after the first, so "A" goes and "a"
            // stays.
            Assert.Equal(new[] { "a", "b" }, new[] { "a", "A", "b" }.Distinct((x, y) => string.Equals(x, y, StringComparison.OrdinalIgnoreCase)));
            Assert.Equal(new[] { ("a", 0), ("b", 1) }, new[] { "a", "b" }.WithIndex());
            Assert.True(new[] { 1, 2 }.ArrayContains(new[] { 2, 3 }));
            Assert.False(new[] { 1, 2 }.ArrayContains(new[] { 3 }));
            // Only Name carries over into the copy; Children and Size keep their defaults.
            var copy = new NamedNode { Name = "n", Children = "c", Size = 5 }.Clone<NamedNode, Node>();
            Assert.Equal("n", copy.Name);
            Assert.Null(copy.Children);
            Assert.Equal(0, copy.Size);
        }

        [Fact]
        public void DisplayWordsMarkChangedRuns()
        {
            // The new text splits into unchanged runs and highlighted changes, ab, [X], de, [Y],
            // f; the old text shows c as changed, and the inserted Y has no run in it.
            var changed = DiffHelper.GetDisplayWords("abcdef", "abXdeYf", out var old);
            Assert.Equal("ab,[X],de,[Y],f", string.Join(",", changed.Select(w => w.highlight ? $"[{w.text}]" : w.text)));
            Assert.Equal("ab,[c],de,f", string.Join(",", old.Select(w => w.highlight ? $"[{w.text}]" : w.text)));
            // The unchanged first run is the same object in both lists, not a copy.
            Assert.Same(old[0], changed[0]);
        }
    }
}
