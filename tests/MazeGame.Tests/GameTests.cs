/*
 * The game's main features are checked by driving a real MazeGame through TestGame. Keys are held
 * or pressed, frames are stepped by set milliseconds, and MazeGame's private fields are read back
 * by reflection to check the page, level, score and song. Each test gets a fresh game on the
 * launch page, so most first press Y to reach the selection page. EscapeForest walks the bear
 * along forestRoute and predicts the score from its step count; RunOutOfTime uses up a level's
 * countdown.
 */
using System;
using Labearinth.Enums;
using Labearinth.Pages;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

// The jobs of the game, played through MazeGame as a player would.
public class GameTests
{
    // Forest cells from the start to the exit, one turn after another
    static readonly (int X, int Y)[] forestRoute =
        { (1, 2), (3, 2), (3, 1), (5, 1), (5, 2), (8, 2), (8, 1), (10, 1), (10, 2), (12, 2), (12, 3), (13, 3), (13, 6), (14, 6) };

    /// <summary>
    /// Reads activePage as declared on MazeGame, since TestGame only inherits it.
    /// </summary>
    static PageName Page(TestGame game) => game.Field<PageName>("activePage");
    /// <summary>
    /// The name of the song the MediaPlayer queue is playing now.
    /// </summary>
    static string Song => MediaPlayer.Queue.ActiveSong.Name;

    // from the selection page: chooses the Forest and steers the bear into its exit;
    // returns the escape time that was left when the level saw the bear in the exit
    static double EscapeForest(TestGame game)
    {
        // On the selection page, D1 opens the Forest level.
        game.Press(Keys.D1);
        LevelPage level = game.Field<LevelPage>("levelPageForest");
        // Cell size in pixels, used to turn the route's grid cells into screen points.
        int cellX = TestGame.Field<int>(level, "itemSizeX"), cellY = TestGame.Field<int>(level, "itemSizeY");
        // Counts every Step of the walk. With 700 steps the return value is 50 - 0.016 * 699 =
        // 38.816 seconds.
        int steps = 0;
        foreach (var (x, y) in forestRoute)
        {
            // The target is the cell's pixel centre below an 80-pixel band. With 85 by 118 pixel
            // cells, cell (1, 2) is centred at (127, 375).
            var target = new Point(x * cellX + cellX / 2, 80 + y * cellY + cellY / 2);
            // Once the bear reaches the exit the page leaves Game, so any route cells left are
            // skipped without stepping.
            while (Page(game) == PageName.Game)
            {
                Point bear = TestGame.Field<Rectangle>(level, "avatar").Center;
                int dx = target.X - bear.X, dy = target.Y - bear.Y;
                // A one-pixel tolerance is needed because the bear moves two pixels an update and
                // can pass over the exact centre.
                if (Math.Abs(dx) <= 1 && Math.Abs(dy) <= 1) break;
                // The horizontal gap is closed before the vertical one, so the bear makes the
                // route's turns in straight legs.
                TestGame.Hold(Math.Abs(dx) > 1 ? (dx > 0 ? Keys.Right : Keys.Left) : (dy > 0 ? Keys.Down : Keys.Up));
                game.Step();
                // 3000 caps the whole walk, so a blocked bear fails the test instead of looping
                // forever.
                Assert.True(++steps < 3000, "the bear is stuck at " + bear);
            }
        }
        // Releases every key so that later presses start from an empty keyboard.
        TestGame.Hold();
        // the level scores the time left before it counts down the update that finds the exit
        return 50 - 0.016 * (steps - 1);
    }

    static void RunOutOfTime(TestGame game)
    {
        // One update as long as the whole 50-second countdown, then an ordinary step; the
        // game-over checks run after both.
        game.Step(50000);
        game.Step();
    }

    [Fact]
    public void GameStartsFullScreenOnTheLaunchPageWithTheMainSong()
    {
        TestGame.Run(game =>
        {
            DisplayMode desktop = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            PresentationParameters screen = game.GraphicsDevice.PresentationParameters;
            Assert.True(screen.IsFullScreen);
            // The back buffer must match the desktop's current display mode.
            Assert.Equal((desktop.Width, desktop.Height), (screen.BackBufferWidth, screen.BackBufferHeight));
            Assert.Equal(PageName.Launch, Page(game));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Equal("Sound_Main", Song);
        });
    }

    [Fact]
    public void YLeavesTheLaunchPageForTheSelection()
    {
        TestGame.Run(game =>
        {
            // A step with no key pressed must not leave the launch page.
            game.Step();
            Assert.Equal(PageName.Launch, Page(game));
            game.Press(Keys.Y);
            Assert.Equal(PageName.Select, Page(game));
        });
    }

    [Theory]
    [InlineData(Keys.D1, LevelName.Forest)]
    [InlineData(Keys.D2, LevelName.Cherry)]
    [InlineData(Keys.D3, LevelName.Ice)]
    public void ANumberOpensItsLevelWithItsSong(Keys key, LevelName level)
    {
        TestGame.Run(game =>
        {
            game.Press(Keys.Y);
            game.Press(key);
            Assert.Equal(PageName.Game, Page(game));
            Assert.Equal(level, game.Field<LevelName>("activeLevel"));
            // Each level's song is named "Sound_" plus the level's name.
            Assert.Equal("Sound_" + level, Song);
        });
    }

    [Fact]
    public void HOpensTheHelpAndYThereGoesBack()
    {
        TestGame.Run(game =>
        {
            game.Press(Keys.Y);
            game.Press(Keys.H);
            Assert.Equal(PageName.Help, Page(game));
            game.Press(Keys.Y);
            Assert.Equal(PageName.Select, Page(game));
            // both pages were reset: the selection page stays, and help opens again only by H
            game.Step();
            Assert.Equal(PageName.Select, Page(game));
            game.Press(Keys.H);
            Assert.Equal(PageName.Help, Page(game));
        });
    }

    [Fact]
    public void SteeringIntoTheExitScoresTheTimeLeftAndShowsTheResult()
    {
        TestGame.Run(game =>
        {
            game.Press(Keys.Y);
            double secondsLeft = EscapeForest(game);
            Assert.Equal(PageName.Result, Page(game));
            Assert.False(game.Field<bool>("gameOver"));
            // The round starts from a zero total, so the total equals this escape's rounded
            // seconds.
            Assert.Equal(Math.Round(secondsLeft), game.Field<double>("totalScore"));
            Assert.Equal("Sound_Win", Song);
        });
    }

    [Fact]
    public void RunningOutOfTimeIsAGameOverAndResetsTheLevel()
    {
        TestGame.Run(game =>
        {
            game.Press(Keys.Y);
            game.Press(Keys.D2);
            LevelPage level = game.Field<LevelPage>("levelPageCherry");
            Rectangle start = TestGame.Field<Rectangle>(level, "avatar");
            game.Press(Keys.Right);
            // Confirms the bear moved, so the later equality with start shows a reset rather than
            // a bear that never walked.
            Assert.NotEqual(start, TestGame.Field<Rectangle>(level, "avatar"));
            RunOutOfTime(game);
            Assert.Equal(PageName.Result, Page(game));
            Assert.True(game.Field<bool>("gameOver"));
            Assert.Equal(0, game.Field<double>("totalScore"));
            Assert.Equal("Sound_Loose", Song);
            // the level waits, full time and at its start, for the next round
            Assert.Equal(LevelState.Escape, level.LevelState);
            Assert.Equal(50, TestGame.Field<double>(level, "countdownSec"));
            Assert.Equal(start, TestGame.Field<Rectangle>(level, "avatar"));
        });
    }

    [Fact]
    public void AnotherRoundKeepsTheTotalAfterAnEscapeAndClearsItAfterAGameOver()
    {
        TestGame.Run(game =>
        {
            game.Press(Keys.Y);
            double first = Math.Round(EscapeForest(game));
            game.Press(Keys.Y);
            Assert.Equal(PageName.Select, Page(game));
            Assert.Equal("Sound_Main", Song);
            // The second escape adds its rounded seconds to the total kept from the first.
            double total = first + Math.Round(EscapeForest(game));
            Assert.Equal(total, game.Field<double>("totalScore"));

            game.Press(Keys.Y);
            game.Press(Keys.D3);
            RunOutOfTime(game);
            // After a game over the total still holds until Y leaves the result page.
            Assert.Equal(total, game.Field<double>("totalScore"));
            game.Press(Keys.Y);
            Assert.Equal(PageName.Select, Page(game));
            Assert.Equal(0, game.Field<double>("totalScore"));
            Assert.False(game.Field<bool>("gameOver"));
        });
    }

    [Fact]
    public void EscapeShowsTheCreditsForFiveSecondsThenExits()
    {
        TestGame.Run(game =>
        {
            game.Press(Keys.Y);
            game.Press(Keys.D1);
            // Escape is held for exactly one step from the level page.
            TestGame.Hold(Keys.Escape);
            game.Step();
            TestGame.Hold();
            Assert.Equal(PageName.Credits, Page(game));
            game.Step(4900);
            // 4900 ms is still under five seconds; _shouldExit is the flag declared on MonoGame's
            // Game, hence typeof(Game).
            Assert.False(TestGame.Field<bool>(game, "_shouldExit", typeof(Game)));
            // 200 ms more takes the credits past five seconds.
            game.Step(200);
            Assert.True(TestGame.Field<bool>(game, "_shouldExit", typeof(Game)));
        });
    }
}
