/*
 * Runs the game's Main end to end. Each test sets typed input through Console.SetIn, scripts the
 * computer's draws through RandomSource and captures Console.Out. It then checks the printed
 * boards, prompts and messages. Game.Play must set all three before Main starts, since the game
 * reads them during the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// The game keeps its state in static fields and the console: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TicTacToe.Tests
{
    // Hands out the computer's rows and columns in the order given.
    class ScriptedRandom : Random
    {
        /// <summary>
        /// Values are consumed front to back; if the game asks for more draws than were scripted,
        /// Dequeue throws and the test fails.
        /// </summary>
        readonly Queue<int> moves;

        public ScriptedRandom(int[] moves) { this.moves = new Queue<int>(moves); }

        /// <summary>
        /// Bounds are ignored. The stub's Random(a, b) calls Next(a, b + 1), so each scripted
        /// number reaches the game unchanged as a row or column.
        /// </summary>
        public override int Next(int minValue, int maxValue) { return moves.Dequeue(); }
    }

    public static class Game
    {
        // Plays one game from Main with the input typed and the computer's moves given as row, column pairs.
        public static string Play(string input, params int[] computerMoves)
        {
            PABCSystem.PABCSystem.RandomSource = new ScriptedRandom(computerMoves);
            Console.SetIn(new StringReader(input));
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Runs synchronously: when it returns, the whole game's output is in the writer.
            TicTacToe.Main();
            return output.ToString();
        }

        /// <summary>
        /// Counts non-overlapping occurrences as pieces minus one. For example, "ab ab" split on
        /// "ab" gives "", " ", "", which is three pieces and so two occurrences.
        /// </summary>
        public static int Count(string text, string part) { return text.Split(part).Length - 1; }
    }

    public class GameTests
    {
        [Fact]
        public void PlayerXWinsOnTheDiagonal()
        {
            // The computer's first draw, 1 1, is taken: it draws again.
            string output = Game.Play("X\n1 1\n2 2\n3 3\n\n", 1, 1, 1, 2, 1, 3);

            Assert.StartsWith("Правила игры \"Крестики-нолики\":", output);
            Assert.Contains("# # # \n# # # \n# # # \n", output);
            Assert.Contains("Первый ход ваш", output);
            Assert.Contains("X O O \n# X # \n# # X \n\nИгра окончена!\nПобедитель - X\n", output);
            // X completes the diagonal on its third move, so no sixth move is announced.
            Assert.DoesNotContain("ХОД 6", output);
        }
    }

    public class InputTests
    {
        [Fact]
        public void ASideOtherThanXOrOIsAskedAgain()
        {
            // The prompt is printed once at the start, then again after "A" and after the
            // lowercase "x", which makes three.
            string output = Game.Play("A\nx\nX\n1 1\n2 2\n3 3\n", 1, 2, 1, 3);

            Assert.Equal(3, Game.Count(output, "Введите X или O: "));
            Assert.Contains("Победитель - X", output);
        }

        [Fact]
        public void LinesMayEndWithReturnAsFromATerminal()
        {
            // "A\r\n" tests the afterCR handling: the "\n" after "\r" is dropped at the next read
            // instead of being taken as an empty line. If it were not dropped, the prompt count
            // would be higher than two.
            string output = Game.Play("A\r\nX\r1 1\r2 2\r3 3\r", 1, 2, 1, 3);

            Assert.Equal(2, Game.Count(output, "Введите X или O: "));
            Assert.Contains("Победитель - X", output);
        }

        [Fact]
        public void NumbersOutsideOneToThreeAreAskedAgain()
        {
            // A row out of range, then a column out of range, then the row again.
            string output = Game.Play("X\n4 1\n1 0\n5 1\n1 1\n2 2\n3 3\n", 1, 2, 1, 3);

            Assert.Equal(3, Game.Count(output, "Числа должны быть в диапазоне от 1 до 3!"));
            Assert.Contains("Победитель - X", output);
        }

        [Fact]
        public void AnOccupiedCellIsAskedAgain()
        {
            // The cell given again is out of range.
            string output = Game.Play("X\n1 1\n1 2\n4 2\n2 2\n3 3\n", 1, 2, 1, 3);

            Assert.Equal(1, Game.Count(output, "Клетка занята! Попробуйте ещё раз"));
            Assert.Equal(1, Game.Count(output, "Числа должны быть в диапазоне от 1 до 3!"));
            Assert.Contains("X O O \n# X # \n# # X \n", output);
        }
    }

    public class VictoryTests
    {
        [Fact]
        public void AsOTheComputerPlaysXFirstAndOWinsOnTheOtherDiagonal()
        {
            // The scripted pairs are the computer's moves as X: 1 1, 1 2, 2 1. The player's O
            // moves fill 1 3, 2 2, 3 1.
            string output = Game.Play("O\n1 3\n2 2\n3 1\n", 1, 1, 1, 2, 2, 1);

            Assert.Contains("ХОД 1\nПервый ход компьютера\n\nX # # \n# # # \n# # # \n", output);
            Assert.Contains("X X O \nX O # \nO # # \n\nИгра окончена!\nПобедитель - O\n", output);
        }

        [Fact]
        public void OWinsOnARow()
        {
            // The computer fills row 2, and the player's three X moves never make a line.
            string output = Game.Play("X\n1 1\n1 2\n3 1\n", 2, 1, 2, 2, 2, 3);

            Assert.Contains("Победитель - O", output);
            Assert.DoesNotContain("ХОД 7", output);
        }

        [Fact]
        public void XWinsDownAColumn()
        {
            string output = Game.Play("X\n1 1\n2 1\n3 1\n", 1, 2, 2, 2);

            Assert.Contains("X O # \nX O # \nX # # \n\nИгра окончена!\nПобедитель - X\n", output);
            Assert.DoesNotContain("ХОД 6", output);
        }

        [Fact]
        public void AFullBoardWithNoLineEndsAfterMoveNine()
        {
            // The board ends full with no line, and no end-of-game message is printed.
            string output = Game.Play("X\n1 1\n1 3\n2 1\n3 2\n3 3\n", 1, 2, 2, 2, 2, 3, 3, 1);

            Assert.Contains("ХОД 9", output);
            Assert.Contains("X O X \nX O O \nO X X \n", output);
            Assert.DoesNotContain("Игра окончена!", output);
        }
    }
}
