//Stands in for the game and its .NET ScriptHook: the host program. It loads scripts, feeds them
//keys and console commands read from standard input, ticks them, and prints what they draw and do.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace GTA
{
    public class Host
    {
        /// <summary>
        /// Input lines that are raised as a key press. Every other line is a console command.
        /// </summary>
        private static readonly string[] keyNames = { "F5", "Up", "Down", "Return", "Left", "Right", "Escape" };

        private readonly TextWriter output;
        private readonly List<Script> scripts = new List<Script>();

        /// <summary>
        /// The host the game's types report to. There is one game, so there is one host at a time.
        /// </summary>
        internal static Host Current { get; private set; }

        internal Dictionary<string, ConsoleCommandDelegate> Commands { get; } = new Dictionary<string, ConsoleCommandDelegate>();

        internal Player Player { get; } = new Player();

        public Host(TextWriter output)
        {
            this.output = output;
            Current = this;
        }

        //Usage: ScriptHookDotNet.exe SCRIPT.net.dll... < input
        public static void Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            Host host = new Host(Console.Out);
            foreach (string path in args)
            {
                host.Load(Assembly.LoadFrom(path));
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                host.Feed(line);
            }
        }

        /// <summary>
        /// Starts every script in the assembly, as the ScriptHook does for each file in the game's
        /// scripts folder.
        /// </summary>
        public void Load(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(Script)) && type.IsAbstract == false)
                {
                    scripts.Add((Script)Activator.CreateInstance(type));
                }
            }
        }

        /// <summary>
        /// Handles one input line as a key or a console command, then runs one tick and draws one
        /// frame.
        /// </summary>
        public void Feed(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 1 && keyNames.Contains(words[0]))
            {
                Keys key = (Keys)Enum.Parse(typeof(Keys), words[0]);
                scripts.ForEach(script => script.RaiseKeyDown(key));
            }
            else if (words.Length > 0)
            {
                ConsoleCommandDelegate command;
                if (Commands.TryGetValue(words[0], out command))
                {
                    command(new ParameterCollection(words.Skip(1).ToList()));
                }
                else
                {
                    Print("unknown command: " + words[0]);
                }
            }

            scripts.ForEach(script => script.RaiseTick());
            Graphics graphics = new Graphics();
            scripts.ForEach(script => script.RaisePerFrameDrawing(graphics));
        }

        internal void Print(string text)
        {
            output.WriteLine(text);
        }

        internal static string Format(float number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        internal static string Format(Vector3 point)
        {
            return "(" + Format(point.X) + ", " + Format(point.Y) + ", " + Format(point.Z) + ")";
        }

        internal static string Format(Color colour)
        {
            return colour.IsNamedColor ? colour.Name : "ARGB(" + colour.A + ", " + colour.R + ", " + colour.G + ", " + colour.B + ")";
        }
    }
}
