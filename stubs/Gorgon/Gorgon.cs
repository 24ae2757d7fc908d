// Stand-in for the Gorgon 2D library (a Direct3D renderer for Windows that no package registry
// serves). It holds only the members the game calls and draws with System.Drawing into a back
// buffer that a WinForms timer shows in the game's form once a frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GorgonLibrary.Graphics;

namespace GorgonLibrary
{
	public struct Vector2D
	{
		public float X;
		public float Y;

		public static readonly Vector2D Zero = new Vector2D(0, 0);

		public Vector2D(float x, float y)
		{
			X = x;
			Y = y;
		}

		public static bool operator ==(Vector2D a, Vector2D b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2D a, Vector2D b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2D && this == (Vector2D)obj;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ (Y.GetHashCode() * 397);
		}
	}

	/// <summary>A rectangle in back-buffer pixels.</summary>
	public class Viewport
	{
		public int Left, Top, Width, Height;

		public Viewport(int left, int top, int width, int height)
		{
			Left = left;
			Top = top;
			Width = width;
			Height = height;
		}
	}

	public class PreciseTimer
	{
		readonly Stopwatch watch = Stopwatch.StartNew();

		public double Seconds { get { return watch.Elapsed.TotalSeconds; } }

		public double Milliseconds { get { return watch.Elapsed.TotalMilliseconds; } }

		public void Reset()
		{
			watch.Restart();
		}
	}

	public enum BackBufferFormats
	{
		BufferRGB888
	}

	public class VideoMode
	{
		public int Width { get; internal set; }
		public int Height { get; internal set; }
		public int RefreshRate { get; internal set; }
		public BackBufferFormats Format { get; internal set; }
	}

	public class Driver
	{
		/// <summary>
		/// In this stub the modes are always this fixed list cut to the primary screen at 60 Hz;
		/// Gorgon itself lists the modes that the video driver reports.
		/// </summary>
		static readonly int[,] commonModes = { { 640, 480 }, { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 768 }, { 1280, 800 }, { 1280, 1024 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };

		/// <summary>The common modes that fit the primary screen, at 60 Hz.</summary>
		public List<VideoMode> VideoModes
		{
			get
			{
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				List<VideoMode> modes = new List<VideoMode>();
				for (int i = 0; i < commonModes.GetLength(0); i++)
				{
					if (commonModes[i, 0] <= screen.Width && commonModes[i, 1] <= screen.Height)
						modes.Add(new VideoMode { Width = commonModes[i, 0], Height = commonModes[i, 1], RefreshRate = 60, Format = BackBufferFormats.BufferRGB888 });
				}
				return modes;
			}
		}
	}

	public class FrameEventArgs : EventArgs
	{
	}

	public delegate void FrameEventHandler(object sender, FrameEventArgs e);

	public class StateSettings
	{
		public BlendingModes GlobalBlending { get; set; }
	}

	/// <summary>The back buffer and the window it is shown in.</summary>
	public class RenderWindow
	{
		internal Form form;
		internal Bitmap buffer;
		internal System.Drawing.Graphics canvas;
		bool windowed = true;

		internal RenderWindow(Form form, int width, int height)
		{
			this.form = form;
			buffer = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			canvas = System.Drawing.Graphics.FromImage(buffer);
			canvas.InterpolationMode = InterpolationMode.NearestNeighbor;
			canvas.PixelOffsetMode = PixelOffsetMode.Half;
			canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		}

		/// <summary>Windowed: the client area is the back buffer's size; otherwise the form fills the screen.</summary>
		public bool Windowed
		{
			get { return windowed; }
			set
			{
				windowed = value;
				if (windowed)
				{
					form.WindowState = FormWindowState.Normal;
					form.FormBorderStyle = FormBorderStyle.FixedSingle;
					form.ClientSize = new Size(buffer.Width, buffer.Height);
				}
				else
				{
					form.FormBorderStyle = FormBorderStyle.None;
					form.Bounds = Screen.PrimaryScreen.Bounds;
					form.WindowState = FormWindowState.Maximized;
				}
			}
		}

		public void Clear(Color color)
		{
			canvas.Clear(color);
		}

		public void FilledRectangle(float x, float y, float width, float height, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
				canvas.FillRectangle(brush, x, y, width, height);
		}

		/// <summary>Maps a point of the form's client area to back-buffer pixels.</summary>
		internal PointF ToBuffer(Point client)
		{
			Size size = form.ClientSize;
			if (size.Width == 0 || size.Height == 0)
				return client;
			return new PointF(client.X * (float)buffer.Width / size.Width, client.Y * (float)buffer.Height / size.Height);
		}

		internal void Present()
		{
			if (form.IsDisposed || !form.IsHandleCreated)
				return;
			using (System.Drawing.Graphics g = form.CreateGraphics())
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(buffer, new Rectangle(Point.Empty, form.ClientSize));
			}
		}
	}

	public static class Gorgon
	{
		static Timer frameTimer;

		public static Driver CurrentDriver { get; private set; }

		public static RenderWindow Screen { get; private set; }

		public static StateSettings GlobalStateSettings { get; private set; }

		/// <summary>
		/// Setting this draws nothing in this stub, whereas Gorgon shows its frame statistics on
		/// the screen.
		/// </summary>
		public static bool FrameStatsVisible { get; set; }

		public static bool FastResize { get; set; }

		public static event FrameEventHandler Idle;

		public static event EventHandler DeviceReset;

		public static void Initialize(bool allowBackgroundRendering, bool allowScreenSaver)
		{
			Terminate();
			CurrentDriver = new Driver();
			GlobalStateSettings = new StateSettings();
			Idle = null;
			DeviceReset = null;
		}

		public static void SetMode(Form form, int width, int height, BackBufferFormats format, bool windowed)
		{
			Screen = new RenderWindow(form, width, height);
			Screen.Windowed = windowed;
		}

		/// <summary>Starts the frame loop: each tick raises Idle, then shows the frame.</summary>
		public static void Go()
		{
			frameTimer = new Timer();
			frameTimer.Interval = 16;
			frameTimer.Tick += delegate
			{
				if (Idle != null)
					Idle(null, new FrameEventArgs());
				if (frameTimer != null)
					Screen.Present();
			};
			frameTimer.Start();
		}

		public static void Terminate()
		{
			if (frameTimer != null)
			{
				frameTimer.Stop();
				frameTimer.Dispose();
				frameTimer = null;
			}
		}
	}
}
