/*
 * Tests StringList directly: each list is built by repeated Add and read back through the indexer
 * from 0 to Length - 1, which checks the item order after adding, sorting and assigning.
 */
using System;
using System.Linq;
using Xunit;

namespace Day4_1
{
    public class StringListTests
    {
        /// <summary>
        /// Add puts each new item first, so Of("a", "b", "c") holds c, b, a.
        /// </summary>
        static StringList Of(params String[] items)
        {
            StringList list = new StringList();
            foreach (String item in items)
                list.Add(item);
            return list;
        }

        static String[] Items(StringList list)
        {
            return Enumerable.Range(0, list.Length).Select(i => list[i]).ToArray();
        }

        [Fact]
        public void AddPutsNewestFirst()
        {
            StringList list = Of("a", "b", "c");

            Assert.Equal(3, list.Length);
            Assert.Equal(new[] { "c", "b", "a" }, Items(list));
        }

        [Fact]
        public void SortOrdersAscending()
        {
            StringList list = Of("Otto", "Arvid", "Mira", "Birk");

            list.Sort();

            Assert.Equal(new[] { "Arvid", "Birk", "Mira", "Otto" }, Items(list));
        }

        [Fact]
        public void SetterReplacesOneItem()
        {
            StringList list = Of("a", "b", "c");

            list[1] = "x";

            Assert.Equal(new[] { "c", "x", "a" }, Items(list));
        }

        // 2 is the end of a two-item list; 5 runs off the chain inside the walk.
        [Theory]
        [InlineData(2)]
        [InlineData(5)]
        public void ReadingOrAssigningPastTheEndThrows(int index)
        {
            StringList list = Of("a", "b");

            // Both the getter and the setter must throw IndexOutOfRangeException rather than
            // return or write anything.
            Assert.Throws<IndexOutOfRangeException>(() => list[index]);
            Assert.Throws<IndexOutOfRangeException>(() => list[index] = "x");
        }
    }
}
