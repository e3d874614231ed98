/*
 * Exercises Player.CanMove on a red player, asserting which moves it accepts, where the player
 * ends up, and when CanJump reports a pending jump.
 */
using Xunit;

namespace WpfApp1Test.Tests
{
    public class PlayerTests
    {
        // Red as MainWindow creates it: at (0,0), target (15,15).
        private static Player NewRed()
        {
            return new Player(0, 0, 0, 0, MarkType.redHead, 15, 15);
        }

        // MainWindow calls CanMove alone, which counts the steps itself.
        private static bool Move(Player player, int x, int y)
        {
            return player.CanMove(x, y, 0);
        }

        [Fact]
        public void OneCellMovesAreAcceptedAndTwoCellsAreRefused()
        {
            var red = NewRed();

            Assert.True(Move(red, 1, 0));
            Assert.Equal((1, 0), (red.GetX(), red.GetY()));
            Assert.True(Move(red, 2, 1));
            Assert.Equal((2, 1), (red.GetX(), red.GetY()));
            // From (2,1) to (2,3) spans two rows, so it is refused and the position stays.
            Assert.False(Move(red, 2, 3));
            Assert.Equal((2, 1), (red.GetX(), red.GetY()));
        }

        [Fact]
        public void StraightMovesInOneDirectionMakeAJumpThatMustBeTaken()
        {
            var red = NewRed();
            Assert.True(Move(red, 1, 0));
            Assert.True(Move(red, 2, 0));
            Assert.False(red.CanJump());
            Assert.True(Move(red, 3, 0));
            Assert.True(Move(red, 4, 0));
            Assert.False(red.CanJump());
            Assert.True(Move(red, 5, 0));
            // The fifth straight step along x arms the jump; after two or four it was still off.
            Assert.True(red.CanJump());

            // While a jump is pending, a one-cell step is refused; the two-cell move from (5,0) to
            // (7,0) is accepted and clears it.
            Assert.False(Move(red, 6, 0));
            Assert.True(Move(red, 7, 0));
            Assert.Equal((7, 0), (red.GetX(), red.GetY()));
            Assert.False(red.CanJump());
        }

        [Fact]
        public void ASecondDiagonalInARowIsRefusedAndDoesNotMove()
        {
            var red = NewRed();

            Assert.True(Move(red, 1, 1));
            // This is one cell in each axis, so the refusal comes from the preceding diagonal, not
            // distance.
            Assert.False(Move(red, 2, 2));
            Assert.Equal((1, 1), (red.GetX(), red.GetY()));
        }
    }
}
