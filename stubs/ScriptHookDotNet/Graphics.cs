//Stands in for the game and its .NET ScriptHook: drawing over the game. Instead of drawing, the
//host prints each rectangle and each piece of text.
using System;
using System.Drawing;

namespace GTA
{
    public enum FontScaling
    {
        ScreenUnits
    }

    public class Font
    {
        public Font(string Name, float Height, FontScaling Scaling)
        {
        }
    }

    public delegate void GraphicsEventHandler(object sender, GraphicsEventArgs e);

    public class GraphicsEventArgs : EventArgs
    {
        public GraphicsEventArgs(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }

    public class Graphics
    {
        public FontScaling Scaling { get; set; }

        public void DrawRectangle(RectangleF Rectangle, Color Color)
        {
            Host.Current.Print("rectangle (" + Host.Format(Rectangle.X) + ", " + Host.Format(Rectangle.Y) + ", "
                + Host.Format(Rectangle.Width) + ", " + Host.Format(Rectangle.Height) + ") " + Host.Format(Color));
        }

        /// <summary>
        /// Empty text draws nothing and is not printed.
        /// </summary>
        public void DrawText(string Text, float X, float Y, Color Color, Font Font)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Host.Current.Print("text \"" + Text + "\" at (" + Host.Format(X) + ", " + Host.Format(Y) + ") " + Host.Format(Color));
            }
        }
    }
}
