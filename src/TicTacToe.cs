/*
 * Runs one console game of tic-tac-toe between the user and a computer that plays random empty
 * cells. Main configures the runtime once, creates the shared Grid if absent and hands control to
 * PlayGame, which asks for X or O, fills every cell with '#' and alternates moves by TurnFlag.
 * userTurn and computerTurn write straight into the shared Grid, and arrayOutput prints a clone of
 * it after each move. After every move PlayGame rescans both diagonals, every row and every column
 * for each mark, and the loop stops on a win or after nine moves.
 */
using System;
using System.Runtime.CompilerServices;
using PABCSystem;

namespace TicTacToe
{
 [ProgramMarker]
 public class TicTacToe
  {
    /// <summary>
    /// Shared board, null until EnsureGrid runs. Rows are reached 1 to 3 through the arrayOfChar
    /// indexer, columns as NullBasedArray[column-1].
    /// </summary>
    public static arrayOfChar Grid;
    /// <summary>
    /// Loop counters reused by PlayGame's setup and win scans; their leftover values are also
    /// passed to arrayOutput, which overwrites them.
    /// </summary>
    public static byte RowIndex;
    public static byte ColumnIndex;
    public static byte Scratch;
    /// <summary>
    /// 1 when the user moves next, 0 when the computer does; each move flips it by subtracting or
    /// adding one.
    /// </summary>
    public static byte TurnFlag;
    /// <summary>
    /// Passed by value to userTurn and computerTurn, so the coordinates chosen there never come
    /// back into these fields.
    /// </summary>
    public static byte Row;
    public static byte Column;
    /// <summary>
    /// Moves made so far; each move fills one '#' cell, so while step is below 9 at least one empty
    /// cell remains.
    /// </summary>
    public static byte step;
    public static byte count;
    public static char userChoice;
    public static bool win;
    public static bool IsConfigured;
    public const int Size = 3;
    
    /// <summary>
    /// Reads a row and a column, then Readln drops the rest of the line; only the change to grid
    /// reaches the caller, since row and column are value copies.
    /// </summary>
    public static void userTurn(ref arrayOfChar grid, char userChoice, byte row, byte column)
      {
        PABCSystem.PABCSystem.Read(ref row);
        PABCSystem.PABCSystem.Read(ref column);
        PABCSystem.PABCSystem.Readln();
        // Only the row is checked here; a bad column with a good row passes on to the outer loop,
        // which checks both.
        if ((row < 1)||(row > Size)) while (true) 
            {
            if (!((row < 1)||(row > Size)))
            {
              break;
            }
            PABCSystem.PABCSystem.Writeln();
            PABCSystem.PABCSystem.Writeln("Числа должны быть в диапазоне от 1 до 3!");
            PABCSystem.PABCSystem.Writeln("Пример: \"1 3\" или \"3 1\"");
            PABCSystem.PABCSystem.Write("Введите номер строки и столбца через пробел: ");
            PABCSystem.PABCSystem.Read(ref row);
            PABCSystem.PABCSystem.Read(ref column);
            PABCSystem.PABCSystem.Readln();
            }
        // Each pass rechecks both ranges before reading the cell, so coordinates re-entered after
        // an occupied cell are validated again; it exits only on an in-range '#' cell.
        while (true) 
          {
        if ((row < 1)||(row > Size)||(column < 1)||(column > Size)) while (true) 
            {
            if (!((row < 1)||(row > Size)||(column < 1)||(column > Size)))
            {
              break;
            }
            PABCSystem.PABCSystem.Writeln();
            PABCSystem.PABCSystem.Writeln("Числа должны быть в диапазоне от 1 до 3!");
            PABCSystem.PABCSystem.Writeln("Пример: \"1 3\" или \"3 1\"");
            PABCSystem.PABCSystem.Write("Введите номер строки и столбца через пробел: ");
            PABCSystem.PABCSystem.Read(ref row);
            PABCSystem.PABCSystem.Read(ref column);
            PABCSystem.PABCSystem.Readln();
            }
          if (grid[row].NullBasedArray[column-1]=='#')
            break;
          PABCSystem.PABCSystem.Writeln();
          PABCSystem.PABCSystem.Writeln("Клетка занята! Попробуйте ещё раз");
          PABCSystem.PABCSystem.Write("Введите номер строки и столбца через пробел: ");
          PABCSystem.PABCSystem.Read(ref row);
          PABCSystem.PABCSystem.Read(ref column);
          PABCSystem.PABCSystem.Readln();
          }
        // Places the user's own mark; any choice other than 'X' writes 'O', and PlayGame only ever
        // passes 'X' or 'O'.
        if (userChoice == 'X') grid[row].NullBasedArray[column-1] = 'X'; else grid[row].NullBasedArray[column-1] = 'O';
    }
            
    /// <summary>
    /// Draws a row and a column with Random(1, Size) until they land on a '#' cell, so it returns
    /// only if some cell is still empty, which PlayGame's step &lt; 9 limit keeps true.
    /// </summary>
    public static void computerTurn(ref arrayOfChar grid, char userChoice, byte row, byte column)
      {
         do
            {
            row = (byte)PABCSystem.PABCSystem.Random(1, Size);
            column = (byte)PABCSystem.PABCSystem.Random(1, Size);
          } while(!(grid[row].NullBasedArray[column-1]=='#'));
      // The computer takes whichever mark the user did not choose.
      if (userChoice == 'X') grid[row].NullBasedArray[column-1] = 'O'; else grid[row].NullBasedArray[column-1] = 'X';
    }
      
    /// <summary>
    /// Prints the grid row by row, each cell followed by a space, then a blank line; the index
    /// arguments serve only as loop counters.
    /// </summary>
    public static void arrayOutput(arrayOfChar grid, byte rowIndex, byte columnIndex)
      {
      for (rowIndex = 1; rowIndex <= Size; rowIndex++) {
        for (columnIndex = 1; columnIndex <= Size; columnIndex++) {
          PABCSystem.PABCSystem.Write(grid[rowIndex].NullBasedArray[columnIndex-1],' ');
        }
        PABCSystem.PABCSystem.Writeln();
      }
      PABCSystem.PABCSystem.Writeln();
    }
    
    /// <summary>
    /// Prints the rules, reads the side, resets the board and runs the move loop; it indexes Grid
    /// without a null check, so EnsureGrid must run first.
    /// </summary>
    public static void PlayGame()
      {
        PABCSystem.PABCSystem.Writeln("Правила игры \"Крестики-нолики\":");
        PABCSystem.PABCSystem.Writeln("Игроки по очереди ставят на свободные клетки поля 3x3 знаки (один всегда крестики, другой всегда нолики)");
        PABCSystem.PABCSystem.Writeln("Первый, выстроивший в ряд 3 своих фигуры по вертикали, горизонтали или диагонали, выигрывает");
        PABCSystem.PABCSystem.Writeln("Первый ход делает игрок, ставящий крестики");
        PABCSystem.PABCSystem.Writeln();
        PABCSystem.PABCSystem.Write("За кого будете играть? Введите X или O: ");
        PABCSystem.PABCSystem.Read(ref userChoice);
        PABCSystem.PABCSystem.Readln();
        PABCSystem.PABCSystem.Writeln();
        // Anything other than uppercase 'X' or 'O', for example lowercase 'x', keeps re-prompting
        // until a valid letter arrives.
        if (userChoice != 'X' && userChoice != 'O') 
          {
            do
            {
              PABCSystem.PABCSystem.Write("Введите X или O: ");
              PABCSystem.PABCSystem.Read(ref userChoice);
              PABCSystem.PABCSystem.Readln();
              PABCSystem.PABCSystem.Writeln();
            } while (!((userChoice == 'X') || (userChoice == 'O')));
          }
        
        // X moves first, so choosing X gives the user the opening move (TurnFlag 1) and choosing O
        // lets the computer open (TurnFlag 0).
        if (userChoice == 'X') TurnFlag = 1; else TurnFlag = 0;
        
        
        for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
      for (ColumnIndex = 1; ColumnIndex <= Size; ++ColumnIndex) 
        {
          // '#' marks an empty cell; both turn methods only write to cells still holding it.
          Grid[RowIndex].NullBasedArray[ColumnIndex-1] = '#';       
        }                        
        }    
           
           arrayOutput(Grid.Clone(), RowIndex, ColumnIndex);
        step = 0;
        
        
        win = false;
        do        
            {     
      // Shows the number of the move about to be made, so the first move prints 1.
      PABCSystem.PABCSystem.Writeln("ХОД", ' ', step+1);
      if (TurnFlag == 1) 
        {
          if (step == 0) PABCSystem.PABCSystem.Writeln("Первый ход ваш"); else PABCSystem.PABCSystem.Writeln("Ваш ход");
          PABCSystem.PABCSystem.Write("Введите номер строки и столбца пустой клетки через пробел: ");
          userTurn(ref Grid, userChoice, Row, Column);
          PABCSystem.PABCSystem.Writeln();
          arrayOutput(Grid.Clone(), RowIndex, ColumnIndex);
          TurnFlag -= 1;
        } else 
        {
          if (step == 0) PABCSystem.PABCSystem.Writeln("Первый ход компьютера"); else PABCSystem.PABCSystem.Writeln("Ход компьютера");
          PABCSystem.PABCSystem.Writeln();
          computerTurn(ref Grid, userChoice, Row, Column);
          arrayOutput(Grid.Clone(), RowIndex, ColumnIndex);
          TurnFlag += 1;
        }
      step += 1;
      
      //Victory conditions
      
      count = 0;
      //victory with X
      for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
        // Main diagonal: row r checks column r, the cells (1,1), (2,2), (3,3).
        if (Grid[RowIndex].NullBasedArray[RowIndex-1] == 'X') {
          count += 1;
        }
      }
      
      // Every check below runs even after an earlier one set win, so each matching line prints its
      // own message.
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - X");
          win = true;
        }
      
      count = 0;
      //victory with O
      for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
        if (Grid[RowIndex].NullBasedArray[RowIndex-1] == 'O') {
          count += 1;
        }
      }
    
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - O");
          win = true;
        }
      
      count = 0;
      //Achieving a victory with X diagonally from left down to right to top
      for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
        // The index Size-RowIndex selects column 4-RowIndex: row 1 checks column 3, row 2 column
        // 2, row 3 column 1.
        if (Grid[RowIndex].NullBasedArray[1+Size-RowIndex-1] == 'X') {
          count += 1;
        }
      }
    
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - X");
          win = true;
        }
      
      count = 0;
      //Achieving a victory with O diagonally from left down to right to top
      for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
        if (Grid[RowIndex].NullBasedArray[1+Size-RowIndex-1] == 'O') {
          count += 1;
        }
      }
    
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - O");
          win = true;
        }
      
      // count collects one row's X cells and is reset to 0 after any row short of Size, so it
      // reaches Size only for a full row; the break keeps that Size for the test below.
      count = 0;
      //Achieving a victory with X from left to right
      for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
        for (ColumnIndex = 1; ColumnIndex <= Size; ++ColumnIndex) {
          if (Grid[RowIndex].NullBasedArray[ColumnIndex-1] == 'X') {
            count += 1;
          }
        }
        // A row with two X cells leaves count at 2, below Size, so it is cleared before the next
        // row is counted.
        if (count < Size) {
          count = 0;
        } else {
          break;
        }
      }
      
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - X");
          win = true;
        }
      
      count = 0;
      //Achieving a victory with O from left to right
      for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
        for (ColumnIndex = 1; ColumnIndex <= Size; ++ColumnIndex) {
          if (Grid[RowIndex].NullBasedArray[ColumnIndex-1] == 'O') {
            count += 1;
          }
        }
        if (count < Size) {
          count = 0;
        } else {
          break;
        }
      }
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - O");
          win = true;
        }
      
      count = 0;
      //Achieving a victory with X from top to bottom
      for (ColumnIndex = 1; ColumnIndex <= Size; ++ColumnIndex) {
        for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
          if (Grid[RowIndex].NullBasedArray[ColumnIndex-1] == 'X') {
            count += 1;
          }
        }
        if (count < Size) {
          count = 0;
        } else {
          break;
        }
      }
      
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - X");
          win = true;
        }
      
      count = 0;
      //Achieving a victory with O from top to bottom
      for (ColumnIndex = 1; ColumnIndex <= Size; ++ColumnIndex) {
        for (RowIndex = 1; RowIndex <= Size; ++RowIndex) {
          if (Grid[RowIndex].NullBasedArray[ColumnIndex-1] == 'O') {
            count += 1;
          }
        }
        if (count < Size) {
          count = 0;
        } else {
          break;
        }
      }
      if (count == Size) 
        {
          PABCSystem.PABCSystem.Writeln("Игра окончена!");
          PABCSystem.PABCSystem.Writeln("Победитель - O");
          win = true;
        }
      
    }
        while (!win && step < 9);
        // Waits for Enter before returning; a game that reaches nine moves without a full line
        // ends here with no result message.
        PABCSystem.PABCSystem.Readln();
    }

    /// <summary>
    /// Runs once per process: IsConfigured makes later calls return at once, so the config entries
    /// are not added twice. It switches the runtime to console mode, records the ru and ru-RU
    /// locale entries, then initializes three runtime modules in the order shown.
    /// </summary>
    public static void Configure()
    {
      if (IsConfigured) return;
      IsConfigured = true;
      PABCSystem.PABCSystem.IsConsoleApplication = true;
      PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
      PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
      PABCSystem_implementation______.PABCSystem_implementation______.__ModuleInitialize();
      PABCExtensions_implementation______.PABCExtensions_implementation______.__ModuleInitialize();
      __RedirectIOMode_implementation______.__RedirectIOMode_implementation______.__ModuleInitialize();
    }

    /// <summary>
    /// Creates the board only when Grid is null, so an existing board and its contents are kept.
    /// </summary>
    public static void EnsureGrid()
    {
      if (Grid == null) Grid = new arrayOfChar();
    }

    /// <summary>
    /// Configuration comes before any console I/O, and the grid before the game that indexes it.
    /// </summary>
    public static void Main()
    {
      Configure();
      EnsureGrid();
      PlayGame();
    }
  }

/// <summary>
/// Marks the TicTacToe class and carries no data.
/// </summary>
public class ProgramMarkerAttribute : Attribute
{
    public ProgramMarkerAttribute(){}
}
}

/// <summary>
/// Keeps the count and namespace string passed to its constructor in public fields.
/// </summary>
public class ModuleInfoAttribute : Attribute
{
    public string Namespace;
    public int count;
    
    public ModuleInfoAttribute(int count, string nameSpace)
    {
        this.count = count;
        Namespace = nameSpace;
    }
}

namespace PABCSystem
{
    /// <summary>
    /// Console input and output contract: one read overload per primitive type, each filling its
    /// ref argument, plus peek, read_symbol, readln, write and writeln.
    /// </summary>
    public interface IOSystem
    {
        int peek();
        
        char read_symbol();
        
        void read(ref int x);
        
        void read(ref double x);

        void read(ref char x);

        void read(ref string x);

        void read(ref byte x);

        void read(ref sbyte x);

        void read(ref short x);

        void read(ref ushort x);

        void read(ref uint x);

        void read(ref long x);

        void read(ref ulong x);

        void read(ref float x);

        void read(ref bool x);

        void readln();

        void write(object obj);

        /// <summary>
        /// A raw pointer parameter needs an unsafe context, so implementing types must be compiled
        /// with unsafe code allowed.
        /// </summary>
        unsafe

        void write(void* p);

        void writeln();
    }
}
