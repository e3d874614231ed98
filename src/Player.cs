/*
 * Tracks one player's grid position, finish cell, score and a run of moves in the same direction
 * that unlocks a two-cell jump. CanMove is the only member that moves the player. It picks the
 * step length from the jump flag, matches the target against the eight neighbours at that
 * distance, and records the direction in lastStep. It then updates the run counter through AddStep
 * and ResetStep. CheckValidPos tests a cell against the step length CanMove last chose, and
 * CheckFinalPos decides whether reaching the finish cell with a given score sets the winner flag.
 */
namespace WpfApp1Test
{
    public enum MarkType
    {
        empty, obstacle, point, redTrail, redHead, blueTrail, blueHead, endPosRed,
        endPosBlue, goldPoint
    };

    class Player
    {
        private int player;
        private MarkType markType;
        private int x;
        private int y;
        private int index;
        private int finX;
        private int finY;
        /// <summary>
        /// Set once stepCount reaches 4; while set, the next CanMove uses a step length of 2.
        /// </summary>
        private bool jump = false;
        private int stepCount;
        private int score;
        private bool winner = false;
        /// <summary>
        /// Step length used by CanMove and CheckValidPos: 1 normally, 2 for a jump move.
        /// </summary>
        private int delta;
        /// <summary>
        /// Direction of the last accepted move: -1 none yet, 0 toward smaller x, 1 toward larger x,
        /// 2 toward larger y, 3 toward smaller y, 4 any diagonal.
        /// </summary>
        private int lastStep;

        public Player(int player, int x, int y, int index, MarkType markType, int finx, int finy)
        {
            this.player = player;
            this.x = x;
            this.y = y;
            finX = finx;
            finY = finy;
            this.index = index;
            stepCount = 0;
            jump = false;
            score = 0;
            delta = 1;
            lastStep = -1;
            this.markType = markType;

        }

        public void SetX(int x)
        {
            this.x = x;
        }
        public void SetY(int y)
        {
            this.y = y;
        }
        public void SetIndex(int index)
        {
            this.index = index;
        }
        public int GetScore()
        {
            return score;
        }

        public void SetWinner()
        {
            winner = true;
        }
        /// <summary>
        /// Called only when a straight move repeats lastStep. The first move in a direction resets
        /// the count to 0, and moves two to five raise it to 1 through 4. So the fifth consecutive
        /// move sets jump, and the sixth covers two cells.
        /// </summary>
        public void AddStep()
        {
            stepCount++;
            if (stepCount == 4)
                jump = true;
        }
        public int GetX()
        {
            return x;
        }
        public int GetY()
        {
            return y;
        }

        public int GetPlayerID()
        {
            return player;
        }

        public bool CanJump()
        {
            return jump;
        }
        public int LastStep()
        {
            return lastStep;
        }
        /// <summary>
        /// Clears both the run and any pending jump.
        /// </summary>
        public void ResetStep()
        {
            jump = false;
            stepCount = 0;
        }
        public void AddScore(int pts)
        {
            score += pts;
        }
        public bool EqualY(int y0, int y1)
        {
            return y0 == y1;
        }
        public bool EqualX(int x0, int x1)
        {
            return x0 == x1;
        }
        public bool HasWon()
        {
            return winner;
        }

        /// <summary>
        /// True when (x1, y1) lies exactly delta cells away along a row, column or diagonal; no
        /// state changes. delta is refreshed only at the start of CanMove, so right after the move
        /// that sets jump this still checks distance 1.
        /// </summary>
        public bool CheckValidPos(int x1, int y1)
        {
            if (x == x1 + delta && EqualY(y, y1))
                return true;
            else if (x == x1 - delta && EqualY(y, y1))
                return true;
            else if (EqualX(x, x1) && y == y1 - delta)
                return true;
            else if (EqualX(x, x1) && y == y1 + delta)
                return true;
            else if (x == x1 - delta && y == y1 - delta)
                return true;
            else if (x == x1 - delta && y == y1 + delta)
                return true;
            else if (x == x1 + delta && y == y1 - delta)
                return true;
            else if (x == x1 + delta && y == y1 + delta)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Any cell other than the finish returns true. The finish returns true and marks the
        /// winner only when score &gt;= score2, e.g. 5 against 5 wins, while 4 against 5 is
        /// refused.
        /// </summary>
        public bool CheckFinalPos(int x1, int y1, int score2)
        {
            if (x1 == finX && y1 == finY)
            {
                if (score >= score2)
                {
                    winner = true;
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        public bool CanMove(int x1, int y1, int score2)
        {
            // The step length must be fixed before matching, because every branch below compares
            // against delta.
            if (jump == true)
            {
                    delta = 2;
            }
            else
                delta = 1;
            // The target lies delta cells toward smaller x, so only x changes.
            if (x == x1 + delta && EqualY(y, y1))
            {
                x = x1;
                // A jump move uses up the jump: the run is reset before this move is counted, so
                // repeating the direction afterwards gives stepCount 1.
                if (jump == true)
                    ResetStep();
                // The same direction extends the run; any other direction records the new code and
                // restarts the run at 0.
                if (lastStep == 0)
                    AddStep();
                else
                {
                    lastStep = 0;
                    ResetStep();
                }
                return true;
            }
            else if (x == x1 - delta && EqualY(y, y1))
            {
                x = x1;
                if (jump == true)
                    ResetStep();
                if (lastStep == 1)
                    AddStep();
                else
                {
                    lastStep = 1;
                    ResetStep();
                }
                return true;
            }
            else if (EqualX(x, x1) && y == y1 - delta)
            {
                y = y1;
                if (jump == true)
                    ResetStep();
                if (lastStep == 2)
                    AddStep();
                else
                {
                    lastStep = 2;
                    ResetStep();
                }
                return true;
            }
            else if (EqualX(x, x1) && y == y1 + delta)
            {
                y = y1;
                if (jump == true)
                    ResetStep();
                if (lastStep == 3)
                    AddStep();
                else
                {
                    lastStep = 3;
                    ResetStep();
                }
                return true;
            }
            else if (x == x1 - delta && y == y1 - delta)
            {
                // In this branch and the next, the jump reset runs before the refusal check, so a
                // refused diagonal still clears a pending jump.
                if (jump == true)
                    ResetStep();
                if (lastStep == 4)
                    return false;
                else
                {
                    lastStep = 4;
                    ResetStep();
                }
                y = y1;
                x = x1;
                return true;
            }
            else if (x == x1 - delta && y == y1 + delta)
            {
                if (jump == true)
                    ResetStep();
                if (lastStep == 4)
                    return false;
                else
                {
                    lastStep = 4;
                    ResetStep();
                }
                y = y1;
                x = x1;
                return true;
            }
            else if (x == x1 + delta && y == y1 - delta)
            {
                // Here lastStep is checked first, so a refused diagonal keeps a pending jump and
                // its run count.
                if (lastStep == 4)
                    return false;
                else
                {
                    lastStep = 4;
                    ResetStep();
                }
                if (jump == true)
                    ResetStep();
                y = y1;
                x = x1;
                return true;
            }
            else if (x == x1 + delta && y == y1 + delta)
            {
                if (lastStep == 4)
                    return false;
                else
                {
                    lastStep = 4;
                    ResetStep();
                }
                if (jump == true)
                    ResetStep();
                y = y1;
                x = x1;
                return true;
            }
            else
                return false;

        }
    }
}
