/*
 * Runs one Minesweeper-style game on a 9 by 9 board, drawing each cell as a XAML Rectangle on a
 * phone page. The constructor loads the image brushes, then inicializarTablero binds the
 * rectangles into the cells grid and calls colocarMinas, which clears the board, places ten mines,
 * counts neighbours and restarts the one-second timer. Each double-tap handler passes its fixed
 * row and column to applyAction. Depending on the mode chosen from the application bar,
 * applyAction either paints a flag or uncovers cells through the recursive clickCasilla. Hitting a
 * mine leads to gameOver, and uncovering every safe cell leads to victoria, sometimes after a
 * high-score entry; both reveal the board, then start a new one or navigate back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using GestureEventArgs = System.Windows.Input.GestureEventArgs;

namespace BuscaMinas
{
    public partial class Game : PhoneApplicationPage
    {
        /// <summary>
        /// Side length of the square board. It is also the value stored in tablero for a mine,
        /// since no neighbour count can exceed 8, and the mine loop uses it to decide how many
        /// mines to place.
        /// </summary>
        const int TAM = 9;
        /// <summary>
        /// Brushes for cell faces. zero to nine are chosen from tablero values, and nine is what a
        /// mine cell gets because mines hold TAM. flag marks flagged cells, and flagSelected and
        /// discoverSelected fill the two mode indicators.
        /// </summary>
        ImageBrush zero, one, two, three, four, five, six, seven, eight, nine, flag, flagSelected, discoverSelected;
        /// <summary>
        /// Seconds elapsed in the current game. dt_Tick advances it, and it is handed to the
        /// high-score helpers when the game is won.
        /// </summary>
        private int time;
        /// <summary>
        /// Cell contents by [row][column]: 0 to 8 is the number of adjacent mines, and TAM marks a
        /// mine.
        /// </summary>
        private int[][] tablero;
        /// <summary>
        /// Per-cell state: 0 while covered, flagged cells included, and 1 once clickCasilla has
        /// uncovered it.
        /// </summary>
        private int[][] visible;
        /// <summary>
        /// casillasVistas counts uncovered safe cells; applyAction compares it with the number
        /// needed to win, and colocarMinas resets both fields.
        /// </summary>
        private int estado, casillasVistas;
        /// <summary>
        /// Ticks once a second while a game runs; gameOver and victoria stop it.
        /// </summary>
        private DispatcherTimer dt;
        /// <summary>
        /// True while flag mode is selected, so that taps paint a flag instead of uncovering.
        /// </summary>
        private Boolean flagDetected;
        /// <summary>
        /// The on-screen rectangles, in the same [row][column] layout as tablero, so the handlers,
        /// the flood fill and discoverAll can repaint any cell by its coordinates.
        /// </summary>
        private Rectangle[][] cells;
        public Game()
        {
            InitializeComponent();
            // The name-entry panel stays hidden until victoria finds a new best time.
            HighScore.Visibility = System.Windows.Visibility.Collapsed;
            dt = new DispatcherTimer();
            // 1000 milliseconds, so time counts whole seconds.
            dt.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            dt.Tick += new EventHandler(dt_Tick);

            // Each brush takes its image from a relative URI; the two icon brushes come from the
            // icons folder.
            zero = new ImageBrush();
            zero.ImageSource = new BitmapImage(new Uri(@"0.png", UriKind.Relative));
            one = new ImageBrush();
            one.ImageSource = new BitmapImage(new Uri(@"1.png", UriKind.Relative));
            two = new ImageBrush();
            two.ImageSource = new BitmapImage(new Uri(@"2.png", UriKind.Relative));
            three = new ImageBrush();
            three.ImageSource = new BitmapImage(new Uri(@"3.png", UriKind.Relative));
            four = new ImageBrush();
            four.ImageSource = new BitmapImage(new Uri(@"4.png", UriKind.Relative));
            five = new ImageBrush();
            five.ImageSource = new BitmapImage(new Uri(@"5.png", UriKind.Relative));
            six = new ImageBrush();
            six.ImageSource = new BitmapImage(new Uri(@"6.png", UriKind.Relative));
            seven = new ImageBrush();
            seven.ImageSource = new BitmapImage(new Uri(@"7.png", UriKind.Relative));
            eight = new ImageBrush();
            eight.ImageSource = new BitmapImage(new Uri(@"8.png", UriKind.Relative));
            nine = new ImageBrush();
            nine.ImageSource = new BitmapImage(new Uri(@"9.png", UriKind.Relative));
            flag = new ImageBrush();
            flag.ImageSource = new BitmapImage(new Uri(@"flag.png", UriKind.Relative));
            flagSelected = new ImageBrush();
            flagSelected.ImageSource = new BitmapImage(new Uri(@"icons/flag.png", UriKind.Relative));
            discoverSelected = new ImageBrush();
            discoverSelected.ImageSource = new BitmapImage(new Uri(@"icons/discover.png", UriKind.Relative));
            
            // Must come after the brush setup. colocarMinas, reached from here, assigns
            // discoverSelected to the mode indicators, and that brush would still be null if this
            // ran first.
            inicializarTablero();

        }


        private void dt_Tick(object sender, EventArgs e)
        {
            // DispatcherTimer ticks run on the UI thread, so the TextBlock can be updated
            // directly.
            time++;
            timer.Text = "" + time;
        }

        private void inicializarTablero()
        {
            // Builds jagged arrays of TAM rows, each a new TAM-length row; the int rows start at
            // zero.
            tablero = new int[TAM][];
            visible = new int[TAM][];
            cells = new Rectangle[TAM][];
            for (int i = 0; i < TAM; i++)
            {
                tablero[i] = new int[TAM];
                visible[i] = new int[TAM];
                cells[i] = new Rectangle[TAM];
            }

            // Binds the named rectangles in row-major order, so ButtonN sits at row N / 9, column
            // N % 9. For example, Button40 is [4][4], the centre, and Button80 is [8][8].
            cells[0][0] = Button0;
            cells[0][1] = Button1;
            cells[0][2] = Button2;
            cells[0][3] = Button3;
            cells[0][4] = Button4;
            cells[0][5] = Button5;
            cells[0][6] = Button6;
            cells[0][7] = Button7;
            cells[0][8] = Button8;
            cells[1][0] = Button9;
            cells[1][1] = Button10;
            cells[1][2] = Button11;
            cells[1][3] = Button12;
            cells[1][4] = Button13;
            cells[1][5] = Button14;
            cells[1][6] = Button15;
            cells[1][7] = Button16;
            cells[1][8] = Button17;
            cells[2][0] = Button18;
            cells[2][1] = Button19;
            cells[2][2] = Button20;
            cells[2][3] = Button21;
            cells[2][4] = Button22;
            cells[2][5] = Button23;
            cells[2][6] = Button24;
            cells[2][7] = Button25;
            cells[2][8] = Button26;
            cells[3][0] = Button27;
            cells[3][1] = Button28;
            cells[3][2] = Button29;
            cells[3][3] = Button30;
            cells[3][4] = Button31;
            cells[3][5] = Button32;
            cells[3][6] = Button33;
            cells[3][7] = Button34;
            cells[3][8] = Button35;
            cells[4][0] = Button36;
            cells[4][1] = Button37;
            cells[4][2] = Button38;
            cells[4][3] = Button39;
            cells[4][4] = Button40;
            cells[4][5] = Button41;
            cells[4][6] = Button42;
            cells[4][7] = Button43;
            cells[4][8] = Button44;
            cells[5][0] = Button45;
            cells[5][1] = Button46;
            cells[5][2] = Button47;
            cells[5][3] = Button48;
            cells[5][4] = Button49;
            cells[5][5] = Button50;
            cells[5][6] = Button51;
            cells[5][7] = Button52;
            cells[5][8] = Button53;
            cells[6][0] = Button54;
            cells[6][1] = Button55;
            cells[6][2] = Button56;
            cells[6][3] = Button57;
            cells[6][4] = Button58;
            cells[6][5] = Button59;
            cells[6][6] = Button60;
            cells[6][7] = Button61;
            cells[6][8] = Button62;
            cells[7][0] = Button63;
            cells[7][1] = Button64;
            cells[7][2] = Button65;
            cells[7][3] = Button66;
            cells[7][4] = Button67;
            cells[7][5] = Button68;
            cells[7][6] = Button69;
            cells[7][7] = Button70;
            cells[7][8] = Button71;
            cells[8][0] = Button72;
            cells[8][1] = Button73;
            cells[8][2] = Button74;
            cells[8][3] = Button75;
            cells[8][4] = Button76;
            cells[8][5] = Button77;
            cells[8][6] = Button78;
            cells[8][7] = Button79;
            cells[8][8] = Button80;

            // Deals the first game into the newly created arrays.
            colocarMinas();
        }

        /// <summary>
        /// Genera un nuevo tablero y pone las minas. Se lanza cuando empieza una partida. Cren el tablero con los numeros pertinentes.
        /// </summary>
        private void colocarMinas()
        {
            // Every new board starts in discover mode, and both indicators show it.
            flagDetected = false;
            rightActivated.Fill = discoverSelected;
            leftActivated.Fill = discoverSelected;
            // Builds one opaque solid brush that all 81 cells share as their covered face.
            // Repainting with it clears any number or flag left from the previous game.
            Color c = new Color();
            c.R = 95;
            c.G = 95;
            c.B = 110;
            c.A = 255;
            SolidColorBrush b = new SolidColorBrush();
            b.Color = c;
            //inicializar a 0
            for (int i = 0; i < TAM; i++)
            {
                for (int j = 0; j < TAM; j++)
                {
                    tablero[i][j] = 0;
                    visible[i][j] = 0;
                    cells[i][j].Fill = b;
                }
            }

            // A new Random is created for each board.
            Random r = new Random();
            estado = 0;
            casillasVistas = 0;
            //colocar minas
            for (int k = 0; k <= TAM; k++)
            {
                // k runs from 0 to TAM inclusive, so ten mines are placed. The while loop redraws
                // until it lands on a cell that is not already a mine, which keeps all ten
                // distinct.
                int i = r.Next(TAM);
                int j = r.Next(TAM);
                while (tablero[i][j] == TAM)
                {
                    i = r.Next(TAM);
                    j = r.Next(TAM);
                }
                // After the mine is set, each non-mine cell in the 3 by 3 block around it gains
                // one; the != TAM test keeps the new mine and older mines at TAM. Example: a mine
                // at (0, 0) scans rows 0 to 1 and columns 0 to 1, because max and min clip the
                // block at the edge, so (0, 1), (1, 0) and (1, 1) each go up by one.
                tablero[i][j] = TAM;
                for (int l = max(0, i - 1); l < min(TAM, i + 2); l++)
                {
                    for (int m = max(0, j - 1); m < min(TAM, j + 2); m++)
                    {
                        if (tablero[l][m] != TAM)
                        {
                            tablero[l][m]++;
                        }
                    }
                }
            }
            // The clock restarts from zero with every new board, including retries from the
            // application bar and from the dialogs.
            time = 0;
            timer.Text = "0";
            dt.Start();
        }

        /// <summary>
        /// Maps a tablero value to its face brush. A mine holds TAM, which is 9, so when the board
        /// is revealed it is drawn with nine.
        /// </summary>
        private ImageBrush getImage(int i)
        {
            switch (i)
            {
                case 0: return zero;
                case 1: return one;
                case 2: return two;
                case 3: return three;
                case 4: return four;
                case 5: return five;
                case 6: return six;
                case 7: return seven;
                case 8: return eight;
                case 9: return nine;
                default: return flag;
            }
        }
        /// <summary>
        /// Thin wrappers that clip the neighbour loops to 0 .. TAM-1. With the exclusive upper
        /// bound min(TAM, i + 2), row 8 scans only rows 7 and 8.
        /// </summary>
        private int max(int a, int b)
        {
            return Math.Max(a, b);
        }
        private int min(int a, int b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Entry point for every tap: f is the row, c the column, and sender the tapped rectangle.
        /// Taps on cells that are already uncovered are ignored in both modes.
        /// </summary>
        private void applyAction(object sender, int f, int c)
        {
            if (visible[f][c] == 0)
            {
                if (!flagDetected)
                {
                    // In discover mode a mine ends the game at once. The mine cell itself is not
                    // marked visible, so discoverAll repaints it.
                    if (tablero[f][c] == TAM)
                        gameOver();
                    else
                    {
                        clickCasilla(sender, f, c);
                        // Win test, run after the flood fill. The 81 cells minus the ten mines
                        // placed by colocarMinas leave 71 safe cells, and TAM * TAM - TAM - 1 is
                        // 81 - 9 - 1 = 71.
                        if (casillasVistas == TAM * TAM - TAM - 1)
                            victoria();
                    }
                }
                else
                {
                    // Flag mode only repaints the cell. visible stays 0, so the cell still counts
                    // as covered, and a later tap in discover mode uncovers it normally.
                    Rectangle r = (Rectangle)sender;
                    r.Fill = flag;
                }

            }

        }

        private void gameOver()
        {
            // Stops the clock and reveals the board before the blocking dialog asks whether to
            // play again.
            dt.Stop();
            discoverAll();
            MessageBoxResult m = MessageBox.Show("Perdiste. ¿Volver a jugar? ",
                                                   "Explosionaste una mina",
                                                   MessageBoxButton.OKCancel);

            // OK deals a new board on this page; Cancel leaves the page through the navigation
            // back stack.
            if (m.Equals(MessageBoxResult.OK))
            {
                colocarMinas();
            }
            else
            {
                NavigationService.GoBack();
            }
        }

        /// <summary>
        /// Repaints every still-covered cell, flagged ones included, with its real contents.
        /// visible is left unchanged until colocarMinas resets it.
        /// </summary>
        private void discoverAll()
        {
            for (int i = 0; i < TAM; i++)
            {
                for (int j = 0; j < TAM; j++)
                {
                    if (visible[i][j] == 0)
                    {
                        cells[i][j].Fill = getImage(tablero[i][j]);
                    }
                }
            }
        }

        /// <summary>
        /// Uncovers one cell and, when it has no adjacent mines, does the same for its 3 by 3
        /// block. The visible check at entry stops the recursion from revisiting a cell, including
        /// the cell itself, which lies in its own block. Example: tapping a 0 at (4, 4) uncovers it
        /// and then recurses over rows and columns 3 to 5; each 0 found there spreads further,
        /// while numbered cells are uncovered but stop the spread. A 0 cell has no mine next to it,
        /// so the spread never reaches a mine.
        /// </summary>
        private void clickCasilla(object sender, int f, int c)
        {
            if (visible[f][c] == 0)
            {
                visible[f][c] = 1;
                Rectangle r = (Rectangle)sender;
                r.Fill = getImage(tablero[f][c]);
                // Incremented once per newly uncovered cell, which the win test in applyAction
                // relies on.
                casillasVistas++;
                if (tablero[f][c] == 0)
                {
                    for (int l = max(0, f - 1); l < min(TAM, f + 2); l++)
                    {
                        for (int m = max(0, c - 1); m < min(TAM, c + 2); m++)
                        {
                            // Passes the neighbour's own rectangle as sender, so that the
                            // neighbour, not the tapped cell, is repainted.
                            clickCasilla(cells[l][m], l, m);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stops the clock first, so the time that is checked and saved is final. If
        /// HighScoreUtils.isHighest accepts the time, the name panel is shown and the victory
        /// dialog waits for Button_Click; otherwise the dialog appears at once.
        /// </summary>
        private void victoria()
        {
            dt.Stop();
            discoverAll();
            if (HighScoreUtils.isHighest(time))
                HighScore.Visibility = Visibility.Visible;
            else
                showVictory();
                       
        }

        private void showVictory()
        {
            // Hides the name panel in case victoria showed it.
            HighScore.Visibility = System.Windows.Visibility.Collapsed;
            MessageBoxResult m = MessageBox.Show("Ganaste. ¿Quieres jugar otra vez? ",
                                                  "Felicidades",
                                                  MessageBoxButton.OKCancel);

            // Same choice as in gameOver: OK starts a new board and Cancel navigates back.
            if (m.Equals(MessageBoxResult.OK))
            {
                colocarMinas();
            }
            else
            {
                NavigationService.GoBack();
            }
        }

        #region clicks
        /// <summary>
        /// Each handler is wired to one rectangle and passes its fixed row and column. Handler N
        /// uses row N / 9 and column N % 9, matching the ButtonN binding in inicializarTablero.
        /// </summary>
        private void Rectangle_DoubleTap0(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 0);
        }

        private void Rectangle_DoubleTap1(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 1);
        }

        private void Rectangle_DoubleTap2(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 2);
        }

        private void Rectangle_DoubleTap3(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 3);
        }

        private void Rectangle_DoubleTap4(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 4);
        }

        private void Rectangle_DoubleTap5(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 5);
        }

        private void Rectangle_DoubleTap6(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 6);
        }

        private void Rectangle_DoubleTap7(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 7);
        }

        private void Rectangle_DoubleTap8(object sender, GestureEventArgs e)
        {
            applyAction(sender, 0, 8);
        }

        private void Rectangle_DoubleTap9(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 0);
        }

        private void Rectangle_DoubleTap10(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 1);
        }

        private void Rectangle_DoubleTap11(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 2);
        }

        private void Rectangle_DoubleTap12(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 3);
        }

        private void Rectangle_DoubleTap13(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 4);
        }

        private void Rectangle_DoubleTap14(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 5);
        }

        private void Rectangle_DoubleTap15(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 6);
        }

        private void Rectangle_DoubleTap16(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 7);
        }

        private void Rectangle_DoubleTap17(object sender, GestureEventArgs e)
        {
            applyAction(sender, 1, 8);
        }

        private void Rectangle_DoubleTap18(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 0);
        }

        private void Rectangle_DoubleTap19(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 1);
        }

        private void Rectangle_DoubleTap20(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 2);
        }

        private void Rectangle_DoubleTap21(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 3);
        }

        private void Rectangle_DoubleTap22(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 4);
        }

        private void Rectangle_DoubleTap23(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 5);
        }

        private void Rectangle_DoubleTap24(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 6);
        }

        private void Rectangle_DoubleTap25(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 7);
        }

        private void Rectangle_DoubleTap26(object sender, GestureEventArgs e)
        {
            applyAction(sender, 2, 8);
        }

        private void Rectangle_DoubleTap27(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 0);
        }

        private void Rectangle_DoubleTap28(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 1);
        }

        private void Rectangle_DoubleTap29(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 2);
        }

        private void Rectangle_DoubleTap30(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 3);
        }

        private void Rectangle_DoubleTap31(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 4);
        }

        private void Rectangle_DoubleTap32(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 5);
        }

        private void Rectangle_DoubleTap33(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 6);
        }

        private void Rectangle_DoubleTap34(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 7);
        }

        private void Rectangle_DoubleTap35(object sender, GestureEventArgs e)
        {
            applyAction(sender, 3, 8);
        }

        private void Rectangle_DoubleTap36(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 0);
        }

        private void Rectangle_DoubleTap37(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 1);
        }

        private void Rectangle_DoubleTap38(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 2);
        }

        private void Rectangle_DoubleTap39(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 3);
        }

        private void Rectangle_DoubleTap40(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 4);
        }

        private void Rectangle_DoubleTap41(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 5);
        }

        private void Rectangle_DoubleTap42(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 6);
        }

        private void Rectangle_DoubleTap43(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 7);
        }

        private void Rectangle_DoubleTap44(object sender, GestureEventArgs e)
        {
            applyAction(sender, 4, 8);
        }

        private void Rectangle_DoubleTap45(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 0);
        }

        private void Rectangle_DoubleTap46(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 1);
        }

        private void Rectangle_DoubleTap47(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 2);
        }

        private void Rectangle_DoubleTap48(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 3);
        }

        private void Rectangle_DoubleTap49(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 4);
        }

        private void Rectangle_DoubleTap50(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 5);
        }

        private void Rectangle_DoubleTap51(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 6);
        }

        private void Rectangle_DoubleTap52(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 7);
        }

        private void Rectangle_DoubleTap53(object sender, GestureEventArgs e)
        {
            applyAction(sender, 5, 8);
        }

        private void Rectangle_DoubleTap54(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 0);
        }

        private void Rectangle_DoubleTap55(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 1);
        }

        private void Rectangle_DoubleTap56(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 2);
        }

        private void Rectangle_DoubleTap57(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 3);
        }

        private void Rectangle_DoubleTap58(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 4);
        }

        private void Rectangle_DoubleTap59(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 5);
        }

        private void Rectangle_DoubleTap60(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 6);
        }

        private void Rectangle_DoubleTap61(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 7);
        }

        private void Rectangle_DoubleTap62(object sender, GestureEventArgs e)
        {
            applyAction(sender, 6, 8);
        }

        private void Rectangle_DoubleTap63(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 0);
        }

        private void Rectangle_DoubleTap64(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 1);
        }

        private void Rectangle_DoubleTap65(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 2);
        }

        private void Rectangle_DoubleTap66(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 3);
        }

        private void Rectangle_DoubleTap67(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 4);
        }

        private void Rectangle_DoubleTap68(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 5);
        }

        private void Rectangle_DoubleTap69(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 6);
        }

        private void Rectangle_DoubleTap70(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 7);
        }

        private void Rectangle_DoubleTap71(object sender, GestureEventArgs e)
        {
            applyAction(sender, 7, 8);
        }

        private void Rectangle_DoubleTap72(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 0);
        }

        private void Rectangle_DoubleTap73(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 1);
        }

        private void Rectangle_DoubleTap74(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 2);
        }

        private void Rectangle_DoubleTap75(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 3);
        }

        private void Rectangle_DoubleTap76(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 4);
        }

        private void Rectangle_DoubleTap77(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 5);
        }

        private void Rectangle_DoubleTap78(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 6);
        }

        private void Rectangle_DoubleTap79(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 7);
        }

        private void Rectangle_DoubleTap80(object sender, GestureEventArgs e)
        {
            applyAction(sender, 8, 8);
        }

        private void Rectangle_DoubleTap81(object sender, GestureEventArgs e)
        {
            // Uses the same cell, (8, 8), as Rectangle_DoubleTap80.
            applyAction(sender, 8, 8);
        }
        #endregion

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            // Switches to flag mode and shows it on both indicators. The mode stays until the
            // discover button or a new board resets it.
            flagDetected = true;
            rightActivated.Fill = flagSelected;
            leftActivated.Fill = flagSelected;
        }

        private void ApplicationBarIconButton_Clickretry(object sender, EventArgs e)
        {
            // Deals a new board at any time; colocarMinas also resets the clock, the counters and
            // the mode.
            colocarMinas();

        }

        private void ApplicationBarIconButton_ClickDiscover(object sender, EventArgs e)
        {
            // Returns to discover mode and shows it on both indicators.
            flagDetected = false;
            rightActivated.Fill = discoverSelected;
            leftActivated.Fill = discoverSelected;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Saves the entered name with the winning time, using an empty name when the text is
            // null, then shows the same victory dialog as a win without a record.
            String name = "";
            if (Name.Text != null)
                name = Name.Text;
            HighScoreUtils.saveScore(name, time);
            showVictory();
        }

    }
}
