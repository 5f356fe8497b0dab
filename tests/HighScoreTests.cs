/*
 * Tests of the high-score store and of the two pages the menu opens besides the game. Scores are
 * written through HighScoreUtils and read back as "Nº Name - T sg" lines, and the pages are
 * checked after the menu opens them.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace BuscaMinas.Tests
{
    public class HighScoreTests
    {
        private readonly App app = Player.Start();

        public HighScoreTests()
        {
            // xUnit builds a new instance for each test, so each test starts with no scores saved.
            HighScoreUtils.reset();
        }

        [Fact]
        public void ThePageShowsEachPlaceHeldAndEmptyLinesForTheRest()
        {
            HighScoreUtils.saveScore("Ana", 42);
            // Menu tile 1 opens the high-score page, which reads the scores saved before it opens.
            HighScore page = Player.Open<HighScore>(app, 1);

            Assert.Equal("1º Ana - 42 sg", page.First.Text);
            // A place that nobody holds shows an empty line.
            Assert.Equal("", page.Second.Text);
            Assert.Equal("", page.Third.Text);
        }

        [Fact]
        public void DeleteAsksFirstAndOkEmptiesThePage()
        {
            HighScoreUtils.saveScore("Ana", 42);
            HighScore page = Player.Open<HighScore>(app, 1);

            // No answer is queued, so the box returns Cancel and the scores stay.
            page.ApplicationBar.Buttons[0].RaiseClick();
            Assert.StartsWith("¿Quiere borrar las máximas puntuaciones?", MessageBox.Shown.Last());
            Assert.Equal("1º Ana - 42 sg", page.First.Text);

            MessageBox.Answers.Enqueue(MessageBoxResult.OK);
            page.ApplicationBar.Buttons[0].RaiseClick();
            Assert.Equal("", page.First.Text);
            Assert.Equal("", HighScoreUtils.getPosition(1));
        }

        [Fact]
        public void TheAboutTileOpensItsText()
        {
            // Menu tile 2 opens the about page.
            Contact page = Player.Open<Contact>(app, 2);

            Assert.Contains(((Panel)page.Content).Children.OfType<TextBlock>(), text => text.Text.Contains("10 minas"));
        }

        [Fact]
        public void SaveScoreKeepsTheThreeFastestInOrder()
        {
            HighScoreUtils.saveScore("Ana", 50);
            HighScoreUtils.saveScore("Bea", 30);
            HighScoreUtils.saveScore("Carlos", 40);
            // Scores are kept in ascending time: 30, 40, 50.
            Assert.Equal(new[] { "1º Bea - 30 sg", "2º Carlos - 40 sg", "3º Ana - 50 sg" }, new[] { 1, 2, 3 }.Select(HighScoreUtils.getPosition));

            HighScoreUtils.saveScore("Dani", 35);
            HighScoreUtils.saveScore("Eva", 60);
            HighScoreUtils.saveScore("Fer", 35);
            // Dani's 35 pushes Ana's 50 out, Eva's 60 is too slow to enter, and Fer's 35 ties
            // Dani's 35 and goes below it.
            Assert.Equal(new[] { "1º Bea - 30 sg", "2º Dani - 35 sg", "3º Fer - 35 sg" }, new[] { 1, 2, 3 }.Select(HighScoreUtils.getPosition));
        }

        [Fact]
        public void IsHighestIsFalseOnlyForATimeNoFasterThanAFullTop3()
        {
            HighScoreUtils.saveScore("Ana", 30);
            HighScoreUtils.saveScore("Bea", 40);
            // While a place is free, any time qualifies, even 99.
            Assert.True(HighScoreUtils.isHighest(99));

            HighScoreUtils.saveScore("Carlos", 50);
            Assert.True(HighScoreUtils.isHighest(49));
            // Once the top 3 is full, a time must be strictly less than the third's 50: 49 is in
            // and 50 is out.
            Assert.False(HighScoreUtils.isHighest(50));
            Assert.False(HighScoreUtils.isHighest(99));
        }
    }
}
