/*
 * Covers the second button page, which button10 opens. Function buttons mark the entry with a sign
 * that is counted at the next operator or equals, and each one returns to the tape page. Memory
 * buttons save the total, recall saved totals in turn and delete the last one. The memory slot and
 * value are shown in textBlock3.
 */
using Xunit;

namespace Pro_Calculator.Tests
{
    public class FunctionPageTests : PhoneTest
    {
        [Fact]
        public void AFunctionMarksTheEntryReturnsToTheTapeAndCountsOnAnOperatorOrEquals()
        {
            Tap("9 button10");
            Assert.Equal("M_save.png", File(Page.button1.Background));
            Assert.Equal("square_root.png", File(Page.button2.Background));

            // Square root marks the entry and returns to the tape page. "+ 1 =" then gives 3 + 1 =
            // 4.
            Tap("button2");

            Assert.Equal("√9", Page.textBlock2.Text);
            Assert.Equal("tape_del.png", File(Page.button1.Background));

            Tap("+ 1 =");

            Assert.Equal("4", Page.textBlock1.Text);
            Assert.Equal(new[] { "√9", "+ 1", "= 4" }, Tape());
        }

        [Theory]
        [InlineData("2 7 button10 button4 +", "3")]
        [InlineData("4 button10 button6 +", "0.25")]
        [InlineData("2 button10 button7 +", "6.2831852")]
        [InlineData("3 button10 button8 +", "9")]
        [InlineData("2 button10 button10 +", "8")]
        [InlineData("2 7 button10 button4 =", "3")]
        [InlineData("4 button10 button6 =", "0.25")]
        [InlineData("2 button10 button7 =", "6.2831852")]
        [InlineData("3 button10 button8 =", "9")]
        [InlineData("2 button10 button10 =", "8")]
        public void EachFunctionCountsAsItsValue(string taps, string total)
        {
            // Each case checks the total after one marked entry, counted either at "+" or at "=".
            // The function page's button10 is a different function from the tape page's button10.
            Tap(taps);

            Assert.Equal(total, Page.textBlock1.Text);
        }

        [Fact]
        public void ANewMarkReplacesTheOldOneTheSameMarkTakesItOffAndADigitDropsIt()
        {
            Tap("9 button10 button2 button10 button8");
            Assert.Equal("9²", Page.textBlock2.Text);

            // Tapping the same mark a second time removes it. A digit after a mark drops the mark
            // and appends the digit, so 9 becomes 95.
            Tap("button10 button8");
            Assert.Equal("9", Page.textBlock2.Text);

            Tap("button10 button7 5");
            Assert.Equal("95", Page.textBlock2.Text);
        }

        [Fact]
        public void PreviousReturnsToTheTapePage()
        {
            Tap("button10 button9");

            Assert.Equal("tape_del.png", File(Page.button1.Background));
            Assert.Equal("nextpage.png", File(Page.button10.Background));
        }

        [Fact]
        public void MemorySavesTheTotalRecallsTheValuesInTurnAndDeletesTheLast()
        {
            Tap("1 2 + 3 = button10 button1");
            Assert.Equal("(M1)15", Page.textBlock3.Text);
            Tap("button9 + 5 = button10 button1");
            Assert.Equal("(M2)20", Page.textBlock3.Text);

            // Recall goes from the newest saved total to older ones (20, then 15) and then wraps
            // back to 20.
            Tap("button3");
            Assert.Equal("20", Page.textBlock1.Text);
            Tap("button3");
            Assert.Equal("15", Page.textBlock1.Text);
            Assert.Equal("(M1)15", Page.textBlock3.Text);
            Tap("button3");
            Assert.Equal("20", Page.textBlock1.Text);

            // Delete removes the last saved value (M2).
            Tap("button5");

            Assert.Equal("(M1)15", Page.textBlock3.Text);
        }

        [Fact]
        public void RecallAfterARecallAndADeleteStartsAgainFromTheLastSaved()
        {
            // Recall shows 7 (M2), delete drops 7, and the next recall shows 15.
            Tap("1 5 = button10 button1 button9 7 = button10 button1 button3 button5 button3");

            Assert.Equal("15", Page.textBlock1.Text);
            Assert.Equal("(M1)15", Page.textBlock3.Text);
        }

        [Fact]
        public void ARecalledTotalStartsItsBlockWhenTheTapeIsRecalculatedOrTotalled()
        {
            Tap("1 5 = button10 button1 button9 7 = button10 button3 button9 + 2 =");
            Row(0);

            // Row 0 holds the recalled 15. Backspace leaves "1", and "1 5" makes 115.
            Tap("button2 button2 1 5 =");
            Row(7);

            // The recalled 15 still starts its own block after recalculation, so the subtotal is
            // 15 + 2 = 17.
            Tap("button4");

            Assert.Equal(new[] { "115", "= 115", "--- --------------", "7", "= 7", "--- --------------", "15", "mark.png + 2", "= 17", "= 17" }, Tape());
        }

        [Fact]
        public void MemoryWithNoneSavedRecallsAndDeletesNothing()
        {
            // When nothing is saved, recall and delete change nothing.
            Tap("1 2 + 3 = button10 button3 button5");

            Assert.Equal("15", Page.textBlock1.Text);
            Assert.Equal("", Page.textBlock3.Text);
        }
    }
}
