/*
 * Checks YRemind's reminder array: growth beyond its starting slots, and removal that shifts later
 * entries down.
 */
using System;
using Xunit;

namespace LorraVo.Tests
{
    public class YRemindTests
    {
        [Fact]
        public void AddGrowsPastFiveSlotsAndDeleteClosesTheGap()
        {
            YRemind remind = new YRemind();
            DateTime start = new DateTime(2026, 12, 15, 9, 0, 0);
            for (int i = 0; i < 7; i++)
            {
                remind.Add(start.AddDays(i), "Notes\\1000" + i + ".ynt");
            }

            remind.Delete("Notes\\10002.ynt");

            Assert.Equal(6, remind.length);
            // Seven adds overflow the five starting slots, leaving an array of ten with six
            // entries after the delete.
            Assert.Equal(10, remind.reminds.Length);
            // Removing index 2 moves each later entry down one, so 10003 now sits at 2 and the
            // last date at 5, while index 1 is unchanged.
            Assert.Equal("Notes\\10003.ynt", remind.reminds[2].fileName);
            Assert.Equal(start.AddDays(6), remind.reminds[5].dateTime);
            Assert.Equal(start.AddDays(1), remind.reminds[1].dateTime);
        }

        [Fact]
        public void DeleteRemovesOnlyTheFirstMatchAndIgnoresUnknownFiles()
        {
            YRemind remind = new YRemind();
            DateTime first = new DateTime(2026, 1, 1);
            remind.Add(first, "a.ynt");
            remind.Add(first.AddDays(1), "b.ynt");
            remind.Add(first.AddDays(2), "a.ynt");

            remind.Delete("missing.ynt");
            Assert.Equal(3, remind.length);

            // Only the first a.ynt is removed, and the later one shifts to index 1.
            remind.Delete("a.ynt");
            Assert.Equal(2, remind.length);
            Assert.Equal("b.ynt", remind.reminds[0].fileName);
            Assert.Equal(first.AddDays(2), remind.reminds[1].dateTime);
        }
    }
}
