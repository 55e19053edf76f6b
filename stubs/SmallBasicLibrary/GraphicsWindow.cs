// Stands in for the Small Basic library: our own graphics window on Windows Forms, worked out from the game's calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	public delegate void SmallBasicCallback();

	public static class GraphicsWindow
	{
		private static GraphicsForm window;
		internal static Thread WindowThread;
		// Key events wait here until the program's own thread runs them in Program.Delay, so a
		// handler never changes the program's fields halfway through its other work.
		internal static readonly BlockingCollection<SmallBasicCallback> KeyEvents = new BlockingCollection<SmallBasicCallback>();

		public static event SmallBasicCallback KeyDown;
		public static event SmallBasicCallback KeyUp;

		public static Primitive BrushColor { internal get; set; }
		public static Primitive PenColor { internal get; set; }
		public static Primitive PenWidth { internal get; set; }
		public static Primitive FontSize { internal get; set; }
		public static Primitive LastKey { get; private set; }

		// The window opens on first use and runs its message loop on a thread of its own.
		internal static GraphicsForm Window
		{
			get
			{
				if (window == null) {
					var created = new ManualResetEvent(false);
					WindowThread = new Thread(() => {
						var form = new GraphicsForm();
						form.KeyDown += (sender, e) => KeyEvents.Add(() => OnKey(e.KeyCode, KeyDown));
						form.KeyUp += (sender, e) => KeyEvents.Add(() => OnKey(e.KeyCode, KeyUp));
						form.Shown += (sender, e) => created.Set();
						window = form;
						Application.Run(form);
					});
					WindowThread.IsBackground = true;
					WindowThread.SetApartmentState(ApartmentState.STA);
					WindowThread.Start();
					created.WaitOne();
				}
				return window;
			}
		}

		public static Primitive Width
		{
			get { return (int)Window.Invoke(new Func<int>(() => window.ClientSize.Width)); }
			set { Window.Invoke(new Action(() => window.ClientSize = new Size((int)value.Number, window.ClientSize.Height))); }
		}

		public static Primitive Height
		{
			get { return (int)Window.Invoke(new Func<int>(() => window.ClientSize.Height)); }
			set { Window.Invoke(new Action(() => window.ClientSize = new Size(window.ClientSize.Width, (int)value.Number))); }
		}

		public static Primitive Title
		{
			set { Window.Invoke(new Action(() => window.Text = value.ToString())); }
		}

		public static void ShowMessage(Primitive text, Primitive title)
		{
			Window.Invoke(new Action(() => MessageBox.Show(window, text.ToString(), title.ToString())));
		}

		private static void OnKey(Keys key, SmallBasicCallback handler)
		{
			LastKey = key.ToString();
			if (handler != null) {
				handler();
			}
		}
	}

	internal sealed class GraphicsForm : Form
	{
		internal readonly List<Shape> Shapes = new List<Shape>();

		internal GraphicsForm()
		{
			BackColor = Color.White;
			DoubleBuffered = true;
		}

		// Every key, the arrows too, reaches KeyDown and KeyUp instead of moving the focus.
		protected override bool IsInputKey(Keys keyData)
		{
			return true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach (Shape shape in Shapes) {
				shape.Draw(e.Graphics);
			}
		}

		// Closing the window ends the program.
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Environment.Exit(0);
		}
	}
}
