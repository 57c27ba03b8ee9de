/*
 * Opens the help page with button9 and checks that Back returns to the same MainPage instance,
 * with its tape and total intact.
 */
using Xunit;

namespace Pro_Calculator.Tests
{
    public class HelpPageTests : PhoneTest
    {
        [Fact]
        public void HelpOpensWithItsTextAndBackReturnsToTheSameTape()
        {
            MainPage calculator = Page;
            Tap("1 2 + 3 = button9");

            HelpPage help = Assert.IsType<HelpPage>(App.RootFrame.Content);
            Assert.StartsWith("Tape delete:", help.textBlock1.Text);
            Assert.Equal("tape_del.png", File(help.image1.Source));
            Assert.Equal("square_root.png", File(help.image11.Source));

            Tap("back");

            Assert.Same(calculator, App.RootFrame.Content);
            Assert.Equal(new[] { "12", "+ 3", "= 15" }, Tape());
            Assert.Equal("15", Page.textBlock1.Text);
        }
    }
}
