/*
 * Drives flag mode and row editing on the real MainPage through PhoneTest's Tap and Row helpers,
 * then compares the tape rows and the displays. Button7 switches flag mode on and off: in flag
 * mode a tapped row toggles a red flag, and button8 copies the flagged rows to the end of the tape
 * as a new block and totals them. Outside flag mode a tapped row is marked instead. Button2,
 * button3, button4 and button1 then edit the marked row, insert a row after it, write a subtotal
 * after it, or delete it. While a row is being edited, the entry and its operator replace the
 * row's values when OK (the "=" button) is tapped, and the whole tape is recalculated.
 */
using Xunit;

namespace Pro_Calculator.Tests
{
    public class FlagAndEditTests : PhoneTest
    {
        [Fact]
        public void FlaggedRowsAreTotalledAsANewBlock()
        {
            // The taps give the rows 10, + 5, + 3 and = 18, and then switch flag mode on. Flagged
            // rows show flag_red.png in front of their operator.
            Tap("1 0 + 5 + 3 = button7");
            Assert.Equal("flag_red.png", File(Page.button7.Background));
            Row(1);
            Row(2);
            Assert.Equal(new[] { "10", "flag_red.png + 5", "flag_red.png + 3", "= 18" }, Tape());

            // Button8 appends copies of the flagged rows and a new total that starts from the last
            // one: 18 + 5 + 3 = 26. The original rows lose their flags.
            Tap("button8");

            Assert.Equal(new[] { "10", "+ 5", "+ 3", "= 18", "+ 5", "+ 3", "= 26" }, Tape());
            Assert.Equal("26", Page.textBlock1.Text);

            Tap("button7");
            Assert.Equal("flag.png", File(Page.button7.Background));
        }

        [Fact]
        public void ASecondTapTakesTheFlagOff()
        {
            Tap("1 0 + 5 = button7");
            // Tapping the same row twice removes its flag again, so button8 finds nothing flagged
            // and adds no rows.
            Row(1);
            Row(1);

            Tap("button8");

            Assert.Equal(new[] { "10", "+ 5", "= 15" }, Tape());
        }

        [Fact]
        public void FlagAndUnflagKeepEachRowInItsPlace()
        {
            Tap("1 0 + 2 + 3 = button7");
            Row(1);
            Row(2);
            // Row 1 is flagged, row 2 is flagged, and row 1 is unflagged. Button8 then adds only
            // "+ 3" (15 + 3 = 18). It does this even after button7 has turned flag mode off.
            Row(1);
            Tap("button7 button8");

            // Outside flag mode, tapping row 0 marks it. This shows that the rows kept their
            // order.
            Row(0);

            Assert.Equal(new[] { "mark.png 10", "+ 2", "+ 3", "= 15", "+ 3", "= 18" }, Tape());
        }

        [Fact]
        public void AFlaggedTotalKeepsItsFlagWhenTheTapeIsRecalculated()
        {
            Tap("1 0 + 5 = 3 + 1 = button7");
            Row(2);

            // With flag mode off, button1 deletes the last row, "= 4". The recalculated tape keeps
            // the flag on "= 15".
            Tap("button7 button1");

            Assert.Equal(new[] { "10", "+ 5", "flag_red.png = 15", "--- --------------", "3", "+ 1" }, Tape());
        }

        [Theory]
        [InlineData("3 = button7", "3|= 3|+ 3|= 6")]
        [InlineData("1 0 + 5 = 7 = button7", "10|+ 5|= 15|--- --------------|7|= 7|+ 5|= 12")]
        public void FlagsAfterANumberEqualsBlockCountFromItsTotal(string taps, string tape)
        {
            // Row 1 is "= 3" in the first case and "+ 5" in the second. The copies count from the
            // total of the last block: 3 + 3 = 6, and 7 + 5 = 12.
            Tap(taps);
            Row(1);

            Tap("button7 button8");

            Assert.Equal(tape.Split('|'), Tape());
        }

        [Fact]
        public void AFlaggedTotalIsAddedAtTheEndAndStaysATotalInItsRow()
        {
            Tap("1 + 2 = button7");
            Row(2);

            Tap("button7 button8");

            Assert.Equal(new[] { "1", "+ 2", "= 3", "+ 3", "= 6" }, Tape());

            // Button1 removes "= 6". The copied "+ 3" still counts on top of the "= 3" row, so 1 +
            // 2 = 3, then + 3 gives 6.
            Tap("button1");

            Assert.Equal("6", Page.textBlock1.Text);
        }

        [Fact]
        public void AFlaggedNumberRowOfALaterBlockStartsFromItsOwnValue()
        {
            Tap("1 + 2 = 3 + 4 = button7");
            // Rows 4 and 5 are "3" and "+ 4". The copied number row starts its own block, so the
            // new total is 3 + 4 = 7, not 7 + 3 + 4.
            Row(4);
            Row(5);

            Tap("button7 button8");

            Assert.Equal(new[] { "1", "+ 2", "= 3", "--- --------------", "3", "+ 4", "= 7", "3", "+ 4", "= 7" }, Tape());
            Assert.Equal("7", Page.textBlock1.Text);
        }

        [Theory]
        [InlineData("1 0 + 5 0 button5 =", new[] { 1 }, "10|+ 50%|= 10.5|+ 50%|= 11")]
        [InlineData("4 button10 button2 + 5 =", new[] { 0, 1 }, "√4|+ 5|= 7|√4|+ 5|= 7")]
        [InlineData("2 + 3 = 9 button10 button2 =", new[] { 1, 4 }, "2|+ 3|= 5|--- --------------|√9|= 3|+ 3|√9|= 6")]
        public void FlaggedRowsWithAFunctionCountAtTheirValue(string taps, int[] rows, string tape)
        {
            // Function rows count at their value. In the first case, 50% counts as 0.5: 10 + 0.5 =
            // 10.5, and the copied "+ 50%" gives 11. In the second case, √4 counts as 2: 2 + 5 =
            // 7.
            Tap(taps + " button7");
            foreach (int row in rows)
            {
                Row(row);
            }

            Tap("button7 button8");

            Assert.Equal(tape.Split('|'), Tape());
        }

        [Fact]
        public void ATappedRowIsMarkedAndASecondTapLeavesEdit()
        {
            Tap("1 2 + 3 =");
            // Marking a row switches button2, button3 and button4 to edit, insert and total.
            // Tapping the marked row again unmarks it and restores backspace.
            Row(1);
            Assert.Equal(new[] { "12", "mark.png + 3", "= 15" }, Tape());
            Assert.Equal("edit.png", File(Page.button2.Background));
            Assert.Equal("insert.png", File(Page.button3.Background));
            Assert.Equal("total.png", File(Page.button4.Background));

            Row(1);

            Assert.Equal(new[] { "12", "+ 3", "= 15" }, Tape());
            Assert.Equal("backspace.png", File(Page.button2.Background));
        }

        [Fact]
        public void EditStoresTheNewRowAndRecalculatesTheTape()
        {
            Tap("1 2 + 3 =");
            Row(1);
            // Edit loads the row's number into the entry, shows "Edit", swaps the background, and
            // turns button1 into Esc and "=" into OK.
            Tap("button2");
            Assert.Equal("Edit", Page.textBlock1.Text);
            Assert.Equal("3", Page.textBlock2.Text);
            Assert.Equal("bg2.png", File(Page.LayoutRoot.Background));
            Assert.Equal("escape.png", File(Page.button1.Background));
            Assert.Equal("ok.png", File(Page.btn_deng.Background));

            // While editing, button4 empties the entry. "5 x" with OK then stores "x 5", giving 12
            // × 5 = 60.
            Tap("button4 5 x =");

            Assert.Equal(new[] { "12", "x 5", "= 60" }, Tape());
            Assert.Equal("60", Page.textBlock1.Text);
            Assert.Equal("bg.png", File(Page.LayoutRoot.Background));
            Assert.Equal("tape_del.png", File(Page.button1.Background));
        }

        [Fact]
        public void EditKeepsTheRowsOperatorWhenNoOperatorIsPressed()
        {
            Tap("1 0 - 3 + 2 +");
            Row(1);

            // OK stores the unchanged entry 3 with the row's own "-": 10 - 3 + 2 = 9. It writes no
            // "=" row.
            Tap("button2 =");

            Assert.Equal(new[] { "10", "- 3", "+ 2" }, Tape());
            Assert.Equal("9", Page.textBlock1.Text);
        }

        [Theory]
        [InlineData("button2 button4 =", "12|+ 3|= 15")]
        [InlineData("button3 =", "12|+ 3|+ 0|= 15")]
        public void OkOnAnEmptyEntryKeepsTheRowsNumber(string taps, string tape)
        {
            Tap("1 2 + 3 =");
            Row(1);

            // When the entry is empty, OK keeps the row's old number. An inserted row therefore
            // stays "+ 0", and the total is unchanged.
            Tap(taps);

            Assert.Equal(tape.Split('|'), Tape());
        }

        [Fact]
        public void InsertAddsAPlusRowAfterTheMarkedOne()
        {
            Tap("1 2 + 3 =");
            Row(1);
            // Insert places a marked "+ 0" row after the marked row. OK with 4 then makes it "+
            // 4", and the final total becomes 12 + 3 + 4 = 19.
            Tap("button3");
            Assert.Equal("Insert", Page.textBlock1.Text);
            Assert.Equal(new[] { "12", "+ 3", "mark.png + 0", "= 15" }, Tape());

            Tap("4 =");

            Assert.Equal(new[] { "12", "+ 3", "+ 4", "= 19" }, Tape());
            Assert.Equal("19", Page.textBlock1.Text);
        }

        [Fact]
        public void TotalWritesASubtotalAfterTheMarkedRow()
        {
            Tap("1 0 + 5 + 3 =");
            Row(1);

            // The subtotal row "= 15" (10 + 5) goes directly after the marked row. The total after
            // the later rows is still recalculated: 15 + 3 = 18.
            Tap("button4");

            Assert.Equal(new[] { "10", "mark.png + 5", "= 15", "+ 3", "= 18" }, Tape());
            Assert.Equal("15", Page.textBlock1.Text);
        }

        [Fact]
        public void DeleteRemovesTheMarkedRowForGood()
        {
            Tap("1 0 + 5 + 3 =");
            Row(1);
            // The deleted row is removed from the tape for good, and the tape is recalculated: 10
            // + 3 = 13.
            Tap("button1");
            Assert.Equal(new[] { "10", "+ 3", "= 13" }, Tape());
            Assert.Equal("13", Page.textBlock1.Text);

            Row(0);

            Assert.Equal(new[] { "mark.png 10", "+ 3", "= 13" }, Tape());
        }

        [Fact]
        public void ATapeThatStartsWithCIsRecalculatedAndTotalledFromItsFirstNumber()
        {
            // Button4 on an empty tape writes a separator and a "C" row.
            Tap("button4 5 + 3 =");
            Row(3);
            // The first button2 opens edit, and the second is backspace, which clears "3". OK with
            // 4 gives 5 + 4 = 9.
            Tap("button2 button2 4 =");
            Assert.Equal(new[] { "--- --------------", "C", "5", "+ 4", "= 9" }, Tape());

            Row(3);
            // The subtotal after row 3 counts from the first number after "C".
            Tap("button4");

            Assert.Equal(new[] { "--- --------------", "C", "5", "mark.png + 4", "= 9", "= 9" }, Tape());
        }

        [Fact]
        public void DeletingTheOnlyRowEmptiesTheTotal()
        {
            Tap("7 +");
            Row(0);

            // With no rows left, the total display becomes empty.
            Tap("button1");

            Assert.Empty(Tape());
            Assert.Equal("", Page.textBlock1.Text);
        }

        [Fact]
        public void OkEmptiesTheEntryAndANewNumberStartsANewBlock()
        {
            Tap("2 x 3 + 4 =");
            Row(1);
            // Row 1 is edited from "x 3" to "x 5". OK leaves the entry, the operator icon and the
            // OK button's background empty.
            Tap("button2 button2 5 =");
            Assert.Equal("", Page.textBlock2.Text);
            Assert.Null(Page.enterImage.Source);
            Assert.Null(Page.btn_deng.Background);

            // The next number starts a new block, so the total is 1 and is not added to the old
            // one.
            Tap("1 +");

            Assert.Equal("1", Page.textBlock1.Text);
        }

        [Fact]
        public void EscLeavesEditingWithTheTapeUnchanged()
        {
            Tap("2 x 9 + 4 =");
            Row(1);
            // In edit mode, button1 is Esc: it leaves the tape unchanged and empties the entry.
            // Further taps then continue from 22.
            Tap("button2 button1");
            Assert.Equal(new[] { "2", "x 9", "+ 4", "= 22" }, Tape());
            Assert.Equal("22", Page.textBlock1.Text);
            Assert.Equal("", Page.textBlock2.Text);

            Tap("+ 1 =");

            Assert.Equal("23", Page.textBlock1.Text);
        }

        [Fact]
        public void AnOperatorDuringInsertPicksTheNewRowsOperator()
        {
            Tap("2 x 3 + 4 =");
            Row(1);
            // An operator tapped during insert sets the new row's operator: 2 × 3 - 5 + 4 = 5.
            Tap("button3 5 - =");

            Assert.Equal(new[] { "2", "x 3", "- 5", "+ 4", "= 5" }, Tape());
        }

        [Theory]
        [InlineData("1 2 + 3 = 4 + 5 =", 5, "6", "12|+ 3|= 15|--- --------------|4|+ 6|= 10")]
        [InlineData("5 + 3 button4 4 + 1 =", 3, "2", "5|--- --------------|C|+ 2|+ 1|= 8")]
        public void RowsAfterASeparatorOrCAreEditedInPlace(string taps, int row, string number, string tape)
        {
            Tap(taps);
            Row(row);
            // The edited row is recalculated within its own block. In the first case, 4 + 6 = 10.
            // In the second, "C" keeps the total of 5, so 5 + 2 + 1 = 8.
            Tap("button2 button2 " + number + " =");

            Assert.Equal(tape.Split('|'), Tape());
        }

        [Fact]
        public void EscButtonsWorkOnTheEntryWhileEditing()
        {
            Tap("1 2 + 3 =");
            Row(1);
            // While editing, button6 negates the entry, button5 adds the percent sign, button4
            // clears, and a backspace that leaves only "-" empties the entry.
            Tap("button2 button2 8 button6");
            Assert.Equal("-8", Page.textBlock2.Text);
            Tap("button5");
            Assert.Equal("-8%", Page.textBlock2.Text);
            Tap("button4");
            Assert.Equal("", Page.textBlock2.Text);
            Tap("7 button6 button2");
            Assert.Equal("", Page.textBlock2.Text);

            Tap("button1");

            Assert.Equal("tape_del.png", File(Page.button1.Background));
            Assert.Equal("bg.png", File(Page.LayoutRoot.Background));
        }

        [Fact]
        public void TheCubePageMarksTheEditedEntryAndReturnsToTheEscButtons()
        {
            Tap("1 2 + 3 =");
            Row(1);
            // From edit, button10 opens the function page. Its button2 marks the entry as √9 and
            // returns to the edit buttons, not the tape buttons.
            Tap("button2 button4 9 button10");
            Assert.Equal("M_save.png", File(Page.button1.Background));

            Tap("button2");

            Assert.Equal("√9", Page.textBlock2.Text);
            Assert.Equal("escape.png", File(Page.button1.Background));

            Tap("=");

            Assert.Equal(new[] { "12", "+ √9", "= 15" }, Tape());
        }
    }
}
