/*
 * Covers the tape page's basic keys: digits and point, the four operators, equals, tape delete,
 * backspace, clear all with its MessageBox, C, percent and plus-minus. Each test taps through
 * PhoneTest, then reads the tape rows, the total in textBlock1 and the entry in textBlock2.
 */
using System.Windows;
using Xunit;

namespace Pro_Calculator.Tests
{
    public class TapePageTests : PhoneTest
    {
        [Fact]
        public void StartOpensMainPageWithEmptyDisplayAndTape()
        {
            Assert.IsType<MainPage>(App.RootFrame.Content);
            Assert.Same(App.RootFrame, App.RootVisual);
            Assert.Equal("", Page.textBlock1.Text);
            Assert.Equal("", Page.textBlock2.Text);
            Assert.Empty(Tape());
            Assert.Equal("tape_del.png", File(Page.button1.Background));
        }

        [Fact]
        public void DigitsAndPointFillTheEntryAndPointNeedsADigitFirst()
        {
            // A point tapped before any digit is ignored, and so is a second point.
            Tap(". 1 . 5");
            Assert.Equal("1.5", Page.textBlock2.Text);

            Tap(". 2");

            Assert.Equal("1.52", Page.textBlock2.Text);
        }

        [Fact]
        public void EachOperatorAppliesToTheTotalWritesTheTapeAndShowsItsIcon()
        {
            // Each operator writes the entry with the previous operator and works strictly left to
            // right: 8 + 2 = 10, then 10 - 3 = 7, then 7 × 4 = 28, then 28 ÷ 2 = 14.
            Tap("8 +");
            Assert.Equal("addition.png", File(Page.enterImage.Source));
            Tap("2 -");
            Assert.Equal("10", Page.textBlock1.Text);
            Assert.Equal("subtraction.png", File(Page.enterImage.Source));
            Tap("3 x");
            Assert.Equal("multiplication.png", File(Page.enterImage.Source));
            Tap("4 ÷");
            Assert.Equal("28", Page.textBlock1.Text);
            Assert.Equal("division.png", File(Page.enterImage.Source));
            Tap("2 +");

            Assert.Equal("14", Page.textBlock1.Text);
            Assert.Equal(new[] { "8", "+ 2", "- 3", "x 4", "÷ 2" }, Tape());
            Assert.Equal("", Page.textBlock2.Text);
        }

        [Fact]
        public void AnOperatorOnAnEmptyEntryOnlyChangesTheNextOperation()
        {
            // The "-" replaces "+" without writing a row, so 5 - 3 = 2.
            Tap("5 + - 3 =");

            Assert.Equal("2", Page.textBlock1.Text);
            Assert.Equal(new[] { "5", "- 3", "= 2" }, Tape());
        }

        [Fact]
        public void EqualsWritesTheTotalAndANewNumberStartsANewBlock()
        {
            Tap("1 2 + 3 =");

            Assert.Equal("15", Page.textBlock1.Text);
            Assert.Equal("equals.png", File(Page.totalImage.Source));
            Assert.Null(Page.enterImage.Source);
            Assert.Equal(new[] { "12", "+ 3", "= 15" }, Tape());

            // After "=", the next number writes a separator row and starts a new block at 4.
            Tap("4 +");

            Assert.Equal("4", Page.textBlock1.Text);
            Assert.Equal(new[] { "12", "+ 3", "= 15", "--- --------------", "4" }, Tape());
        }

        [Theory]
        [InlineData("5 0 button5 + 1 =", "50%|+ 1|= 1.5")]
        [InlineData("1 6 button10 button2 x 2 =", "√16|x 2|= 8")]
        public void AMarkedNumberStartsANewBlockAtItsValue(string taps, string rows)
        {
            // A number marked with percent or a function starts the new block at its value: 0.5 +
            // 1 = 1.5 and 4 × 2 = 8.
            Tap("1 + 2 = " + taps);

            Assert.Equal(("1|+ 2|= 3|--- --------------|" + rows).Split('|'), Tape());
        }

        [Fact]
        public void EqualsOnAnEmptyTotalWritesTheEntryAsTheTotal()
        {
            // With no total yet, "=" writes both the entry and "= 7".
            Tap("7 =");

            Assert.Equal("7", Page.textBlock1.Text);
            Assert.Equal(new[] { "7", "= 7" }, Tape());
        }

        [Fact]
        public void TapeDeleteRemovesTheLastRowAndStepsTheTotalBack()
        {
            // Removing "= 15" leaves 12 + 3 = 15. Further deletes step the total back to 12, and
            // then to empty with no total icon.
            Tap("1 2 + 3 = button1");

            Assert.Equal(new[] { "12", "+ 3" }, Tape());
            Assert.Equal("15", Page.textBlock1.Text);

            Tap("button1");

            Assert.Equal(new[] { "12" }, Tape());
            Assert.Equal("12", Page.textBlock1.Text);

            Tap("button1");

            Assert.Empty(Tape());
            Assert.Equal("", Page.textBlock1.Text);
            Assert.Null(Page.totalImage.Source);
        }

        [Fact]
        public void TapeDeleteOfAnOperandRowStepsTheTotalBackBeforeIt()
        {
            // The deleted "+ 3" takes its effect off the total, which returns to 12. The pending 4
            // is kept, so "=" gives 12 + 4 = 16.
            Tap("1 2 + 3 + 4 button1");
            Assert.Equal("12", Page.textBlock1.Text);

            Tap("=");

            Assert.Equal(new[] { "12", "+ 4", "= 16" }, Tape());
        }

        [Fact]
        public void TapeDeleteAfterANumberEqualsBlockShowsTheTotalOfTheRowsLeft()
        {
            // The two deletes remove "= 7" and "7". The total is then taken from the rows that are
            // left: 15.
            Tap("1 5 = 7 = button1 button1");

            Assert.Equal(new[] { "15", "= 15", "--- --------------" }, Tape());
            Assert.Equal("15", Page.textBlock1.Text);
        }

        [Fact]
        public void TapeDeleteThatLeavesNoNumberRowEmptiesTheTotal()
        {
            // "C" on an empty tape writes a separator and a "C" row. Deleting "C" leaves no number
            // row, so the total empties. The next numbers then start after the separator.
            Tap("button4 button1");

            Assert.Equal("", Page.textBlock1.Text);
            Assert.Null(Page.totalImage.Source);

            Tap("3 - 2 =");

            Assert.Equal(new[] { "--- --------------", "3", "- 2", "= 1" }, Tape());
        }

        [Fact]
        public void BackspaceRemovesTheLastCharacter()
        {
            Tap("1 2 3 button2");

            Assert.Equal("12", Page.textBlock2.Text);
        }

        [Theory]
        [InlineData("5 button6 button2")]
        [InlineData("4 button10 button2 button2")]
        public void BackspaceThatLeavesOnlyASignOrMarkEmptiesTheEntry(string taps)
        {
            // Backspace on "-5" or "√4" leaves only the sign or mark, so the entry empties and "+"
            // writes no row.
            Tap(taps);
            Assert.Equal("", Page.textBlock2.Text);

            Tap("+");

            Assert.Empty(Tape());
        }

        [Fact]
        public void ClearAllAsksFirstThenOkClearsAndCancelKeeps()
        {
            string asked = null;
            MessageBoxResult answer = MessageBoxResult.Cancel;
            // Replaces the dialog with a handler that records the question and returns a preset
            // answer.
            MessageBox.Answer = (text, caption, button) =>
            {
                asked = text;
                return answer;
            };
            Tap("1 2 + 3 = button3");

            Assert.Equal("Sure to clear all records?", asked);
            Assert.Equal(3, Tape().Length);
            Assert.Equal("15", Page.textBlock1.Text);

            answer = MessageBoxResult.OK;
            Tap("button3");

            Assert.Empty(Tape());
            Assert.Equal("", Page.textBlock1.Text);
            Assert.Null(Page.totalImage.Source);
        }

        [Fact]
        public void ClearEmptiesTheEntryWritesTheSeparatorAndACRowAndKeepsTheTotal()
        {
            // C drops the entry 3 without writing it. The total 5 and the pending "+" are kept, so
            // "4 =" gives 5 + 4 = 9.
            Tap("5 + 3 button4");

            Assert.Equal(new[] { "5", "--- --------------", "C" }, Tape());
            Assert.Equal("", Page.textBlock2.Text);

            Tap("4 =");

            Assert.Equal(new[] { "5", "--- --------------", "C", "+ 4", "= 9" }, Tape());
        }

        [Fact]
        public void PercentTogglesOnTheEntryAndCountsAsAHundredth()
        {
            // Percent toggles on and off. 50% counts as a hundredth: 200 + 0.5 = 200.5.
            Tap("2 0 0 + 5 0 button5");
            Assert.Equal("50%", Page.textBlock2.Text);
            Tap("button5");
            Assert.Equal("50", Page.textBlock2.Text);

            Tap("button5 =");

            Assert.Equal("200.5", Page.textBlock1.Text);
            Assert.Equal(new[] { "200", "+ 50%", "= 200.5" }, Tape());
        }

        [Fact]
        public void PlusMinusChangesTheSignOfTheEntry()
        {
            Tap("1 0 + 3 button6");
            Assert.Equal("-3", Page.textBlock2.Text);

            Tap("=");
            Assert.Equal("7", Page.textBlock1.Text);

            // The negated 50% counts as -0.5: 7 - 0.5 = 6.5.
            Tap("+ 5 0 button5 button6 =");

            Assert.Equal("6.5", Page.textBlock1.Text);
        }
    }
}
