/*
 * Drives the mod's script through typed host commands and checks what it prints: the name and HUD
 * chosen from the player model, story calls that play only once, and each hack's effect on a
 * seeded world. Each test calls Start first. Each Run then returns only the output printed since
 * the previous read, so each assertion sees its own slice of output.
 */
using Xunit;

namespace Tests
{
    public class HackModv01bTests : HostTest
    {
        [Theory]
        [InlineData("Michael", "~b~Micheal~w~", false)]
        [InlineData("Franklin", "~g~Franklin~w~", false)]
        [InlineData("Trevor", "~r~Trevor~w~", true)]
        public void ThePlayerNameFollowsTheModelAndTrevorGetsTheHud(string model, string name, bool hud)
        {
            Start(typeof(HackModv01b.ExampleScript));
            // The HUD texture line should appear only when the hud column is true, which is the
            // Trevor row.
            Assert.Equal(hud, Run("player 0 0 0 " + model, "tick").Contains("texture ./scripts/ctOSV/HUD.png for 10000 ms at 0,500 size 350x100"));
            string call = Run("phone Lester", "tick");
            Assert.Contains("subtitle: " + name + " : Lester...what the fuck are you doing...", call);
            // Substring(0, 3) keeps the colour code at the front of the name, for example "~r~"
            // for Trevor, so the notification must begin with the same colour as the subtitle.
            Assert.Contains("notification: " + name.Substring(0, 3) + "You are now connected to ctOS.~w~ (blinking)", call);
            Assert.Contains("sound Notification from Phone_SoundSet_" + model, call);
        }

        [Theory]
        [InlineData("Aiden Pearce", "Aiden Pearce : Hey", "\"CHAR_MICHAEL\", \"CHAR_MICHAEL\", 0, 1, \"Aiden Pearce\", \"Nice to meet you.\"")]
        [InlineData("Lester", "Lester : HAHA YES TAKE THAT SUCKER", "\"CHAR_LESTER\", \"CHAR_LESTER\", 0, 1, \"Lester\", \"Come Soon\"")]
        [InlineData("BadBoy177", "BadBoy117 : Hello", "\"CHAR_MICHAEL\", \"CHAR_MICHAEL\", 0, 1, \"BadBoy117\", \"Do not dissapoint me.\"")]
        public void AStoryCallPlaysOnceAndLaterCallsDoNothing(string contact, string firstLine, string notification)
        {
            Start(typeof(HackModv01b.ExampleScript));
            // The tick before the phone command lets the script run once before the call is made.
            string call = Run("tick", "phone " + contact, "tick");
            Assert.Contains("subtitle: " + firstLine, call);
            // Bullet proofing must be switched on before the first subtitle, and player control
            // must be restored only after the last one.
            Assert.True(call.IndexOf("bullet proof on") < call.IndexOf("subtitle:"));
            Assert.True(call.IndexOf("player control on") > call.LastIndexOf("subtitle:"));
            Assert.Contains(notification, call);
            Assert.Contains("texture ./scripts/ctOSV/ctOSConnectedLS.png for 5000 ms", call);

            // Calling the same contact again must print no subtitle and no native call.
            string again = Run("phone " + contact, "tick");
            Assert.DoesNotContain("subtitle:", again);
            Assert.DoesNotContain("native", again);
        }

        [Theory]
        [InlineData("Blackout", "", "blackout on", "player ignored by everyone off")]
        [InlineData("Hack Traffic Lights", "vehicle asea 10 0 0 car driven|ped 5 0 0", "ped 3 (a_m_y_business_01) task: drive vehicle 2 (asea) to (5, 0, 0) at 290", "(1076625445)")]
        [InlineData("Hack Civillian Bank", "", "money 0 -> 1980", "texture ./scripts/ctOSV/Money.png")]
        [InlineData("Hack Text Service", "", "texture ./scripts/ctOSV/Chat1.png", "texture ./scripts/ctOSV/Chat6.png")]
        [InlineData("Hack Call", "", "texture ./scripts/ctOSV/audio1.png", "texture ./scripts/ctOSV/audio6.png")]
        [InlineData("Hack Heli", "vehicle buzzard 100 0 50 heli|vehicle polmav 100 10 50 heli", "vehicle 3 (polmav) engine health 0", "vehicle 3 (polmav) repaired")]
        [InlineData("Hack Alarms", "vehicle asea 10 0 0", "vehicle 2 (asea) alarm started", "")]
        [InlineData("Hack System Key", "", "money 0 -> 1980", "texture ./scripts/ctOSV/SystemKey.png")]
        public void EachHackWorksOnTheWorld(string contact, string setup, string effect, string end)
        {
            Start(typeof(HackModv01b.ExampleScript));
            // The pipe-joined string is split into separate commands. For Hack Alarms this runs
            // "player 0 0 0", "vehicle asea 10 0 0", "tick", "phone Hack Alarms" and "tick".
            string hack = Run(("player 0 0 0|" + setup + "|tick|phone " + contact + "|tick").Split('|'));
            Assert.Contains(effect, hack);
            // For Hack Alarms the end value is empty, and Contains("") always holds, so only the
            // effect is checked.
            Assert.Contains(end, hack);
            // The buzzard is set up in the heli row, and its engine must never be touched.
            Assert.DoesNotContain("(buzzard) engine", hack);
        }
    }
}
