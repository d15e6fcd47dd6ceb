// Stand-in for the PascalABC.NET runtime library (PABCRtl), which no package registry serves.
// It holds only what src/TicTacToe.cs calls: console reads and writes through PABCSystem.IOSystem,
// Random, the settings that Configure() sets, and the module initializers it calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PABCSystem
{
    public static class PABCSystem
    {
        public static bool IsConsoleApplication;
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
        public static IOSystem CurrentIO;
        // Random(a, b) draws from it; a test may replace it to make the computer's moves certain.
        public static System.Random RandomSource = new System.Random();

        public static void Read(ref byte x) { CurrentIO.read(ref x); }

        public static void Read(ref char x) { CurrentIO.read(ref x); }

        public static void Readln() { CurrentIO.readln(); }

        public static void Write(params object[] args)
        {
            foreach (object arg in args) CurrentIO.write(arg);
        }

        public static void Writeln(params object[] args)
        {
            Write(args);
            CurrentIO.writeln();
        }

        public static int Random(int a, int b) { return RandomSource.Next(a, b + 1); }
    }

    // IOSystem on the console: Console.In and Console.Out as they are at each call.
    // A line ends with "\n", "\r\n", or "\r", which is what Enter gives on a terminal.
    public class ConsoleIOSystem : IOSystem
    {
        // The last line ended with "\r": a "\n" right after it belongs to that line end.
        // It is dropped at the next read, not at once, since a terminal has nothing more to read then.
        bool afterCR;

        void skip_lf()
        {
            if (afterCR && Console.In.Peek() == '\n') Console.In.Read();
            afterCR = false;
        }

        public int peek()
        {
            skip_lf();
            return Console.In.Peek();
        }

        public char read_symbol()
        {
            skip_lf();
            int c = Console.In.Read();
            if (c < 0) throw new EndOfStreamException("Unexpected end of input");
            return (char)c;
        }

        // Skips spaces and line ends, then reads up to the next space or line end.
        string read_word()
        {
            while (peek() >= 0 && char.IsWhiteSpace((char)peek())) read_symbol();
            StringBuilder word = new StringBuilder().Append(read_symbol());
            while (peek() >= 0 && !char.IsWhiteSpace((char)peek())) word.Append(read_symbol());
            return word.ToString();
        }

        public void read(ref int x) { x = int.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref double x) { x = double.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref char x) { x = read_symbol(); }

        public void read(ref string x)
        {
            StringBuilder line = new StringBuilder();
            while (peek() >= 0 && peek() != '\r' && peek() != '\n') line.Append(read_symbol());
            x = line.ToString();
        }

        public void read(ref byte x) { x = byte.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref sbyte x) { x = sbyte.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref short x) { x = short.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref ushort x) { x = ushort.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref uint x) { x = uint.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref long x) { x = long.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref ulong x) { x = ulong.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref float x) { x = float.Parse(read_word(), CultureInfo.InvariantCulture); }

        public void read(ref bool x) { x = bool.Parse(read_word()); }

        public void readln()
        {
            int c = 0;
            while (peek() >= 0 && (c = read_symbol()) != '\n' && c != '\r') { }
            afterCR = c == '\r';
        }

        public void write(object obj) { Console.Out.Write(obj); }

        public unsafe void write(void* p) { Console.Out.Write((IntPtr)p); }

        public void writeln() { Console.Out.WriteLine(); }
    }
}

namespace PABCSystem_implementation______
{
    public static class PABCSystem_implementation______
    {
        public static void __ModuleInitialize() { PABCSystem.PABCSystem.CurrentIO = new PABCSystem.ConsoleIOSystem(); }
    }
}

namespace PABCExtensions_implementation______
{
    public static class PABCExtensions_implementation______
    {
        public static void __ModuleInitialize() { }
    }
}

namespace __RedirectIOMode_implementation______
{
    public static class __RedirectIOMode_implementation______
    {
        public static void __ModuleInitialize() { }
    }
}
