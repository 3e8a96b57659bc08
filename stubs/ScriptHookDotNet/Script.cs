//Stands in for the game and its .NET ScriptHook: the base class of a script, with only what
//VehicleMenu calls. The host in Host.cs raises its events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace GTA
{
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public delegate void ConsoleCommandDelegate(ParameterCollection Parameter);

    public class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>
    /// The words typed after a console command's name.
    /// </summary>
    public class ParameterCollection : ReadOnlyCollection<string>
    {
        public ParameterCollection(IList<string> words) : base(words)
        {
        }
    }

    public abstract class Script
    {
        public string GeneralInfo { get; set; }

        /// <summary>
        /// Milliseconds between ticks in the game. The host runs one tick per input line instead.
        /// </summary>
        public int Interval { get; set; }

        public Player Player
        {
            get { return Host.Current.Player; }
        }

        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event GraphicsEventHandler PerFrameDrawing;

        /// <summary>
        /// Makes the handler answer the console command of that name.
        /// </summary>
        public void BindConsoleCommand(string Command, ConsoleCommandDelegate MethodToBindTo)
        {
            Host.Current.Commands[Command] = MethodToBindTo;
        }

        internal void RaiseTick()
        {
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }

        internal void RaiseKeyDown(Keys key)
        {
            if (KeyDown != null)
            {
                KeyDown(this, new KeyEventArgs(key));
            }
        }

        internal void RaisePerFrameDrawing(Graphics graphics)
        {
            if (PerFrameDrawing != null)
            {
                PerFrameDrawing(this, new GraphicsEventArgs(graphics));
            }
        }
    }
}
