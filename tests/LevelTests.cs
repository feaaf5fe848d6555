/*
 * Checks each of the 50 built-in levels that loadleveldata fills, without starting the program.
 * The levels must all differ, the first must be small and the last large, and each must have rows
 * of one width within 30 by 26 that use only space, X, O and S, with every floor cell walled in.
 * Starting from the single S, it follows every slide to where the ball stops, gathering each tile
 * passed and each stop. It then requires that those tiles cover the whole floor and that every
 * stop can slide back to S.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SmallBasic.Library;
using Xunit;

/// <summary>What drawlevel, the slides and nextlevel need of every built-in level.</summary>
public class LevelTests
{
    /// <summary>
    /// Up, down, left and right as column and row steps; rows grow downward, as in the level
    /// strings.
    /// </summary>
    private static readonly (int X, int Y)[] Directions = { (0, -1), (0, 1), (-1, 0), (1, 0) };

    [Fact]
    public void BuiltInLevels_AreFiftyDistinctClosedMazesThatCanBeColouredWhole()
    {
        _SmallBasicProgram.loadleveldata();
        Primitive leveldata = Game.Field("leveldata");
        var levels = Enumerable.Range(1, 50).Select(n => Enumerable.Range(1, int.Parse(Array.GetItemCount(leveldata[n]).ToString()))
            .Select(row => leveldata[n][row].ToString()).ToArray()).ToList();
        Assert.Equal(50, levels.Select(rows => string.Join("/", rows)).Distinct().Count());
        // The first level may have at most 49 cells, such as 7 by 7, and the last must have more
        // than 500.
        Assert.True(levels[0].Length * levels[0][0].Length <= 49 && levels[49].Length * levels[49][0].Length > 500);
        foreach (string[] rows in levels)
        {
            Assert.True(rows.Length <= 26 && rows.All(row => row.Length == rows[0].Length && row.Length <= 30 && row.All(" XOS".Contains)), string.Join("/", rows));
            var floor = new HashSet<(int X, int Y)>(from y in Enumerable.Range(0, rows.Length) from x in Enumerable.Range(0, rows[0].Length) where "OS".Contains(rows[y][x]) select (x, y));
            // At gives a space outside the rows, so a floor cell on the edge or next to a space
            // fails; this keeps every slide below inside the level.
            Assert.All(floor, cell => Assert.All(Directions, d => Assert.Contains(At(rows, cell.X + d.X, cell.Y + d.Y), "XOS")));
            var start = floor.Single(cell => rows[cell.Y][cell.X] == 'S');

            // Every slide that can be reached from S can be taken, and so all of them in one game,
            // when each place the ball can stop at leads back to S.
            var stops = new HashSet<(int X, int Y)> { start };
            var coloured = new HashSet<(int X, int Y)> { start };
            var leadsTo = new List<((int X, int Y) From, (int X, int Y) To)>();
            var todo = new Stack<(int X, int Y)>(stops);
            while (todo.Count > 0)
            {
                var from = todo.Pop();
                foreach (var d in Directions)
                {
                    var to = from;
                    while (At(rows, to.X + d.X, to.Y + d.Y) != 'X') coloured.Add(to = (to.X + d.X, to.Y + d.Y));
                    leadsTo.Add((from, to));
                    if (stops.Add(to)) todo.Push(to);
                }
            }
            var back = new HashSet<(int X, int Y)> { start };
            // Repeats until a pass adds nothing: Any stops at the first slide that adds a start
            // whose end already leads back to S, and the next pass searches again from the top.
            while (leadsTo.Any(slide => back.Contains(slide.To) && back.Add(slide.From))) { }
            Assert.True(coloured.SetEquals(floor) && back.SetEquals(stops), string.Join("/", rows));
        }
    }

    private static char At(string[] rows, int x, int y) => y >= 0 && y < rows.Length && x >= 0 && x < rows[y].Length ? rows[y][x] : ' ';
}
