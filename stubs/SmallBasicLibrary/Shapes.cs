// Stands in for the Small Basic library: our own shapes, drawn in the graphics window, worked out from the game's calls.
using System;
using System.Drawing;

namespace Microsoft.SmallBasic.Library
{
	public static class Shapes
	{
		private static int count;

		public static Primitive AddRectangle(Primitive width, Primitive height)
		{
			return Add("Rectangle", width, height, "");
		}

		public static Primitive AddEllipse(Primitive width, Primitive height)
		{
			return Add("Ellipse", width, height, "");
		}

		public static Primitive AddText(Primitive text)
		{
			return Add("Text", 0, 0, text);
		}

		public static void Move(Primitive shapeName, Primitive x, Primitive y)
		{
			Change(shapeName, shape => {
				shape.X = (float)x.Number;
				shape.Y = (float)y.Number;
			});
		}

		public static void SetText(Primitive shapeName, Primitive text)
		{
			Change(shapeName, shape => shape.Text = text.ToString());
		}

		public static void Remove(Primitive shapeName)
		{
			Change(shapeName, shape => GraphicsWindow.Window.Shapes.Remove(shape));
		}

		// A new shape takes the brush, pen and font in force now, and stands at 0, 0.
		private static Primitive Add(string kind, Primitive width, Primitive height, Primitive text)
		{
			var shape = new Shape();
			shape.Kind = kind;
			shape.Width = (float)width.Number;
			shape.Height = (float)height.Number;
			shape.Text = text.ToString();
			// Only colour names work here. Color.FromName turns a hex value such as "#FF0000",
			// which Small Basic accepts, into a transparent colour, so the shape is drawn
			// invisibly.
			shape.BrushColor = Color.FromName(GraphicsWindow.BrushColor.ToString());
			shape.PenColor = Color.FromName(GraphicsWindow.PenColor.ToString());
			shape.PenWidth = (float)GraphicsWindow.PenWidth.Number;
			shape.FontSize = (float)GraphicsWindow.FontSize.Number;
			GraphicsForm window = GraphicsWindow.Window;
			window.Invoke(new Action(() => {
				count += 1;
				shape.Name = kind + count;
				window.Shapes.Add(shape);
				window.Invalidate();
			}));
			return shape.Name;
		}

		private static void Change(Primitive shapeName, Action<Shape> change)
		{
			GraphicsForm window = GraphicsWindow.Window;
			window.Invoke(new Action(() => {
				Shape shape = window.Shapes.Find(s => s.Name == shapeName.ToString());
				if (shape != null) {
					change(shape);
					window.Invalidate();
				}
			}));
		}
	}

	internal sealed class Shape
	{
		internal string Name;
		internal string Kind;
		internal string Text;
		internal float X;
		internal float Y;
		internal float Width;
		internal float Height;
		internal float PenWidth;
		internal float FontSize;
		internal Color BrushColor;
		internal Color PenColor;

		internal void Draw(Graphics graphics)
		{
			using (var brush = new SolidBrush(BrushColor))
			using (var pen = new Pen(PenColor, PenWidth)) {
				if (Kind == "Rectangle") {
					graphics.FillRectangle(brush, X, Y, Width, Height);
					graphics.DrawRectangle(pen, X, Y, Width, Height);
				} else if (Kind == "Ellipse") {
					graphics.FillEllipse(brush, X, Y, Width, Height);
					graphics.DrawEllipse(pen, X, Y, Width, Height);
				} else {
					// This stub always draws text in a generic sans-serif face. Small Basic's text
					// shapes also follow the font name, bold and italic settings.
					using (var font = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Pixel)) {
						graphics.DrawString(Text, font, brush, X, Y);
					}
				}
			}
		}
	}
}
