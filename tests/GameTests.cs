using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The game keeps its state in static fields and has one window, so these tests play one game,
// started once, in the order they are written; the game over test, last, ends it.
[TestCaseOrderer("DeclarationOrder", "Game.Tests")]
public class GameTests
{
	static GameTests()
	{
		var game = new Thread(_SmallBasicProgram._Main);
		game.IsBackground = true;
		game.Start();
		WaitFor(() => Get("start").ToString() != "");
	}

	[Fact]
	public void StartShowsTheWindowScoreBalloonAndPlayer()
	{
		Assert.Equal(640, GraphicsWindow.Width.Number);
		Assert.Equal(480, GraphicsWindow.Height.Number);
		Assert.Equal("Rectangle at 0,45 size 640x435 brush White pen Black 5", Describe("border"));
		Assert.Equal("Text Missed Shots: 0 at 10,10 size 25 brush Black", InGame(() => {
			Shape text = ShapeOf("scoretext");
			return string.Format(CultureInfo.InvariantCulture, "Text {0} at {1},{2} size {3} brush {4}", text.Text, text.X, text.Y, text.FontSize, text.BrushColor.Name);
		}));
		Assert.Equal("Ellipse at 10,balloony size 30x30 brush YellowGreen pen LimeGreen 2", InGame(() => Describe("balloon").Replace("," + Get("balloony").ToString() + " ", ",balloony ")));
		Assert.Equal("Rectangle at 570,242.5 size 60x40 brush Black pen Black 2", Describe("playerbody"));
		Assert.Equal("Rectangle at 550,255 size 20x15 brush Black pen Black 2", Describe("playerbarrel"));
	}

	[Fact]
	public void BalloonFlies3PxAFrameAt60FpsAndTurns()
	{
		InGame(() => {
			Set("balloony", 100);
			Set("balloondeltay", 3);
			Set("currstep", -1000);
		});
		Stopwatch flight = Stopwatch.StartNew();
		Thread.Sleep(500);
		double frames = (InGame(() => Number("balloony")) - 100) / 3;
		Assert.Equal(System.Math.Round(frames), frames);
		Assert.InRange(frames / flight.Elapsed.TotalSeconds, 50, 70);
		// Every 60 frames a new direction, counted again from 0.
		InGame(() => Set("currstep", 58));
		Thread.Sleep(100);
		Assert.InRange(Number("currstep"), 0, 10);
		// At the top limit the balloon turns down.
		InGame(() => {
			Set("balloony", 58);
			Set("balloondeltay", -3);
			Set("currstep", -1000);
		});
		Thread.Sleep(200);
		Assert.Equal("3 True", InGame(() => Get("balloondeltay").ToString() + " " + (Get("balloony") > 58).ToString()));
	}

	[Fact]
	public void ArrowsMoveThePlayer2PxAFrameUntilReleased()
	{
		double start = Number("playerbodyy");
		double up = Hold(Keys.Up);
		double down = Hold(Keys.Down);
		Assert.InRange(up, 0, start - 2);
		Assert.InRange(down, up + 2, 480);
		Assert.Equal(0, (start - up) % 2);
		Assert.Equal(0, (down - up) % 2);
		Thread.Sleep(100);
		Assert.Equal(down, Number("playerbodyy"));
		Assert.Equal(down, ShapeOf("playerbody").Y);
		Assert.Equal(down + 12.5, ShapeOf("playerbarrel").Y);
	}

	[Fact]
	public void SpaceFiresOneGrayBulletThatFliesLeft()
	{
		HoldBalloonAt(400);
		Press(Keys.Space, "OnKeyDown");
		string bullet = InGame(() => Get("bullet").ToString());
		Press(Keys.Space, "OnKeyDown");
		Thread.Sleep(100);
		Assert.Equal(bullet, InGame(() => Get("bullet").ToString()));
		Assert.Equal("Rectangle at bulletx,playerbarrely+2.5 size 10x10 brush Gray pen Gray 2", InGame(() => Describe("bullet").Replace(" at " + Get("bulletx").ToString() + "," + (Get("playerbarrely") + 2.5).ToString() + " ", " at bulletx,playerbarrely+2.5 ")));
		double x = Number("bulletx");
		Assert.InRange(x, 0, 540 - 4.5 * 3);
		Assert.Equal(0, (540 - x) % 4.5);
	}

	[Fact]
	public void ABulletAtTheLeftPaddingCountsAMiss()
	{
		HoldBalloonAt(400);
		WaitFor(() => Get("bulletexists").ToString() == "False");
		double missed = InGame(() => Number("missedshots"));
		Press(Keys.Space, "OnKeyDown");
		WaitFor(() => Get("bulletexists").ToString() == "True");
		WaitFor(() => Get("bulletexists").ToString() == "False");
		Assert.Equal("Missed Shots: " + (missed + 1) + " " + (missed + 1), InGame(() => ShapeOf("scoretext").Text + " " + Get("missedshots").ToString()));
		Assert.Null(ShapeOf("bullet"));
		// A bullet one step from the padding, and the balloon moving onto it in that frame: a miss,
		// and no hit.
		Press(Keys.Space, "OnKeyDown");
		WaitFor(() => Get("bulletexists").ToString() == "True");
		InGame(() => {
			Set("bulletx", 12);
			Set("balloony", Number("bullety") - 13);
			Set("balloondeltay", 3);
		});
		WaitFor(() => Get("bulletexists").ToString() == "False");
		Assert.Equal((missed + 2) + " False", InGame(() => Get("missedshots").ToString() + " " + Get("gamewon").ToString()));
	}

	[Fact]
	public void Rules_CollisionHitsInLineAndNearACornerOnly()
	{
		Assert.Equal("True", Collision(0, 19));
		Assert.Equal("True", Collision(19, 0));
		// The nearest corner 7, 8 from the balloon's centre: 113 <= 15².
		Assert.Equal("True", Collision(12, 13));
		// The nearest corner 12, 12 from it: 288 > 15².
		Assert.Equal("False", Collision(17, 17));
		Assert.Equal("False", Collision(20, 0));
	}

	[Fact]
	public void Rules_BalloonTurnsBackAtEachLimit()
	{
		// Many tries, so that a random pick cannot pass for the turn.
		string turns = InGame(() => {
			string seen = "";
			for (int i = 0; i < 20; i++) {
				Set("balloony", 55);
				_SmallBasicProgram.changeydirection();
				seen += Get("balloondeltay").ToString() + " ";
				Set("balloony", 440);
				_SmallBasicProgram.changeydirection();
				seen += Get("balloondeltay").ToString() + ";";
			}
			Set("balloony", 200);
			return seen;
		});
		Assert.Equal(string.Concat(Enumerable.Repeat("3 -3;", 20)), turns);
	}

	[Fact]
	public void Rules_PlayerTakesNoStepOutOfThePlayArea()
	{
		string kept = InGame(() => {
			Primitive y = Get("playerbodyy");
			Set("playerbodyy", 57);
			Set("playerdirection", -1);
			_SmallBasicProgram.moveplayer();
			string top = Get("playerbodyy").ToString();
			Set("playerbodyy", 428);
			Set("playerdirection", 1);
			_SmallBasicProgram.moveplayer();
			string bottom = Get("playerbodyy").ToString();
			Set("playerbodyy", y);
			return top + " " + bottom;
		});
		Assert.Equal("57 428", kept);
	}

	[Fact]
	public void AHitEndsTheGameWithTheMissCount()
	{
		WaitFor(() => Get("bulletexists").ToString() == "False");
		HoldBalloonAt(InGame(() => Number("playerbarrely")) + 7.5 - 15);
		double missed = InGame(() => Number("missedshots"));
		Press(Keys.Space, "OnKeyDown");
		WaitFor(() => ((string[])GraphicsWindow.Window.Invoke(new Func<string[]>(() => Application.OpenForms.Cast<Form>().Select(form => form.Text).ToArray()))).Contains("Game Over!"));
		double bulletx = Number("bulletx");
		Thread.Sleep(100);
		Assert.Equal(bulletx, Number("bulletx"));
		Assert.Equal("True", Get("gamewon").ToString());
		Assert.Equal(missed, Number("missedshots"));
	}

	static Primitive Get(string field)
	{
		return (Primitive)typeof(_SmallBasicProgram).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	static void Set(string field, Primitive value)
	{
		typeof(_SmallBasicProgram).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
	}

	static double Number(string field)
	{
		return Get(field).Number;
	}

	// Runs on the game's own thread between two frames, where the library runs the key events,
	// so the game's loop never meets a field half set.
	static T InGame<T>(Func<T> action)
	{
		T result = default(T);
		var done = new ManualResetEventSlim();
		GraphicsWindow.KeyEvents.Add(() => {
			result = action();
			done.Set();
		});
		Assert.True(done.Wait(5000), "The game's loop waits for no next frame.");
		return result;
	}

	static void InGame(Action action)
	{
		InGame(() => {
			action();
			return 0;
		});
	}

	static void WaitFor(Func<bool> condition)
	{
		Stopwatch waited = Stopwatch.StartNew();
		while (!condition()) {
			Assert.True(waited.ElapsedMilliseconds < 10000, "Timed out.");
			Thread.Sleep(10);
		}
	}

	// A key reaches the game through the window's own key handling, on the window's thread.
	static void Press(Keys key, string handler)
	{
		Form window = GraphicsWindow.Window;
		MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
		window.Invoke(new Action(() => method.Invoke(window, new object[] { new KeyEventArgs(key) })));
	}

	// Holds an arrow for a third of a second and gives back where the player stopped.
	static double Hold(Keys key)
	{
		Press(key, "OnKeyDown");
		Thread.Sleep(300);
		Press(key, "OnKeyUp");
		return InGame(() => Number("playerbodyy"));
	}

	// Keeps the balloon still at y, so that its random course cannot decide a test.
	static void HoldBalloonAt(double y)
	{
		InGame(() => {
			Set("balloony", y);
			Set("balloondeltay", 0);
			Set("currstep", -100000);
		});
	}

	// Puts the bullet's centre that far from the balloon's, runs the game's check and gives back
	// what it made of gamewon, which is then reset so that the game plays on.
	static string Collision(double distanceX, double distanceY)
	{
		return InGame(() => {
			Set("bulletx", Number("balloonx") + 15 + distanceX - 5);
			Set("bullety", Number("balloony") + 15 + distanceY - 5);
			_SmallBasicProgram.checkbulletballooncollision();
			string gamewon = Get("gamewon").ToString();
			Set("gamewon", "False");
			return gamewon;
		});
	}

	static Shape ShapeOf(string field)
	{
		string name = Get(field).ToString();
		return (Shape)GraphicsWindow.Window.Invoke(new Func<Shape>(() => GraphicsWindow.Window.Shapes.Find(shape => shape.Name == name)));
	}

	static string Describe(string field)
	{
		Shape shape = ShapeOf(field);
		return string.Format(CultureInfo.InvariantCulture, "{0} at {1},{2} size {3}x{4} brush {5} pen {6} {7}", shape.Kind, shape.X, shape.Y, shape.Width, shape.Height, shape.BrushColor.Name, shape.PenColor.Name, shape.PenWidth);
	}
}

// Runs a class's tests in the order they are written.
public sealed class DeclarationOrder : ITestCaseOrderer
{
	public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
	{
		return testCases.OrderBy(testCase => ((IReflectionMethodInfo)testCase.TestMethod.Method).MethodInfo.MetadataToken);
	}
}
