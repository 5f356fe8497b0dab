using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Xunit;

namespace BuscaMinas.Tests
{
    public class GameTests
    {
        /// <summary>
        /// A count of neighbouring mines runs from 0 to 8, so 9 cannot be mistaken for a count.
        /// </summary>
        private const int Mine = 9;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own App, and Start
        /// clears the message box's queued answers and shown list.
        /// </summary>
        private readonly App app = Player.Start();

        private Game Play()
        {
            return Player.Open<Game>(app, 0);
        }

        private static int[][] Board(Game game)
        {
            // Gives the array that the field holds at the time of the call, so tests call it again
            // after a new deal instead of keeping an older result.
            return (int[][])typeof(Game).GetField("tablero", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
        }

        private static Rectangle Cell(Game game, int f, int c)
        {
            // The rectangles are numbered row by row from 0: cell (2, 3) is field Button21.
            return (Rectangle)typeof(Game).GetField("Button" + (f * 9 + c), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
        }

        private static IEnumerable<(int f, int c)> All()
        {
            // Row-major order over the 81 cells: n = 21 gives (2, 3).
            return Enumerable.Range(0, 81).Select(n => (n / 9, n % 9));
        }

        private static IEnumerable<(int f, int c)> Around(int f, int c)
        {
            // Up to eight neighbours, cut at the edges: corner (0, 0) has 3 and edge cell (0, 4)
            // has 5.
            return All().Where(p => (p.f, p.c) != (f, c) && System.Math.Abs(p.f - f) <= 1 && System.Math.Abs(p.c - c) <= 1);
        }

        private static void Click(Game game, int button)
        {
            // As the tests use them: button 0 switches to flag mode, button 1 deals a new board
            // and button 2 returns to discover mode.
            game.ApplicationBar.Buttons[button].RaiseClick();
        }

        private static bool Hidden(Game game, int f, int c)
        {
            // A hidden cell has a plain-colour fill; a shown one gets an ImageBrush, whose file
            // Player.Image returns.
            return Cell(game, f, c).Fill is SolidColorBrush;
        }

        /// <summary>The cells that a tap on a 0 reveals: its empty region and that region's numbered border.</summary>
        private static HashSet<(int f, int c)> Region(int[][] board, int f, int c)
        {
            // The tapped cell is always included; only zeros spread, so numbered neighbours are
            // added but never expanded.
            var region = new HashSet<(int f, int c)> { (f, c) };
            var pending = new Stack<(int f, int c)>(region);
            while (pending.Count > 0)
            {
                var cell = pending.Pop();
                // region.Add in the filter below both marks a cell and drops one seen before, so
                // no cell is pushed twice and the loop ends.
                if (board[cell.f][cell.c] == 0)
                    foreach (var next in Around(cell.f, cell.c).Where(region.Add))
                        pending.Push(next);
            }
            return region;
        }

        private static (int f, int c) TwoZerosTogether(int[][] board)
        {
            // (-1, -1) means the deal has no two touching zeros; the caller then deals again.
            return All().FirstOrDefault<(int f, int c)>(p => board[p.f][p.c] == 0 && Around(p.f, p.c).Any(n => board[n.f][n.c] == 0), (-1, -1));
        }

        /// <summary>Taps every safe cell still hidden, but those of the region given.</summary>
        private static void RevealAllBut(Game game, HashSet<(int f, int c)> kept)
        {
            // Mines and the kept region are skipped, and so are cells that an earlier zero's
            // spread has already shown.
            foreach (var (f, c) in All().Where(p => Board(game)[p.f][p.c] != Mine && !kept.Contains(p) && Hidden(game, p.f, p.c)))
                Cell(game, f, c).RaiseDoubleTap();
        }

        private static void AssertNewBoard(Game game)
        {
            // A new deal hides all 81 cells and resets the timer text to "0".
            Assert.All(All(), p => Assert.True(Hidden(game, p.f, p.c)));
            Assert.Equal("0", game.timer.Text);
        }

        private static void AssertCounts(int[][] board)
        {
            // Ten mines, and each other cell holds the number of mines around it.
            Assert.Equal(10, All().Count(p => board[p.f][p.c] == Mine));
            foreach (var (f, c) in All().Where(p => board[p.f][p.c] != Mine))
                Assert.Equal(Around(f, c).Count(p => board[p.f][p.c] == Mine), board[f][c]);
        }

        private static void FillTheTop3()
        {
            // Three times of 0 fill the top 3, and no win can be faster than 0, so no win can
            // enter it.
            HighScoreUtils.reset();
            for (int i = 0; i < 3; i++)
                HighScoreUtils.saveScore("Ana", 0);
        }

        /// <summary>The menu is shown again and the game's timer no longer counts.</summary>
        private void AssertStoppedAndBack(Game game)
        {
            Assert.IsType<MainPage>(app.RootFrame.Content);
            string time = game.timer.Text;
            // 1200 ms is more than one second, so a timer still counting would have changed the
            // text.
            Thread.Sleep(1200);
            Assert.Equal(time, game.timer.Text);
        }

        [Fact]
        public void ANewBoardIsHiddenInDiscoverModeWithTenMinesAndTheTimerCounts()
        {
            Game game = Play();

            AssertNewBoard(game);
            Assert.Equal("icons/discover.png", Player.Image(game.leftActivated));
            Assert.Equal("icons/discover.png", Player.Image(game.rightActivated));
            AssertCounts(Board(game));
            // After 1500 ms the text reads "1", so the timer counts whole seconds from 0.
            Thread.Sleep(1500);
            Assert.Equal("1", game.timer.Text);
        }

        [Fact]
        public void CountsHoldAtTheEdgesAndCorners()
        {
            Game game = Play();
            // f % 8 == 0 picks rows 0 and 8, and c % 8 == 0 picks columns 0 and 8: the 32 cells of
            // the border.
            var edges = All().Where(p => p.f % 8 == 0 || p.c % 8 == 0).ToHashSet();
            // Deals again until each border cell has held a number 1 to 8 at least once, or until
            // 2000 deals have been made.
            for (int deal = 0; deal < 2000 && edges.Count > 0; deal++)
            {
                AssertCounts(Board(game));
                edges.RemoveWhere(p => Board(game)[p.f][p.c] > 0 && Board(game)[p.f][p.c] != Mine);
                Click(game, 1);
            }
            Assert.Empty(edges);
        }

        [Fact]
        public void ATapShowsTheNumberAndAZeroRevealsItsRegionUpToTheNumbers()
        {
            Game game = Play();
            int[][] board = Board(game);
            var number = All().First(p => board[p.f][p.c] is > 0 and < Mine);
            // With 10 mines there are 71 safe cells; a region under 70 plus the number shows at
            // most 70 cells, so these taps cannot win the game.
            var zero = All().First(p => board[p.f][p.c] == 0 && !Region(board, p.f, p.c).Contains(number) && Region(board, p.f, p.c).Count < 70);

            Cell(game, number.f, number.c).RaiseDoubleTap();
            Cell(game, zero.f, zero.c).RaiseDoubleTap();

            var revealed = Region(board, zero.f, zero.c);
            revealed.Add(number);
            Assert.Equal(board[number.f][number.c] + ".png", Player.Image(Cell(game, number.f, number.c)));
            // Exactly the expected cells are shown: no more and no fewer.
            Assert.All(All(), p => Assert.Equal(revealed.Contains(p), !Hidden(game, p.f, p.c)));
            Assert.All(revealed, p => Assert.Equal(board[p.f][p.c] + ".png", Player.Image(Cell(game, p.f, p.c))));
        }

        [Fact]
        public void FlagModeFlagsWithoutRevealingAndDiscoverModeComesBack()
        {
            Game game = Play();
            int[][] board = Board(game);
            var mine = All().First(p => board[p.f][p.c] == Mine);

            Click(game, 0);
            Assert.Equal("icons/flag.png", Player.Image(game.leftActivated));
            Assert.Equal("icons/flag.png", Player.Image(game.rightActivated));
            Cell(game, mine.f, mine.c).RaiseDoubleTap();
            Assert.Equal("flag.png", Player.Image(Cell(game, mine.f, mine.c)));
            Assert.Empty(MessageBox.Shown);
            // Flagging changes only the flagged cell's image; the other 80 cells keep their plain
            // fill.
            Assert.Equal(80, All().Count(p => Hidden(game, p.f, p.c)));

            Click(game, 2);
            Assert.Equal("icons/discover.png", Player.Image(game.leftActivated));
            Assert.Equal("icons/discover.png", Player.Image(game.rightActivated));
            Cell(game, mine.f, mine.c).RaiseDoubleTap();
            Assert.Contains("Perdiste. ¿Volver a jugar?", MessageBox.Shown.Last());
        }

        [Fact]
        public void AMineEndsTheGameOkDealsAgainAndCancelShowsTheBoardAndGoesBack()
        {
            Game game = Play();
            var mine = All().First(p => Board(game)[p.f][p.c] == Mine);
            // The queued OK answers the loss box, and that answer deals a new board.
            MessageBox.Answers.Enqueue(MessageBoxResult.OK);
            Cell(game, mine.f, mine.c).RaiseDoubleTap();
            Assert.Contains("Perdiste. ¿Volver a jugar?", MessageBox.Shown.Last());
            AssertNewBoard(game);

            int[][] board = Board(game);
            mine = All().First(p => board[p.f][p.c] == Mine);
            Cell(game, mine.f, mine.c).RaiseDoubleTap();
            Assert.All(All(), p => Assert.Equal(board[p.f][p.c] + ".png", Player.Image(Cell(game, p.f, p.c))));
            AssertStoppedAndBack(game);
        }

        [Fact]
        public void AWinInTheTop3AsksTheNameSavesItAndOkDealsAgain()
        {
            // With an empty top 3, any winning time qualifies.
            HighScoreUtils.reset();
            Game game = Play();
            // Tapping all 71 safe cells wins; the name panel appears before any box is shown.
            RevealAllBut(game, new HashSet<(int f, int c)>());
            Assert.Equal(Visibility.Visible, game.HighScore.Visibility);
            Assert.Empty(MessageBox.Shown);
            Assert.All(All().Where(p => Board(game)[p.f][p.c] == Mine), p => Assert.Equal("9.png", Player.Image(Cell(game, p.f, p.c))));

            MessageBox.Answers.Enqueue(MessageBoxResult.OK);
            game.Name.Text = "Ana";
            // Read before the click, since the saved score must be the time shown when the game
            // was won.
            string time = game.timer.Text;
            game.HighScore.Children.OfType<Button>().Single().RaiseClick();

            Assert.Equal("1º Ana - " + time + " sg", HighScoreUtils.getPosition(1));
            Assert.Equal(Visibility.Collapsed, game.HighScore.Visibility);
            Assert.Contains("Ganaste. ¿Quieres jugar otra vez?", MessageBox.Shown.Single());
            AssertNewBoard(game);
        }

        [Fact]
        public void AWinOutOfTheTop3AsksAtOnceAndCancelGoesBack()
        {
            // The time of 0 in each of the three places keeps this win out, so the box is shown at
            // once, and with no answer queued it cancels.
            FillTheTop3();
            Game game = Play();
            RevealAllBut(game, new HashSet<(int f, int c)>());

            Assert.Equal(Visibility.Collapsed, game.HighScore.Visibility);
            Assert.Contains("Ganaste. ¿Quieres jugar otra vez?", MessageBox.Shown.Single());
            AssertStoppedAndBack(game);
        }

        [Fact]
        public void AWinByTheSpreadAnsweredOkLeavesTheNewBoardHidden()
        {
            FillTheTop3();
            Game game = Play();
            (int f, int c) zero;
            // Deals again until a zero touches another zero, so that the last tap's spread goes on
            // through a second zero.
            while ((zero = TwoZerosTogether(Board(game))).f < 0)
                Click(game, 1);
            int[][] board = Board(game);

            RevealAllBut(game, Region(board, zero.f, zero.c));
            MessageBox.Answers.Enqueue(MessageBoxResult.OK);
            // The only safe cells still hidden are this zero's region, so this one tap's spread
            // wins the game.
            Cell(game, zero.f, zero.c).RaiseDoubleTap();

            Assert.Contains("Ganaste. ¿Quieres jugar otra vez?", MessageBox.Shown.Single());
            AssertNewBoard(game);
        }

        [Fact]
        public void RetryDealsANewBoard()
        {
            Game game = Play();
            var safe = All().First(p => Board(game)[p.f][p.c] != Mine);
            Cell(game, safe.f, safe.c).RaiseDoubleTap();
            // Over one second, so the timer has moved past "0" and a cell is shown: the new deal
            // must reset both.
            Thread.Sleep(1100);

            Click(game, 1);
            AssertNewBoard(game);
            AssertCounts(Board(game));
        }
    }
}
