/*
 * Holds a 3x3 board of chars. BoardRow wraps a three-char array that is read and written through a
 * 1-based indexer. arrayOfChar owns three rows and creates each one in its constructor. Its Clone
 * clones every row, so a copy shares no arrays with its source.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System;

namespace TicTacToe
{
public sealed partial class BoardRow : IEnumerable, IEnumerable<char>{
public char[] NullBasedArray;
/// <summary>
/// The length 3-1+1 is 3, and cells start as '\0' until a caller fills them.
/// </summary>
public BoardRow(){NullBasedArray = new char[(3-1+1)];}
public BoardRow Clone()
{
BoardRow __tmp = new BoardRow();
System.Array.Copy(NullBasedArray,__tmp.NullBasedArray,3);
return __tmp;
}
[IndexerName("index")]
internal char this[int param]
{
// Shifts the 1-based index down, so valid arguments are 1 to 3, and 0 or 4 throws
// IndexOutOfRangeException.
get {return (char)NullBasedArray[param-1];}
set {NullBasedArray[param-1] = value;}
}
public IEnumerator GetEnumerator()
{
return ((IEnumerable)NullBasedArray).GetEnumerator();
}
IEnumerator<char> IEnumerable<char>.GetEnumerator()
{
return ((IEnumerable<char>)NullBasedArray).GetEnumerator();
}
/// <summary>
/// These are ordinary static methods called by name, not operator overloads, so == between two rows
/// still compares references; either argument being null throws.
/// </summary>
public static bool op_Equality(BoardRow a, BoardRow b)
{
for (int __loopvar = 0; __loopvar < 3; __loopvar++)
{
if ((int)a.NullBasedArray[__loopvar] != (int)b.NullBasedArray[__loopvar])
{
return false;
}
}
return true;
}
public static bool op_Inequality(BoardRow a, BoardRow b)
{
for (int __loopvar = 0; __loopvar < 3; __loopvar++)
{
if ((int)a.NullBasedArray[__loopvar] != (int)b.NullBasedArray[__loopvar])
{
return true;
}
}
return false;
}
}
public sealed class arrayOfChar{
public BoardRow[] NullBasedArray;
public arrayOfChar(){NullBasedArray = new BoardRow[(3-1+1)]; for (int __loopvar = 0; __loopvar < 3; __loopvar++) NullBasedArray[__loopvar] = new BoardRow();}
public arrayOfChar Clone()
{
arrayOfChar __tmp = new arrayOfChar();
for (int __loopvar = 0; __loopvar < 3; __loopvar++) __tmp.NullBasedArray[__loopvar] = NullBasedArray[__loopvar].Clone();
return __tmp;
}
[IndexerName("index")]
internal BoardRow this[int param]
{
get {return NullBasedArray[param-1];}
}
}
}
