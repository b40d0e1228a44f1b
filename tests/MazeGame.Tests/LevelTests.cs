using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Labearinth.Enums;
using Labearinth.Infos;
using Labearinth.Pages;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The maze itself: how the bear walks in a level page, and the layouts the levels are built from.
public class LevelTests
{
    static Rectangle Bear(LevelPage level) => TestGame.Field<Rectangle>(level, "avatar");

    static void Walk(LevelPage level, Keys key, int updates, double milliSec = 16)
    {
        TestGame.Hold(key);
        try
        {
            for (int i = 0; i < updates; i++)
                level.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliSec)));
        }
        finally { TestGame.Hold(); }
    }

    [Fact]
    public void ArrowsMoveTheBearTwoPixelsAnUpdateUntilAWallStopsIt()
    {
        // the Forest's bottom row: the start, then floor up to a wall in column 12
        var level = new LevelPage(LevelName.Forest, 1280, 1024);
        Rectangle start = Bear(level);

        // updates under 10 ms are gathered until they make 10 ms
        Walk(level, Keys.Right, 1, 5);
        Assert.Equal(start.X, Bear(level).X);
        Walk(level, Keys.Right, 1, 5);
        Assert.Equal(start.X + 2, Bear(level).X);

        Walk(level, Keys.Right, 1000);
        int wallLeft = 12 * (1280 / 15);
        Assert.InRange(wallLeft - Bear(level).Right, 0, 1);
        Assert.Equal(start.Y, Bear(level).Y);
        // the time counts down by the updates that move, each by its own length
        Assert.Equal(50 - 0.005 - 0.016 * 1000, TestGame.Field<double>(level, "countdownSec"), 6);

        Walk(level, Keys.Left, 1000);
        Assert.InRange(Bear(level).Left - 1280 / 15, 0, 1);
        Walk(level, Keys.Down, 100);
        Assert.InRange(80 + 7 * (944 / 8) - Bear(level).Bottom, 0, 1);
    }

    [Theory]
    [InlineData(LevelName.Forest, 38)]
    [InlineData(LevelName.Cherry, 57)]
    [InlineData(LevelName.Ice, 377)]
    public void TheExitScoresTheSecondsLeftTimesTheLevelsFactor(LevelName name, double score)
    {
        var level = new LevelPage(name, 1280, 1024);
        level.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(12.3)));
        Assert.Equal(LevelState.Escape, level.LevelState);
        // the bear stands in the exit cell
        typeof(LevelPage).GetField("avatar", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(level, TestGame.Field<Rectangle>(level, "stop"));
        level.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)));
        Assert.Equal(LevelState.Completed, level.LevelState);
        Assert.Equal(score, level.Score);
    }

    [Theory]
    [InlineData(LevelName.Forest)]
    [InlineData(LevelName.Cherry)]
    [InlineData(LevelName.Ice)]
    public void EveryLayoutIsAWalledRectangleWithOneStartAndAReachableExitInItsWall(LevelName name)
    {
        List<string> rows = new LevelInfo(name).Layout;
        int width = rows[0].Length, height = rows.Count;
        Assert.All(rows, row => Assert.Equal(width, row.Length));
        Assert.Equal(1, rows.Sum(row => row.Count(c => c == 'A')));
        Assert.Equal(1, rows.Sum(row => row.Count(c => c == 'Z')));

        // the outer ring is wall but for the exit
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
                if (x == 0 || y == 0 || x == width - 1 || y == height - 1)
                    Assert.Contains(rows[y][x], "XZ");

        // the exit can be reached from the start over floor cells
        int startRow = rows.FindIndex(row => row.Contains('A'));
        var open = new Stack<(int X, int Y)>(new[] { (rows[startRow].IndexOf('A'), startRow) });
        var seen = new HashSet<(int, int)>(open);
        bool escaped = false;
        while (open.Count > 0 && !escaped)
        {
            var (x, y) = open.Pop();
            escaped = rows[y][x] == 'Z';
            foreach (var next in new[] { (x + 1, y), (x - 1, y), (x, y + 1), (x, y - 1) })
                if (next.Item1 >= 0 && next.Item2 >= 0 && next.Item1 < width && next.Item2 < height &&
                    rows[next.Item2][next.Item1] != 'X' && seen.Add(next))
                    open.Push(next);
        }
        Assert.True(escaped);
    }
}
