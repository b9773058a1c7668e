using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace Game.Tests
{
    public class GameTests
    {
        // Runs the built game under a terminal as a player does: types the sizes, then each key once the
        // previous screen is drawn, and returns the last screen's rows and its Score line. The lines in wrong
        // are typed before each size, and every screen must show the target once.
        static (string[] rows, string score) Play(int breite, int höhe, string keys, string wrong = "")
        {
            var start = new ProcessStartInfo("script", "-qfec \"dotnet Game.dll\" /dev/null")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using Process game = Process.Start(start);
            var lines = new List<string>();
            game.OutputDataReceived += (_, e) => { lock (lines) lines.Add(e.Data ?? ""); };
            game.BeginOutputReadLine();
            int ScoreLines() { lock (lines) return lines.Count(l => l.Contains("Score:")); }
            string Output() { lock (lines) return string.Join("\n", lines); }
            try
            {
                game.StandardInput.Write(wrong + breite + "\r" + wrong + höhe + "\r");
                game.StandardInput.Flush();
                for (int screens = 1; screens <= keys.Length + 1; screens++)
                {
                    DateTime deadline = DateTime.Now.AddSeconds(30);
                    while (ScoreLines() < screens)
                    {
                        Assert.True(DateTime.Now < deadline, "no screen " + screens + ": " + Output());
                        Thread.Sleep(50);
                    }
                    if (screens <= keys.Length)
                    {
                        game.StandardInput.Write(keys[screens - 1]);
                        game.StandardInput.Flush();
                    }
                }
            }
            finally
            {
                game.Kill(entireProcessTree: true);
            }
            lock (lines)
            {
                Assert.Equal(keys.Length + 1, lines.Count(l => l.Contains('.')));
                int last = lines.FindLastIndex(l => l.Contains("Score:"));
                // A blank line stands between the rows and the Score line; the first row can follow the echoed key.
                string[] rows = lines.GetRange(last - 1 - (höhe + 2), höhe + 2).Select(l => l[^(2 * (breite + 2))..]).ToArray();
                return (rows, lines[last].Substring(lines[last].IndexOf("Score:")));
            }
        }

        static char Cell(string[] rows, int row, int column) => rows[row][2 * column + 1];

        static int Count(string[] rows, char c) => rows.Sum(r => r.Count(x => x == c));

        [Fact]
        public void StartDrawsTheBorderedFieldWithOneTargetAndNoScore()
        {
            // A size that is no number, or less than one, is asked for again.
            var (rows, score) = Play(5, 3, "", "x\r\r0\r");
            Assert.Equal(5, rows.Length);
            Assert.Equal(" + + + + + + +", rows[0]);
            Assert.Equal(" + + + + + + +", rows[4]);
            Assert.All(rows[1..4], r => Assert.Matches(@"^ \+( [ o.]){5} \+$", r));
            Assert.Equal(1, Count(rows, '.'));
            Assert.True(Count(rows, 'o') <= 1);
            Assert.Equal("Score: 0", score);
        }

        [Fact]
        public void MovesStopAtTheBorder()
        {
            var (rows, _) = Play(4, 4, "aaaawwww");
            Assert.Contains(Cell(rows, 1, 1), "o.");
            Assert.Equal(Cell(rows, 1, 1) == 'o' ? 1 : 0, Count(rows, 'o'));

            (rows, _) = Play(4, 4, "ddddssss");
            Assert.Contains(Cell(rows, 4, 4), "o.");
            Assert.Equal(Cell(rows, 4, 4) == 'o' ? 1 : 0, Count(rows, 'o'));
        }

        [Fact]
        public void EachMoveOntoTheTargetScoresAndTheBorderStaysWhole()
        {
            var (rows, score) = Play(1, 1, "wasd");
            Assert.Equal("Score: 4", score);
            // Pushing into the border leaves it whole.
            Assert.Equal(new[] { " + + +", " + . +", " + + +" }, rows);

            // A target placed on the marker's cell stays when the marker steps off it.
            Play(2, 1, "adadadadadadadadadad");
        }
    }
}
