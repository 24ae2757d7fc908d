// Stand-in for Gorgon's input plug-in (see Gorgon.cs): the mouse of the bound form, with
// positions in back-buffer pixels.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GorgonLibrary.InputDevices
{
	[Flags]
	public enum MouseButtons
	{
		None = 0,
		Left = 1,
		Right = 2,
		Middle = 4
	}

	public class MouseInputEventArgs : EventArgs
	{
		public Vector2D Position { get; private set; }
		public MouseButtons Buttons { get; private set; }

		internal MouseInputEventArgs(Vector2D position, MouseButtons buttons)
		{
			Position = position;
			Buttons = buttons;
		}
	}

	public delegate void MouseInputEvent(object sender, MouseInputEventArgs e);

	public class Mouse
	{
		public bool Enabled { get; set; }
		public bool Exclusive { get; set; }

		public event MouseInputEvent MouseDown;
		public event MouseInputEvent MouseMove;

		internal void Raise(bool down, MouseEventArgs e)
		{
			MouseInputEvent handler = down ? MouseDown : MouseMove;
			if (!Enabled || handler == null || Gorgon.Screen == null)
				return;
			PointF position = Gorgon.Screen.ToBuffer(e.Location);
			MouseButtons buttons = MouseButtons.None;
			if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
				buttons |= MouseButtons.Left;
			if ((e.Button & System.Windows.Forms.MouseButtons.Right) != 0)
				buttons |= MouseButtons.Right;
			if ((e.Button & System.Windows.Forms.MouseButtons.Middle) != 0)
				buttons |= MouseButtons.Middle;
			handler(this, new MouseInputEventArgs(new Vector2D(position.X, position.Y), buttons));
		}
	}

	public class Input
	{
		public Mouse Mouse { get; private set; }

		/// <summary>Takes the plug-in at this path as given.</summary>
		public static Input LoadInputPlugIn(string path, string name)
		{
			return new Input { Mouse = new Mouse() };
		}

		public void Bind(Control window)
		{
			window.MouseDown += delegate (object sender, MouseEventArgs e) { Mouse.Raise(true, e); };
			window.MouseMove += delegate (object sender, MouseEventArgs e) { Mouse.Raise(false, e); };
		}
	}
}
