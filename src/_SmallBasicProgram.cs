/*
 * Runs a one-screen balloon shooting game on the Small Basic graphics window, with every piece of
 * game state kept in the static fields below. _Main sets the tuning constants and draws the
 * border, score text, balloon and player, then hooks the key handlers. After that it runs a
 * fixed-rate frame loop that moves the balloon, the player and the bullet. The key handlers only
 * set flags or spawn a bullet, and the loop reads those flags on its next frame. The loop ends
 * when the collision check sets gamewon, and then a message reports the count of missed shots.
 */
using System;

internal sealed class _SmallBasicProgram
{
	/// <summary>
	/// Frames per second that setframerate paces the loop to. It also turns the balloon's direction
	/// timer from seconds into frames.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive fps;
	private static Microsoft.SmallBasic.Library.Primitive balloon_diameter;
	private static Microsoft.SmallBasic.Library.Primitive balloon_outline_thickness;
	private static Microsoft.SmallBasic.Library.Primitive balloon_speed;
	private static Microsoft.SmallBasic.Library.Primitive secs_till_ball_changes_dir;
	private static Microsoft.SmallBasic.Library.Primitive frames_till_ball_changes_dir;
	private static Microsoft.SmallBasic.Library.Primitive player_width;
	private static Microsoft.SmallBasic.Library.Primitive player_height;
	private static Microsoft.SmallBasic.Library.Primitive player_barrel_width;
	private static Microsoft.SmallBasic.Library.Primitive player_barrel_height;
	private static Microsoft.SmallBasic.Library.Primitive player_speed;
	private static Microsoft.SmallBasic.Library.Primitive bullet_height;
	private static Microsoft.SmallBasic.Library.Primitive bullet_width;
	private static Microsoft.SmallBasic.Library.Primitive bullet_speed;
	private static Microsoft.SmallBasic.Library.Primitive window_padding;
	private static Microsoft.SmallBasic.Library.Primitive window_width;
	private static Microsoft.SmallBasic.Library.Primitive window_height;
	private static Microsoft.SmallBasic.Library.Primitive score_panel_height;
	/// <summary>
	/// Frames counted since the balloon last chose a vertical direction, compared against
	/// frames_till_ball_changes_dir.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive currstep;
	/// <summary>
	/// Flags hold the strings "True" and "False" and are compared as strings, not as C# booleans.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive gamewon;
	private static Microsoft.SmallBasic.Library.Primitive playermoving;
	private static Microsoft.SmallBasic.Library.Primitive bulletexists;
	private static Microsoft.SmallBasic.Library.Primitive missedshots;
	private static Microsoft.SmallBasic.Library.Primitive delay;
	private static Microsoft.SmallBasic.Library.Primitive millisecondsperframe;
	private static Microsoft.SmallBasic.Library.Primitive gw;
	private static Microsoft.SmallBasic.Library.Primitive gh;
	private static Microsoft.SmallBasic.Library.Primitive border;
	private static Microsoft.SmallBasic.Library.Primitive scoretext;
	private static Microsoft.SmallBasic.Library.Primitive balloon;
	private static Microsoft.SmallBasic.Library.Primitive balloonx;
	private static Microsoft.SmallBasic.Library.Primitive balloony;
	private static Microsoft.SmallBasic.Library.Primitive balloondeltay;
	private static Microsoft.SmallBasic.Library.Primitive balloondirection;
	private static Microsoft.SmallBasic.Library.Primitive x;
	private static Microsoft.SmallBasic.Library.Primitive playerbody;
	private static Microsoft.SmallBasic.Library.Primitive playerbarrel;
	private static Microsoft.SmallBasic.Library.Primitive playerbodyx;
	private static Microsoft.SmallBasic.Library.Primitive playerbarrelx;
	private static Microsoft.SmallBasic.Library.Primitive playerbodyy;
	private static Microsoft.SmallBasic.Library.Primitive playerbarrely;
	private static Microsoft.SmallBasic.Library.Primitive newplayerbodyy;
	private static Microsoft.SmallBasic.Library.Primitive playerdirection;
	private static Microsoft.SmallBasic.Library.Primitive bullet;
	private static Microsoft.SmallBasic.Library.Primitive bulletx;
	private static Microsoft.SmallBasic.Library.Primitive bullety;
	private static Microsoft.SmallBasic.Library.Primitive newbulletx;
	private static Microsoft.SmallBasic.Library.Primitive bx;
	private static Microsoft.SmallBasic.Library.Primitive by;
	private static Microsoft.SmallBasic.Library.Primitive sx;
	private static Microsoft.SmallBasic.Library.Primitive sy;
	private static Microsoft.SmallBasic.Library.Primitive centrepointdistancex;
	private static Microsoft.SmallBasic.Library.Primitive centrepointdistancey;
	private static Microsoft.SmallBasic.Library.Primitive cornerdistancesq;
	private static Microsoft.SmallBasic.Library.Primitive start;
	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		fps = (Microsoft.SmallBasic.Library.Primitive)60;
		balloon_diameter = (Microsoft.SmallBasic.Library.Primitive)30;
		balloon_outline_thickness = (Microsoft.SmallBasic.Library.Primitive)2;
		balloon_speed = (Microsoft.SmallBasic.Library.Primitive)3;
		secs_till_ball_changes_dir = (Microsoft.SmallBasic.Library.Primitive)1;
		// The direction timer is converted to frames, so with the defaults 1 * 60 = 60 frames,
		// about one second at the target rate.
		frames_till_ball_changes_dir = secs_till_ball_changes_dir * fps;
		player_width = (Microsoft.SmallBasic.Library.Primitive)60;
		player_height = (Microsoft.SmallBasic.Library.Primitive)40;
		player_barrel_width = (Microsoft.SmallBasic.Library.Primitive)20;
		player_barrel_height = (Microsoft.SmallBasic.Library.Primitive)15;
		player_speed = (Microsoft.SmallBasic.Library.Primitive)2;
		bullet_height = (Microsoft.SmallBasic.Library.Primitive)10;
		bullet_width = (Microsoft.SmallBasic.Library.Primitive)10;
		// The bullet moves 3 * 1.5 = 4.5 pixels per frame, faster than the balloon's 3.
		bullet_speed = balloon_speed * (Microsoft.SmallBasic.Library.Primitive)1.5;
		window_padding = (Microsoft.SmallBasic.Library.Primitive)10;
		window_width = (Microsoft.SmallBasic.Library.Primitive)640;
		window_height = (Microsoft.SmallBasic.Library.Primitive)480;
		score_panel_height = (Microsoft.SmallBasic.Library.Primitive)45;
		// Starting the counter at the limit makes the first animateballoon call reach 61 >= 60, so
		// it picks a direction and sets balloondeltay before the balloon first moves.
		currstep = frames_till_ball_changes_dir;
		gamewon = (Microsoft.SmallBasic.Library.Primitive)"False";
		playermoving = (Microsoft.SmallBasic.Library.Primitive)"False";
		bulletexists = (Microsoft.SmallBasic.Library.Primitive)"False";
		missedshots = (Microsoft.SmallBasic.Library.Primitive)0;
		// creategamewindow must run first because it sets gw and gh, which createballoon and
		// createplayer use for placement.
		creategamewindow();
		createscorepanel();
		createballoon();
		createplayer();
		// The handlers only change playermoving, playerdirection or the bullet, and the frame loop
		// acts on those changes.
		Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(onkeydown);
		Microsoft.SmallBasic.Library.GraphicsWindow.KeyUp += new Microsoft.SmallBasic.Library.SmallBasicCallback(onkeyup);
		while (true) {
			// The loop ends once the collision check sets gamewon to anything but "False".
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamewon == (Microsoft.SmallBasic.Library.Primitive)"False")) {
				break;
			}
			// Pacing runs at the start of each frame, so the delay makes up for the time the
			// previous frame's work took.
			setframerate();
			animateballoon();
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(playermoving == (Microsoft.SmallBasic.Library.Primitive)"True")) {
				moveplayer();
			}
			// The bullet is moved before the collision check, so the hit test uses this frame's
			// position. A bullet that is removed on the left edge in movebullet is a miss and is
			// not checked.
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(bulletexists == (Microsoft.SmallBasic.Library.Primitive)"True")) {
				movebullet();
				if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(bulletexists == (Microsoft.SmallBasic.Library.Primitive)"True")) {
					checkbulletballooncollision();
				}
			}
		}
		// The final message reads missedshots, which movebullet raised each time a bullet left the
		// field.
		Microsoft.SmallBasic.Library.GraphicsWindow.ShowMessage((Microsoft.SmallBasic.Library.Primitive)"You have shot the balloon down, with " + missedshots + (Microsoft.SmallBasic.Library.Primitive)" missed shots!", (Microsoft.SmallBasic.Library.Primitive)"Game Over!");
		Microsoft.SmallBasic.Library.Program.End();
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	internal static void creategamewindow()
	{
		Microsoft.SmallBasic.Library.GraphicsWindow.Height = window_height;
		Microsoft.SmallBasic.Library.GraphicsWindow.Width = window_width;
		gw = Microsoft.SmallBasic.Library.GraphicsWindow.Width;
		gh = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
		Microsoft.SmallBasic.Library.GraphicsWindow.Title = (Microsoft.SmallBasic.Library.Primitive)"Balloon Shooting Challenge";
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"White";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
		// The border pen is half the padding, 10 / 2 = 5 pixels wide.
		Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = window_padding / (Microsoft.SmallBasic.Library.Primitive)2;
		// The border covers the full width and the height below the score panel, 640 x (480 - 45)
		// = 435, and it is then moved down to y = 45.
		border = Microsoft.SmallBasic.Library.Shapes.AddRectangle(gw, gh - score_panel_height);
		Microsoft.SmallBasic.Library.Shapes.Move(border, (Microsoft.SmallBasic.Library.Primitive)0, score_panel_height);
	}
	internal static void createscorepanel()
	{
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
		// The font size fills the panel less padding on top and bottom: 45 - 10 * 2 = 25.
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = score_panel_height - window_padding * (Microsoft.SmallBasic.Library.Primitive)2;
		scoretext = Microsoft.SmallBasic.Library.Shapes.AddText((Microsoft.SmallBasic.Library.Primitive)"Missed Shots: " + missedshots);
		Microsoft.SmallBasic.Library.Shapes.Move(scoretext, window_padding, window_padding);
	}
	internal static void createballoon()
	{
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"YellowGreen";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Microsoft.SmallBasic.Library.Primitive)"LimeGreen";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = balloon_outline_thickness;
		balloon = Microsoft.SmallBasic.Library.Shapes.AddEllipse(balloon_diameter, balloon_diameter);
		// The balloon's x is set once here and never changes, so the balloon only moves up and
		// down along the left edge.
		balloonx = window_padding;
		// The start y is a random offset within the playable height, moved below the score panel
		// and padding. Half the diameter is then taken off. With the defaults,
		// GetRandomNumber(415) gives 1..415, so y is 41..455 before the limit checks pull it back.
		balloony = Microsoft.SmallBasic.Library.Math.GetRandomNumber(gh - window_padding * (Microsoft.SmallBasic.Library.Primitive)2 - score_panel_height) + window_padding + score_panel_height - balloon_diameter / (Microsoft.SmallBasic.Library.Primitive)2;
		Microsoft.SmallBasic.Library.Shapes.Move(balloon, balloonx, balloony);
	}
	internal static void animateballoon()
	{
		currstep += (Microsoft.SmallBasic.Library.Primitive)1;
		// A new direction is chosen when the timer runs out or when the balloon reaches a limit.
		// With the defaults the top limit is 10 + 45 = 55 and the bottom limit is 480 - 10 - 30 =
		// 440.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or((currstep >= frames_till_ball_changes_dir), (balloony <= window_padding + score_panel_height)), (balloony >= gh - window_padding - balloon_diameter)))) {
			changeydirection();
			// The counter resets only when a change happens, so a bounce at a limit also starts a
			// fresh 60-frame interval.
			currstep = (Microsoft.SmallBasic.Library.Primitive)0;
		}
		// The step is applied after any direction change, so a balloon at a limit moves back
		// inward on the same frame.
		balloony += balloondeltay;
		Microsoft.SmallBasic.Library.Shapes.Move(balloon, balloonx, balloony);
	}
	internal static void changeydirection()
	{
		// A random direction is picked first. The two checks below override it at the limits so
		// the balloon cannot keep moving past the top or bottom.
		getrandballoondirection();
		gh = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloony <= window_padding + score_panel_height))) {
			balloondirection = (Microsoft.SmallBasic.Library.Primitive)1;
		}
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloony >= gh - window_padding - balloon_diameter))) {
			balloondirection = -((Microsoft.SmallBasic.Library.Primitive)1);
		}
		// The per-frame step is +3 (down) or -3 (up) pixels, because screen y grows downward.
		balloondeltay = balloondirection * balloon_speed;
	}
	internal static void getrandballoondirection()
	{
		// GetRandomNumber(2) returns 1 or 2, so each direction has the same chance: 1 gives down
		// and 2 gives up.
		x = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)2);
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(x == (Microsoft.SmallBasic.Library.Primitive)1)) {
			balloondirection = (Microsoft.SmallBasic.Library.Primitive)1;
		} else {
			balloondirection = -((Microsoft.SmallBasic.Library.Primitive)1);
		}
	}
	internal static void createplayer()
	{
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
		playerbody = Microsoft.SmallBasic.Library.Shapes.AddRectangle(player_width, player_height);
		playerbarrel = Microsoft.SmallBasic.Library.Shapes.AddRectangle(player_barrel_width, player_barrel_height);
		// The player sits against the right padding, with body x = 640 - 10 - 60 = 570. The barrel
		// is placed to the body's left, at 570 - 20 = 550, so it points toward the balloon.
		playerbodyx = gw - window_padding - player_width;
		playerbarrelx = playerbodyx - player_barrel_width;
		// The body is centred vertically in the area below the panel: 240 - 20 + 22.5 = 242.5. Its
		// centre, 262.5, is the midpoint of 45 and 480.
		playerbodyy = gh / (Microsoft.SmallBasic.Library.Primitive)2 - player_height / (Microsoft.SmallBasic.Library.Primitive)2 + score_panel_height / (Microsoft.SmallBasic.Library.Primitive)2;
		// The barrel is centred on the body's height: 242.5 + 20 - 7.5 = 255.
		playerbarrely = playerbodyy + player_height / (Microsoft.SmallBasic.Library.Primitive)2 - player_barrel_height / (Microsoft.SmallBasic.Library.Primitive)2;
		Microsoft.SmallBasic.Library.Shapes.Move(playerbody, playerbodyx, playerbodyy);
		Microsoft.SmallBasic.Library.Shapes.Move(playerbarrel, playerbarrelx, playerbarrely);
	}
	internal static void moveplayer()
	{
		// playerdirection is -1 or +1 from onkeydown, so each frame tries a 2-pixel step.
		newplayerbodyy = playerbodyy + playerdirection * player_speed;
		// A step is taken only if the body's top stays below 55 and its bottom stays above 470.
		// Both tests are strict, so a step that would touch the border is refused and the player
		// stops short of it.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((newplayerbodyy > window_padding + score_panel_height), (newplayerbodyy + player_height < gh - window_padding)))) {
			playerbodyy = newplayerbodyy;
			// The barrel is recomputed from the new body y so it stays centred on the body.
			playerbarrely = playerbodyy + player_height / (Microsoft.SmallBasic.Library.Primitive)2 - player_barrel_height / (Microsoft.SmallBasic.Library.Primitive)2;
			Microsoft.SmallBasic.Library.Shapes.Move(playerbody, playerbodyx, playerbodyy);
			Microsoft.SmallBasic.Library.Shapes.Move(playerbarrel, playerbarrelx, playerbarrely);
		}
	}
	internal static void shoot()
	{
		// Only one bullet can exist at a time, and Space presses are ignored while one is in
		// flight.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(bulletexists == (Microsoft.SmallBasic.Library.Primitive)"False")) {
			createbullet();
		}
	}
	internal static void createbullet()
	{
		// The flag is set before the shape exists, so the frame loop starts moving the bullet on
		// its next pass.
		bulletexists = (Microsoft.SmallBasic.Library.Primitive)"True";
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Gray";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Microsoft.SmallBasic.Library.Primitive)"Gray";
		bullet = Microsoft.SmallBasic.Library.Shapes.AddRectangle(bullet_width, bullet_height);
		// The bullet starts just left of the barrel, at x = 550 - 10 = 540. It is centred on the
		// barrel's height: 255 + 7.5 - 5 = 257.5.
		bulletx = playerbarrelx - bullet_width;
		bullety = playerbarrely + player_barrel_height / (Microsoft.SmallBasic.Library.Primitive)2 - bullet_height / (Microsoft.SmallBasic.Library.Primitive)2;
		Microsoft.SmallBasic.Library.Shapes.Move(bullet, bulletx, bullety);
	}
	internal static void movebullet()
	{
		newbulletx = bulletx - bullet_speed;
		// A move is kept only while the bullet stays right of the left padding. Otherwise the
		// bullet has passed the balloon's column without a hit.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((newbulletx > window_padding))) {
			bulletx = newbulletx;
			Microsoft.SmallBasic.Library.Shapes.Move(bullet, bulletx, bullety);
		} else {
			// Clearing the flag lets shoot create a new bullet, and it makes the frame loop skip
			// the collision check for this frame.
			bulletexists = (Microsoft.SmallBasic.Library.Primitive)"False";
			Microsoft.SmallBasic.Library.Shapes.Remove(bullet);
			missedshots += (Microsoft.SmallBasic.Library.Primitive)1;
			// The score text is rewritten in full each time, using the same label that
			// createscorepanel used.
			Microsoft.SmallBasic.Library.Shapes.SetText(scoretext, (Microsoft.SmallBasic.Library.Primitive)"Missed Shots: " + missedshots);
		}
	}
	internal static void checkbulletballooncollision()
	{
		// Both shapes are compared by their centres: the balloon's centre comes from its top-left
		// corner plus its radius, and the bullet's from its corner plus half its size.
		bx = balloonx + balloon_diameter / (Microsoft.SmallBasic.Library.Primitive)2;
		by = balloony + balloon_diameter / (Microsoft.SmallBasic.Library.Primitive)2;
		sx = bulletx + bullet_width / (Microsoft.SmallBasic.Library.Primitive)2;
		sy = bullety + bullet_height / (Microsoft.SmallBasic.Library.Primitive)2;
		centrepointdistancex = Microsoft.SmallBasic.Library.Math.Abs(bx - sx);
		centrepointdistancey = Microsoft.SmallBasic.Library.Math.Abs(by - sy);
		// This first test only checks whether the bullet's rectangle overlaps the balloon's
		// bounding square. With the defaults, each axis distance must be below 5 + 15 = 20.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((centrepointdistancex < bullet_width / (Microsoft.SmallBasic.Library.Primitive)2 + balloon_diameter / (Microsoft.SmallBasic.Library.Primitive)2), (centrepointdistancey < bullet_height / (Microsoft.SmallBasic.Library.Primitive)2 + balloon_diameter / (Microsoft.SmallBasic.Library.Primitive)2)))) {
			// If the balloon's centre lies within the bullet's horizontal span, the overlap found
			// above means the circle reaches the bullet's top or bottom edge, so this counts as a
			// hit.
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((centrepointdistancex <= bullet_width / (Microsoft.SmallBasic.Library.Primitive)2))) {
				gamewon = (Microsoft.SmallBasic.Library.Primitive)"True";
			} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((centrepointdistancey <= bullet_height / (Microsoft.SmallBasic.Library.Primitive)2))) {
				gamewon = (Microsoft.SmallBasic.Library.Primitive)"True";
			} else {
				// Otherwise the nearest point of the bullet is one of its corners. This is the
				// squared distance from that corner to the balloon centre. For example, with
				// distances 12 and 13 and half sizes 5, it is 7² + 8² = 113, which is below 15² =
				// 225, so it is a hit.
				cornerdistancesq = Microsoft.SmallBasic.Library.Math.Power(centrepointdistancex - bullet_width / (Microsoft.SmallBasic.Library.Primitive)2, (Microsoft.SmallBasic.Library.Primitive)2) + Microsoft.SmallBasic.Library.Math.Power(centrepointdistancey - bullet_height / (Microsoft.SmallBasic.Library.Primitive)2, (Microsoft.SmallBasic.Library.Primitive)2);
				// The corner distance is compared with the squared radius, so no square root is
				// needed.
				if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((cornerdistancesq <= Microsoft.SmallBasic.Library.Math.Power(balloon_diameter / (Microsoft.SmallBasic.Library.Primitive)2, (Microsoft.SmallBasic.Library.Primitive)2)))) {
					gamewon = (Microsoft.SmallBasic.Library.Primitive)"True";
				}
			}
		}
	}
	internal static void onkeydown()
	{
		// LastKey names the key that raised the event. Up gives direction -1 because screen y
		// decreases upward.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Up")) {
			playermoving = (Microsoft.SmallBasic.Library.Primitive)"True";
			playerdirection = -((Microsoft.SmallBasic.Library.Primitive)1);
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Down")) {
			playermoving = (Microsoft.SmallBasic.Library.Primitive)"True";
			playerdirection = (Microsoft.SmallBasic.Library.Primitive)1;
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Space")) {
			// Space fires immediately from the handler, and movement of the bullet is left to the
			// frame loop.
			shoot();
		}
	}
	internal static void onkeyup()
	{
		// Releasing either arrow key stops the player, and moveplayer is then skipped by the frame
		// loop.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Up", Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Down"))) {
			playermoving = (Microsoft.SmallBasic.Library.Primitive)"False";
		}
	}
	internal static void setframerate()
	{
		// At 60 fps each frame should last 1000 / 60, about 16.67 ms.
		millisecondsperframe = (Microsoft.SmallBasic.Library.Primitive)1000 / fps;
		// The time used since the last call is taken off the frame budget. For example, if 5 ms of
		// work happened, the delay is about 11.67 ms.
		delay = millisecondsperframe - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - start);
		// When a frame overran its budget, delay is zero or negative and no wait happens, so the
		// game slows down instead of catching up.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay > (Microsoft.SmallBasic.Library.Primitive)0))) {
			Microsoft.SmallBasic.Library.Program.Delay(delay);
		}
		// start is taken after the wait, so the next call measures only the game work done since
		// this point.
		start = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
	}
}
