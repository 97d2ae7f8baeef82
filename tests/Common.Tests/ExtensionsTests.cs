/*
 * Checks the extension helpers on numbers, strings, dates and lists at their edge cases. These
 * cover inclusive bounds, reversed ranges, replacing a single match, input with no digits, and
 * minute counts that are zero, negative or over a day.
 */
using System;
using System.Collections.Generic;
using Common.MVVM;
using Xunit;

namespace Common.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void IsBetween_IncludesBothBounds_AndIsFalseWhenStartIsAfterEnd()
        {
            Assert.True(1.IsBetween(1, 5));
            Assert.True(5.IsBetween(1, 5));
            Assert.False(0.IsBetween(1, 5));
            Assert.False(6.IsBetween(1, 5));
            // A reversed range holds nothing, even for a value that lies between the two bounds.
            Assert.False(3.IsBetween(5, 1));
        }

        [Fact]
        public void ToObservableCollections_KeepTheListsItemsInOrder()
        {
            Assert.Equal(new[] { 3, 1, 2 }, new List<int> { 3, 1, 2 }.ToObservableCollection());
            List<BindableModel> models = new() { new BindableModel(), new BindableModel() };
            Assert.Equal(models, models.ToTrulyObservableCollection());
        }

        [Fact]
        public void TimeFromNow_ShowsDaysHoursAndMinutesAhead()
        {
            // The extra 30 seconds, less the moments spent reaching the call, still show as 31
            // minutes, so the test expects a part minute to count as a whole one.
            string text = DateTime.Now.Add(new TimeSpan(1, 2, 30, 30)).TimeFromNow();
            Assert.Equal("1 days 2 hours 31 minutes from now.", text);
        }

        [Fact]
        public void Replace_ChangesOnlyTheFirstMatch_AndThrowsWhenNoneMatches()
        {
            List<int> list = new() { 1, 2, 3, 2 };
            // Only index 1 changes, and the later 2 at index 3 stays.
            list.Replace(x => x == 2, 9);
            Assert.Equal(new[] { 1, 9, 3, 2 }, list);
            // When nothing matches, the test expects ArgumentOutOfRangeException rather than a
            // silent no-op.
            Assert.Throws<ArgumentOutOfRangeException>(() => list.Replace(x => x == 7, 0));
        }

        [Fact]
        public void ExtractNumeric_JoinsDigitRuns_AndGivesZeroWithoutDigits()
        {
            Assert.Equal("123", "a1-2b3".ExtractNumeric());
            // Input with no digit gives the string "0", not an empty string.
            Assert.Equal("0", "abc".ExtractNumeric());
        }

        [Fact]
        public void ToHourMinuteFormat_PadsWithoutCapping_AndGivesZeroForNoMinutes()
        {
            Assert.Equal("02:05", 125.ToHourMinuteFormat());
            // 6000 minutes is 100 hours, shown in full rather than wrapped at 24.
            Assert.Equal("100:00", 6000.ToHourMinuteFormat());
            Assert.Equal("00:00", 0.ToHourMinuteFormat());
            // Negative minutes collapse to 00:00, the same as zero.
            Assert.Equal("00:00", (-30).ToHourMinuteFormat());
        }
    }
}
