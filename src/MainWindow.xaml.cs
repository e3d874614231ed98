/*
 * Runs a two-player, turn-based game on an 18 by 18 grid of buttons, keeping one MarkType per cell
 * in mResults in row-major order (index = column + row * columns) and repainting the buttons from
 * it. NewGame fills the board once at startup. Each click in Button_Click checks the target cell
 * and asks the current Player whether the move is allowed. An accepted move places the head,
 * leaves a trail, updates the score and swaps turns. Gold points are regenerated every tenth turn,
 * and reaching a round-one goal triggers PrepareRoundTwo, after which a move countdown decides the
 * winner.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfApp1Test
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Board state, one entry per cell; the nth child of GameBoard is painted from the nth
        /// entry, so both must keep the same order and the same size, rows * columns = 324.
        /// </summary>
        private MarkType[] mResults;
        private bool mGameOver = false;
        /// <summary>
        /// Set once by CheckForWinnerROne; from then on the goal check stops and the turnsLeft
        /// countdown runs instead.
        /// </summary>
        private bool mRoundOneEnded = false;
        private bool mPlayerRedTurn;
        int columns = 18;
        int rows = 18;
        /// <summary>
        /// Used as both X and Y, so red's round-one goal is (15, 15); endPosBlue likewise gives
        /// blue the goal (2, 2).
        /// </summary>
        private static int endPosRed = 15;
        int endPosBlue = 2;

        /// <summary>
        /// Round-two start cells: PrepareRoundTwo puts blue at (endPosRoseX, endPosRoseY) = (2, 15)
        /// and red at (endPosYellowX, endPosYellowY) = (15, 2).
        /// </summary>
        int endPosRoseX = 2;
        int endPosYellowX = 15;
        int endPosRoseY = 15;
        int endPosYellowY = 2;
        private Player playerOne;
        private Player playerTwo;
        /// <summary>
        /// Starts at 1 and grows only after an accepted move; gold points are regenerated each time
        /// it reaches a multiple of 10.
        /// </summary>
        private int turnCounter = 1;
        /// <summary>
        /// Moves left once round one has ended; lowered after every accepted move from then on.
        /// </summary>
        private int turnsLeft = 15;
        Random random = new Random();

        public MainWindow()
        {
            // Must run first, because NewGame uses GameBoard, the named buttons and the score
            // labels it creates.
            InitializeComponent();

            NewGame();
        }

        private void RefreshGameBoard()
        {
            var i = 0;

            // Pairs each Button child with mResults[i] through the shared counter; Cast<Button>
            // throws if GameBoard holds a child that is not a Button.
            GameBoard.Children.Cast<Button>().ToList().ForEach(button =>
            {

                // Marks not listed here leave the button's brush as it was; gold points are
                // painted by the second switch.
                switch (mResults[i])
                {
                    case MarkType.empty:
                        button.Background = Brushes.Green;
                        break;

                    case MarkType.obstacle:
                        button.Background = Brushes.Black;
                        break;

                    case MarkType.point:
                        button.Background = Brushes.Gray;
                        break;

                    case MarkType.redTrail:
                        button.Background = Brushes.IndianRed;
                        break;

                    case MarkType.redHead:
                        button.Background = Brushes.Red;
                        break;

                    case MarkType.blueTrail:
                        button.Background = Brushes.DodgerBlue;
                        break;

                    case MarkType.blueHead:
                        button.Background = Brushes.Blue;
                        break;
                }

                switch (mResults[i])
                {
                    case MarkType.goldPoint:
                        button.Background = Brushes.Yellow;
                        break;
                }


                i++;

                // These four marker cells are repainted on every pass, so they keep their fixed
                // colours even when a head, trail or point sits on them.
                Button15_2.Background = Brushes.MediumVioletRed;
                Button2_15.Background = Brushes.MediumVioletRed;
                Button2_2.Background = Brushes.BlueViolet;
                Button15_15.Background = Brushes.OrangeRed;
            });
        }

        private void ResetGoldPoints()
        {
          

            // Scans indexes 0 through 322 and turns each gold point back to empty before new ones
            // are placed.
            for (int i = 0; i < rows * columns - 1; i++)
            {
                if (mResults[i] == MarkType.goldPoint )
                {
                   mResults[i] = MarkType.empty;
                }
            }

        }

        private void CreateGoldPoints()
        {

            // Each of the 8 gold points retries random cells until one is empty, so this needs
            // eight empty cells among indexes 0 to 322; Random.Next excludes its upper bound, so
            // cell 323 is never picked.
            for (int i = 0; i < 8; i++)
            {
                var firstIndex = random.Next(0, rows * columns - 1);



                do
                {

                    if (mResults[firstIndex] == MarkType.empty)
                    {
                        mResults[firstIndex] = MarkType.goldPoint;
                        break;
                    }

                    firstIndex = random.Next(0, rows * columns - 1);



                } while (true);
            }

        }

        private void NewGame()
        {
            // A new array starts each cell at MarkType's default value; only the first row is then
            // set to empty explicitly.
            mResults = new MarkType[rows * columns];
            // Red starts at (0, 0) and blue at (17, 17), index 323, whose head is marked below.
            playerOne = new Player(0, 0, 0, 0, MarkType.redHead,endPosRed,endPosRed);
            playerTwo = new Player(1, columns - 1, rows - 1, rows * columns - 1, MarkType.blueHead,endPosBlue,endPosBlue);

            for (var i = 0; i < columns; i++)
            {
                mResults[i] = MarkType.empty;
            }

            //Create four obstacles on the game board

            mResults[152] = MarkType.obstacle;
            mResults[153] = MarkType.obstacle;

            // With index = column + row * 18, cells 152, 153, 170 and 171 are columns 8 and 9 of
            // rows 8 and 9, the same four cells painted black on the buttons below.
            mResults[170] = MarkType.obstacle;
            mResults[171] = MarkType.obstacle;



            mResults[rows * columns - 1] = MarkType.blueHead;
            lblBlueScore.Content = 0;
            lblRedScore.Content = 0;
            mPlayerRedTurn = true;

            // Scatters 41 grey points over random empty cells, retrying on occupied ones, within
            // indexes 0 to 322.
            for (var i = 0; i < 41; i++)
            {
                var firstIndex = random.Next(0, rows * columns - 1);


               
                do
                {

                    if (mResults[firstIndex] == MarkType.empty)
                    {
                        mResults[firstIndex] = MarkType.point;
                        break;
                    }

                    firstIndex = random.Next(0, rows * columns - 1);


                   
                } while (true);
            }

            var i2 = 0;

            // Each iteration paints its button green and then reapplies the fixed cell colours, so
            // those colours win over their own green pass; any cell holding a point ends grey.
            GameBoard.Children.Cast<Button>().ToList().ForEach(button =>
           {
               button.Content = string.Empty;
               button.Background = Brushes.Green;
               Button8_8.Background = Brushes.Black;
               Button8_9.Background = Brushes.Black;
               Button9_8.Background = Brushes.Black;
               Button9_9.Background = Brushes.Black;

               Button0_0.Background = Brushes.Red;
               Button15_2.Background = Brushes.MediumVioletRed;
               Button2_15.Background = Brushes.MediumVioletRed;
               Button2_2.Background = Brushes.BlueViolet;
               Button15_15.Background = Brushes.OrangeRed;
               Button17_17.Background = Brushes.Blue;


               button.Foreground = Brushes.Red;


               if (mResults[i2] == MarkType.point)
               {
                   button.Background = Brushes.Gray;
               }
 
              


               i2++;
           });





            mGameOver = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
           

            // mGameOver is set on the deciding move, so the winner message only appears on the
            // click after it.
            if (mGameOver)
            {
                Congratulations();
            }
            else
            {
                var clickedButton = (Button)sender;
                var column = Grid.GetColumn(clickedButton);
                var row = Grid.GetRow(clickedButton);
                // Row-major index: column 3, row 2 gives 3 + 2 * 18 = 39.
                var index = column + (row * columns);

           

                // Clicks on trails, obstacles or either head return without using up the turn.
                if (mResults[index] == MarkType.blueTrail || mResults[index] == MarkType.redTrail || mResults[index] == MarkType.obstacle || mResults[index] == MarkType.redHead || mResults[index] == MarkType.blueHead)
                {
                    return;

                }
                else
                {

                  



                    if (mPlayerRedTurn)
                    {
                        // The old head position is read before CanMove, so after an accepted move
                        // that cell becomes the trail behind the new head.
                        var currentPos = playerOne.GetX() + (playerOne.GetY() * columns);

                        // CanMove receives the opponent's score; a refused move returns early, so
                        // turn, counter and board stay unchanged.
                        if (playerOne.CanMove(column, row, playerTwo.GetScore()))
                        {
                            if (mResults[index] == MarkType.point)
                            {
                                playerOne.AddScore(1);
                            }

                            if (mResults[index] == MarkType.goldPoint)
                            {
                                // Gold points award 1 to 4, since Random.Next excludes its upper
                                // bound.
                                playerOne.AddScore( random.Next(1,5));
                            }

                            mResults[index] = MarkType.redHead;
                            mResults[currentPos] = MarkType.redTrail;
                            lblRedScore.Content = playerOne.GetScore();
                        }
                        else
                        {

                           

                            return;
                        }

                      

                    }
                    else
                    {
                        // Same flow as red's branch, using playerTwo, red's score and blue marks.
                        var currentPos = playerTwo.GetX() + (playerTwo.GetY() * columns);


                   

                    if (playerTwo.CanMove(column, row, playerOne.GetScore()))
                        {
                            if (mResults[index] == MarkType.point)
                            {
                                playerTwo.AddScore(1);
                            }

                            if (mResults[index] == MarkType.goldPoint)
                            {
                                playerTwo.AddScore(random.Next(1, 5));
                            }

                            mResults[index] = MarkType.blueHead;
                            mResults[currentPos] = MarkType.blueTrail;
                            lblBlueScore.Content = playerTwo.GetScore();
                        }
                        else
                        {
                         

                           

                            return;
                        }

                       
                    }

                    RefreshGameBoard();


                    // Only reached after an accepted move by either player.
                    mPlayerRedTurn = !mPlayerRedTurn;
                    turnCounter++;
                    lblTurnCounter.Content = turnCounter;

                    if (mPlayerRedTurn)
                    {
                         lblTurn.Foreground = Brushes.Red;
                         lblTurn.Content = "Turno Jugador ROJO";
                    }
                    else
                    {
                         lblTurn.Foreground = Brushes.Blue;
                         lblTurn.Content = "Turno jugador AZUL";
                    }

                   

                    //Create gold points on board

                    if (turnCounter != 0 && turnCounter % 10 == 0 )
                    {
                        //Hay que regenerar 8 puntos en el tablero
                        //si es que es posible
                        ResetGoldPoints();
                        // The ninth accepted move raises turnCounter from 9 to 10 and lands here;
                        // old gold points are cleared first, so at most eight exist at once, and
                        // the board is repainted because the earlier refresh ran before they were
                        // placed.
                        CreateGoldPoints();
                        RefreshGameBoard();
                     }
                    

                    // Countdown: the move ending round one leaves turnsLeft at 15, the next 15
                    // accepted moves bring it to 0, and the 16th sees 0 and ends the game.
                    if (mRoundOneEnded)
                    {
                        if (turnsLeft <= 0)
                        {
                            mGameOver = true;

                            // A tied score goes to blue.
                            if (playerOne.GetScore() > playerTwo.GetScore())
                            {
                                playerOne.SetWinner();
                            }
                            else if (playerTwo.GetScore() >= playerOne.GetScore())
                            {
                                playerTwo.SetWinner();
                            }
                        }

                        turnsLeft--;
                    }
                    else
                    {
                        // Once true it stays true, so the goal check and PrepareRoundTwo run at
                        // most once per game.
                        mRoundOneEnded = CheckForWinnerROne();
                    }




                  
                   

                }

              
            }

          

        }

      
        /// <summary>
        /// Red is checked first and returns at once, so if both players stand on their goals only
        /// red gets the 2-point bonus.
        /// </summary>
        bool CheckForWinnerROne()
        {
            //revisa que la posicion de los jugadores ya este en su respectiva posicion final.
            //de ser asi, se suman dos puntos y se procede a la segunda ronda

            if (playerOne.GetX() == endPosRed && playerOne.GetY() == endPosRed)
            {
                playerOne.AddScore(2);
                lblRedScore.Content = playerOne.GetScore();
                PrepareRoundTwo();
                return true;
              
            }

            if (playerTwo.GetX() == endPosBlue && playerTwo.GetY() == endPosBlue)
            {
                playerTwo.AddScore(2);
                lblBlueScore.Content = playerTwo.GetScore();
             
                PrepareRoundTwo();
                return true;
              
            }


            return false;
        }

        /// <summary>
        /// The message follows playerOne.HasWon() alone; any other case shows blue's message.
        /// </summary>
        private void Congratulations()
        {
         if (playerOne.HasWon())
            {
                
             lblCongrats.Content = "El jugador Rojo ha ganado!!!";
                lblCongrats.Visibility = Visibility.Visible;
                lblCongrats.FontSize = 20;
                lblCongrats.Foreground = Brushes.Red;

            }
         else
            {
                lblCongrats.Content = "El jugador Azul ha ganado!!!";
                lblCongrats.Visibility = Visibility.Visible;
                lblCongrats.FontSize = 20;
                lblCongrats.Foreground = Brushes.Blue;
            }
        }

        /// <summary>
        /// Unlike ResetGoldPoints, this loop covers all 324 cells, including index 323.
        /// </summary>
        private void ClearArea()
        {
            // Round one's trails and heads are cleared; points, gold points and obstacles stay.
            for (int i = 0; i < rows * columns; i++)
            {
                if (mResults[i] == MarkType.redTrail || mResults[i] == MarkType.redHead || mResults[i] == MarkType.blueTrail || mResults[i] == MarkType.blueHead)
                {
                    mResults[i] = MarkType.empty;
                }
            }
        }

        /// <summary>
        /// Both players move to the round-two cells no matter who reached a goal: red to (15, 2),
        /// index 51, and blue to (2, 15), index 272; ClearArea runs before the new heads are
        /// written so it does not erase them.
        /// </summary>
        private void PrepareRoundTwo()
        {
            playerOne.SetX(endPosYellowX);
            playerOne.SetY(endPosYellowY);
         

          playerTwo.SetX(endPosRoseX);
            playerTwo.SetY(endPosRoseY);
           
            ClearArea();
            mResults[endPosYellowX + (endPosYellowY * columns)] = MarkType.redHead;
            mResults[endPosRoseX + (endPosRoseY * columns)] = MarkType.blueHead;
            RefreshGameBoard();

        }
    }

}
