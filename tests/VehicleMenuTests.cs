using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EFLC_Vehicle_Menu;
using GTA;
using Xunit;

namespace EFLC_Vehicle_Menu.Tests
{
    /// <summary>
    /// Drives VehicleMenu through the stand-in host, line by line, as a player at the keyboard would.
    /// </summary>
    public class VehicleMenuTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly Host host;

        public VehicleMenuTests()
        {
            // The host's constructor makes it Host.Current, and BindConsoleCommand writes into
            // Host.Current.Commands, so it must exist before Load creates the scripts or their
            // commands would bind elsewhere.
            host = new Host(output);
            host.Load(typeof(VehicleMenu).Assembly);
        }

        //Feeds each line and returns what the last one printed.
        private string[] Feed(params string[] lines)
        {
            foreach (string line in lines)
            {
                // Clearing before each line means only the last line's prints remain, so earlier
                // setup keys don't leak into the result.
                output.GetStringBuilder().Clear();
                host.Feed(line);
            }
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        //The entry drawn in the selection colour beside the marker.
        private static string Selected(string[] printed)
        {
            int marker = Array.FindIndex(printed, line => line.StartsWith("text \"»\""));
            // The selected entry's text is the line printed right after the marker, and the
            // pattern requires it to end in Orange.
            return Regex.Match(printed[marker + 1], "^text \"(.*)\" at .* Orange$").Groups[1].Value;
        }

        [Fact]
        public void MenuKeyOpensAndClosesTheMenu()
        {
            string[] opened = Feed("F5");
            Assert.Equal("player control: off", opened[0]);
            // ARGB is printed here because this colour is not a named colour in Host.Format.
            Assert.Contains("rectangle (0.04, 0.03, 0.38, 0.6) ARGB(150, 0, 0, 0)", opened);
            Assert.Contains("text \"EFLC Vehicle Menu\" at (0.08, 0.055) White", opened);
            Assert.Contains("text \"Stockton\" at (0.25, 0.13) White", opened);
            Assert.Contains("text \"Primo\" at (0.25, 0.495) DarkGray", opened);
            Assert.Contains("text \"Invincible: \" at (0.25, 0.535) DarkGray", opened);
            Assert.Contains("text \"False\" at (0.37, 0.535) DarkGray", opened);
            Assert.Contains("text \"Quit\" at (0.25, 0.575) DarkGray", opened);
            Assert.Contains("text \"»\" at (0.047, 0.155) Orange", opened);
            Assert.Equal("Admiral", Selected(opened));

            // Closing prints only the control line: nothing is drawn on that frame.
            Assert.Equal(new[] { "player control: on" }, Feed("F5"));
        }

        [Fact]
        public void UpAndDownSkipHeadersAndEmptySlotsAndWrap()
        {
            // From Admiral, Up wraps round to Quit, the last entry.
            Assert.Equal("Quit", Selected(Feed("F5", "Up")));
            Assert.Equal("Admiral", Selected(Feed("Down")));
            Assert.Equal("Quit", Selected(Feed("Up")));
            Assert.Equal("Primo", Selected(Feed("Up", "Up")));
            Assert.Equal("Ninef", Selected(Feed("Up", "Up", "Up")));
            Assert.Equal("Perennial", Selected(Feed("Down")));
        }

        [Fact]
        public void ReturnOnACarSpawnsItBesideThePlayerWithThePlayerDriving()
        {
            // Four Downs from Admiral reach Buccaneer Rider; the test asserts on the name only,
            // not on which rows were skipped.
            string[] printed = Feed("F5", "Down", "Down", "Down", "Down", "Return");
            Assert.Equal("Buccaneer Rider", Selected(printed));
            // The spawn line comes first, before the warp and the frame drawing.
            Match created = Regex.Match(printed[0], @"^vehicle created: BuccaneerRider at \((.*), (.*), (.*)\)$");
            Assert.True(created.Success, printed[0]);
            float x = float.Parse(created.Groups[1].Value, CultureInfo.InvariantCulture);
            float y = float.Parse(created.Groups[2].Value, CultureInfo.InvariantCulture);
            // Around picks a random direction, so only the distance from the player's fixed start
            // at (100, 200) is checked. For example (103, 204) gives sqrt(9 + 16) = 5, matched to
            // 3 decimal places.
            Assert.Equal(5.0, Math.Sqrt((x - 100) * (x - 100) + (y - 200) * (y - 200)), 3);
            // Around keeps Z, so the height stays the player's 10.
            Assert.Equal("10", created.Groups[3].Value);
            Assert.Equal("player into vehicle: BuccaneerRider, seat Driver", printed[1]);
        }

        [Fact]
        public void InvincibleKeepsThePlayersCarUndamagedWhileOn()
        {
            //On foot the mode has no car to act on.
            string[] on = Feed("F5", "Up", "Up", "Return");
            Assert.Contains("text \"True\" at (0.37, 0.535) Orange", on);
            // Nothing in the world is touched while the player is on foot.
            Assert.DoesNotContain(on, line => line.StartsWith("vehicle") || line.StartsWith("player"));

            //A car the player gets into while the mode is on is covered on the next tick.
            string[] spawned = Feed("Down", "Down", "Return");
            // Skip(1) drops the spawn line and its random coordinates, and TakeWhile stops at the
            // first rectangle, so only the warp and tick lines before drawing are compared, in
            // order.
            Assert.Equal(new[]
            {
                "player into vehicle: Admiral, seat Driver",
                "vehicle Admiral: Wash()",
                "vehicle Admiral: CanBeDamaged = False",
                "vehicle Admiral: CanBeVisiblyDamaged = False",
                "vehicle Admiral: CanTiresBurst = False",
                "player: WillFlyThroughWindscreen = False",
                "vehicle Admiral: Health = 1000",
            }, spawned.Skip(1).TakeWhile(line => line.StartsWith("rectangle") == false));

            //Turning it off sets the car's flags back, and later ticks leave the car alone.
            string[] off = Feed("Up", "Up", "Return");
            Assert.Contains("text \"False\" at (0.37, 0.535) Orange", off);
            // No Skip here: with no spawn, the reset lines are the first printed.
            Assert.Equal(new[]
            {
                "vehicle Admiral: CanBeDamaged = True",
                "vehicle Admiral: CanBeVisiblyDamaged = True",
                "vehicle Admiral: CanTiresBurst = True",
                "player: WillFlyThroughWindscreen = True",
            }, off.TakeWhile(line => line.StartsWith("rectangle") == false));
            // Left is just a key that causes a tick, proving that ticks after turning the mode off
            // print nothing about the car or player.
            Assert.DoesNotContain(Feed("Left"), line => line.StartsWith("vehicle") || line.StartsWith("player"));
        }

        [Fact]
        public void QuitClosesTheMenuAndTheNextOpenStartsOnAdmiral()
        {
            Assert.Equal(new[] { "player control: on" }, Feed("F5", "Up", "Return"));
            // Reopening after Quit shows Admiral selected again.
            Assert.Equal("Admiral", Selected(Feed("F5")));
        }

        [Fact]
        public void LoadcarCommandTogglesTheMenuAndUnboundCommandsDoNothing()
        {
            string[] opened = Feed("loadcar");
            Assert.Equal("player control: off", opened[0]);
            Assert.Equal("Admiral", Selected(opened));
            Assert.Equal(new[] { "player control: on" }, Feed("loadcar"));
            // "spawn" was never bound, so the host's fallback message is the only output.
            Assert.Equal(new[] { "unknown command: spawn" }, Feed("spawn Admiral"));
        }

        [Fact]
        public void ReturnUpAndDownDoNothingWhileTheMenuIsClosed()
        {
            // While closed, these keys print nothing at all, not even a frame, and F5 afterwards
            // still opens on Admiral.
            Assert.Empty(Feed("Return"));
            Assert.Empty(Feed("Up"));
            Assert.Empty(Feed("Down"));
            Assert.Equal("Admiral", Selected(Feed("F5")));
        }
    }
}
