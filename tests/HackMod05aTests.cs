/*
 * Runs the mod's scripts in the host and checks their effects through the output text. Story-call
 * progress lives in empty marker files under scripts/ctOSV, so tests create them directly instead
 * of playing the calls, and radii come from scripts/HackMod05a.ini. Connecting needs the right
 * markers and the player within a centre's radius. Most tests move the player and tick once so the
 * scripts react, and a phone contact chosen with the phone command is handled on the next tick.
 */
using System;
using System.IO;
using System.Linq;
using HackMod05a;
using Xunit;

namespace Tests
{
    public class HackMod05aTests : HostTest
    {
        /// <summary>About 9 units from the Paleto Bay centre, far from the others.</summary>
        const string NearPaleto = "player -180 6280 31";
        /// <summary>
        /// This is the player's starting point on a fresh world, and the tests show no centre
        /// reaches it there.
        /// </summary>
        const string FarAway = "player -3000 -3000 0";

        /// <summary>
        /// Creates an empty marker per named call, starts the scripts, then ticks once near Paleto
        /// Bay and returns that tick's output. The markers are written before the tick so that the
        /// tick already sees them.
        /// </summary>
        string Connect(params string[] calls)
        {
            foreach (string call in calls)
                File.Create("scripts/ctOSV/" + call + "Called.ctos").Close();
            Start(typeof(ExampleScript));
            return Run(NearPaleto, "tick");
        }

        /// <summary>
        /// The first tick creates all nine centre blips, each named "ctOS Center" with sprite
        /// Chinese and colour Yellow. After that, a tick recreates only a blip whose static field
        /// is null, at its own centre, here (-183.85, 6288.24, 30.96). The label text is drawn only
        /// once the projection is answered and the player is near, at 640,360 for 0.5,0.5.
        /// </summary>
        [Fact]
        public void StartCreatesTheScriptsAndTheCentreBlips()
        {
            string started = Start(typeof(ExampleScript));
            Assert.Contains("script HackMod05a.Drawer started", started);
            Assert.Contains("script HackMod05a.ExampleScript started", started);
            Assert.Contains("script HackMod05a.MoreEvents started", started);

            string tick = Run("tick");
            Assert.Equal(9, Count(tick, "created at"));
            Assert.Equal(9, Count(tick, "_ADD_TEXT_COMPONENT_STRING(\"ctOS Center\")"));
            Assert.Equal(9, Count(tick, "sprite Chinese"));
            Assert.Equal(9, Count(tick, "color Yellow"));
            Assert.DoesNotContain("text \"ctOS Center\"", tick);

            Centers.paletobaycenterblip = null;
            Assert.Equal(1, Count(Run("tick"), "created at (-183.85, 6288.24, 30.96)"));
            Assert.Equal(0, Count(Run("tick"), "created at"));

            Assert.Contains("text \"ctOS Center\" at 640,360", Run("answer _WORLD3D_TO_SCREEN2D 1,0.5,0.5", NearPaleto, "tick"));
        }

        /// <summary>
        /// Every blip gets alpha 0 unless all three markers exist, so 0 calls give nine alpha lines
        /// and 3 calls give none.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void TheBlipsFlickerUnlessAllThreeStoryCallsAreMade(int calls)
        {
            string tick = Connect(new[] { "Aiden", "Lester", "BadBoy" }.Take(calls).ToArray());
            Assert.Equal(calls == 3 ? 0 : 9, Count(tick, "alpha 0"));
        }

        /// <summary>
        /// The player is about 9 units from the centre, so a radius of 5 leaves them outside. Both
        /// the unchanged 860 and a file with the line removed let the player connect.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData("Paleto Bay Center Connectivity Radius = 5", false)]
        [InlineData("", true)]
        public void TheSettingsFileSetsTheRadiusOfEachCentre(string paletoLine, bool connects)
        {
            string settings = File.ReadAllText("scripts/HackMod05a.ini");
            if (paletoLine != null)
                File.WriteAllText("scripts/HackMod05a.ini", settings.Replace("Paleto Bay Center Connectivity Radius = 860", paletoLine));
            Assert.Equal(connects, Connect("Aiden").Contains("you are now connected to ctOS"));
        }

        /// <summary>
        /// "first" is not a number, so loading fails. The failure notification uses the CALIGULA
        /// picture with icon 5, the script still starts, and hacks are then refused as if no call
        /// had been made.
        /// </summary>
        [Fact]
        public void ASettingsFileThatCantBeReadIsReportedAndTheScriptGoesOn()
        {
            File.WriteAllText("scripts/HackMod05a.ini", "[SETTINGS]\nIndex = first\n");
            string started = Start(typeof(ExampleScript));
            Assert.Contains("Failed to load Settings File. Script Aborted", started);
            Assert.Contains("\"CHAR_CALIGULA\", \"CHAR_CALIGULA\", 0, 5, \"GTA V\"", started);
            Assert.Contains("script HackMod05a.ExampleScript started", started);
            Assert.Contains("You have no permission for using ctOS", Run("tick", "phone Blackout", "tick"));
        }

        /// <summary>
        /// Markers are rechecked on each tick, so the file created after start takes effect on the
        /// next tick. Connecting and disconnecting each notify, speak and show their picture once,
        /// and the following tick shows nothing new. Away from every centre, a hack reports that it
        /// can't connect.
        /// </summary>
        [Fact]
        public void AfterAStoryCallThePlayerConnectsNearACentreAndDisconnectsAway()
        {
            Start(typeof(ExampleScript));
            Assert.DoesNotContain("You are near a ctOS center", Run(NearPaleto, "tick"));

            File.Create("scripts/ctOSV/AidenCalled.ctos").Close();
            string connect = Run("tick");
            Assert.Contains("notification: ~g~You are near a ctOS center~w~", connect);
            Assert.Contains("\"you are now connected to ctOS\"", connect);
            Assert.Contains("texture ./scripts/ctOSV/ctOSConnectedLS.png for 5000 ms", connect);
            Assert.DoesNotContain("You are near", Run("tick"));

            string leave = Run(FarAway, "tick");
            Assert.Contains("notification: ~r~You are not near a ctOS center~w~", leave);
            Assert.Contains("\"ctOS connection lost\"", leave);
            Assert.Contains("texture ./scripts/ctOSV/ctOSDisconnectedLS.png for 5000 ms", leave);
            Assert.DoesNotContain("You are not near", Run("tick"));
            Assert.Contains("Can't Connect to ctOS", Run("phone Hack System Key", "tick"));
        }

        /// <summary>
        /// Changing the model while near checks that the HUD tint follows the character. Lester's
        /// call uses that character's colour and name in both its subtitle and its notification.
        /// </summary>
        [Theory]
        [InlineData("Michael", "~b~", "Micheal", "tint Blue")]
        [InlineData("Franklin", "~g~", "Franklin", "tint Green")]
        [InlineData("Trevor", "~o~", "Trevor", "tint Orange")]
        public void ConnectedTheHudAndPlayerNameFollowTheCharacter(string model, string colour, string name, string tint)
        {
            Connect("Aiden");
            Assert.Contains("texture ./scripts/ctOSV/HUD.png for 10000 ms at 0,500 size 350x100 " + tint, Run(NearPaleto + " " + model, "tick"));
            string call = Run("phone Lester", "tick");
            Assert.Contains("subtitle: " + colour + name + "~w~ : Lester...what the fuck are you doing...", call);
            Assert.Contains("notification: " + colour + "You are now connected to ctOS.~w~ (blinking)", call);
        }

        /// <summary>
        /// With a non-story model the HUD has no tint, so its line ends right after the size, and
        /// the model name is used as the speaker.
        /// </summary>
        [Fact]
        public void AnyOtherModelIsNamedByItsModelConnectedOrNot()
        {
            Start(typeof(ExampleScript));
            Assert.DoesNotContain("HUD.png", Run("tick"));
            Assert.Contains("texture ./scripts/ctOSV/HUD.png for 10000 ms at 0,500 size 350x100\n", Run(FarAway + " a_m_y_hipster_01", "tick").Replace("\r", ""));
            Assert.Contains("subtitle: a_m_y_hipster_01 : What gear?", Run("phone Aiden Pearce", "tick"));
        }

        /// <summary>
        /// The player is made bullet proof before the first subtitle and gets control back after
        /// the last one, and the call writes its marker. Hack Alarms right after shows that one
        /// marker still doesn't connect from the starting point. A second call plays only the
        /// repeat line.
        /// </summary>
        [Theory]
        [InlineData("Aiden Pearce", "Aiden", "Aiden Pearce : Hey", "\"CHAR_AIDENPEARCE\", \"CHAR_AIDENPEARCE\", 0, 1, \"Aiden Pearce\", \"Nice to meet you.\"", "subtitle: *BEEP*BEEP*BEEP")]
        [InlineData("Lester", "Lester", "Lester : HAHA YES TAKE THAT SUCKER", "\"CHAR_CTOS\", \"CHAR_CTOS\", 0, 1, \"Lester\", \"Come Soon\"", "subtitle: Lester : call me when i am lvl 223")]
        [InlineData("BadBoy177", "BadBoy", "BadBoy117 : Hello", "\"CHAR_AIDENPEARCE\", \"CHAR_AIDENPEARCE\", 0, 1, \"BadBoy117\", \"Do not dissapoint me.\"", "subtitle: BadBoy117 : Ladies Beatiful Ladies")]
        public void AStoryCallPlaysItsDialogueOnceThenItsRepeat(string contact, string marker, string firstLine, string notification, string repeat)
        {
            Start(typeof(ExampleScript));
            string call = Run("phone " + contact, "tick");
            Assert.Contains("subtitle: " + firstLine, call);
            Assert.True(call.IndexOf("bullet proof on") < call.IndexOf("subtitle:"));
            Assert.True(call.IndexOf("player control on") > call.LastIndexOf("subtitle:"));
            Assert.Contains(notification, call);
            Assert.True(File.Exists("scripts/ctOSV/" + marker + "Called.ctos"));
            Assert.Contains("Can't Connect to ctOS", Run("phone Hack Alarms", "tick"));

            string again = Run("phone " + contact, "tick");
            Assert.Contains(repeat, again);
            Assert.DoesNotContain(firstLine, again);
        }

        /// <summary>
        /// Connect, with all three markers, puts the player near Paleto; setup commands are split
        /// on '|'. The nine blips hold handles 2 to 10, so the first entity added in setup is 11,
        /// and a driver or a later ped is 12.
        /// </summary>
        [Theory]
        [InlineData("Blackout", "", "blackout on", "player ignored by everyone off")]
        [InlineData("Hack Traffic Lights", "vehicle asea -170 6280 31 car driven|ped -175 6280 31", "ped 12 (a_m_y_business_01) task: drive vehicle 11 (asea) to (-175, 6280, 31) at 290", "(1076625445)")]
        [InlineData("Hack Civillian Bank", "ped -175 6280 31", "money 0 ->", "ped 11 (a_m_y_business_01) task: flee from ped 1 (Michael)")]
        [InlineData("Hack Text Service", "", "texture ./scripts/ctOSV/Chat1.png", "texture ./scripts/ctOSV/Chat6.png")]
        [InlineData("Hack Call", "", "texture ./scripts/ctOSV/audio1.png", "texture ./scripts/ctOSV/audio6.png")]
        [InlineData("Hack Heli", "vehicle buzzard -100 6280 80 heli driven", "vehicle 11 (buzzard) engine health 0", "vehicle 11 (buzzard) repaired")]
        [InlineData("Hack Alarms", "vehicle asea -170 6280 31", "vehicle 11 (asea) alarm started", "")]
        [InlineData("Hack System Key", "", "money 0 -> 1", "texture ./scripts/ctOSV/SystemKey.png")]
        [InlineData("Hack Trains", "vehicle freight -100 6280 31 train", "vehicle 11 (freight) explodes", "ctOS HACKTRAINS ONLINE")]
        [InlineData("Hack Metro", "vehicle metrotrain -100 6280 31 train", "vehicle 11 (metrotrain) explodes", "ctOS HACKMETROS ONLINE")]
        public void ConnectedEachHackWorksOnTheWorld(string contact, string setup, string effect, string end)
        {
            Connect("Aiden", "Lester", "BadBoy");
            Run(setup.Split('|'));
            string hack = Run("phone " + contact, "tick");
            Assert.Contains(effect, hack);
            Assert.Contains(end, hack);
        }

        /// <summary>
        /// With no marker every hack is refused. With only Lester's marker, trains and metro are
        /// still refused because they need all three, and the rest pass the permission check but
        /// can't connect from the starting point.
        /// </summary>
        [Theory]
        [InlineData("Blackout")]
        [InlineData("Hack Traffic Lights")]
        [InlineData("Hack Civillian Bank")]
        [InlineData("Hack Text Service")]
        [InlineData("Hack Call")]
        [InlineData("Hack Heli")]
        [InlineData("Hack Alarms")]
        [InlineData("Hack System Key")]
        [InlineData("Hack Trains")]
        [InlineData("Hack Metro")]
        public void EachHackNeedsAStoryCallThenAConnection(string contact)
        {
            Start(typeof(ExampleScript));
            string refused = Run("tick", "phone " + contact, "tick");
            Assert.Contains("You have no permission for using ctOS", refused);
            Assert.Contains("Make sure you have called Aiden Pearce,BadBoy117 or Lester.", refused);

            File.Create("scripts/ctOSV/LesterCalled.ctos").Close();
            string second = Run("tick", "phone " + contact, "tick");
            bool needsAllThree = contact == "Hack Trains" || contact == "Hack Metro";
            Assert.Equal(needsAllThree, second.Contains("You have no permission for using ctOS"));
            Assert.Equal(!needsAllThree, second.Contains("Can't Connect to ctOS"));
            Assert.Equal(!needsAllThree, second.Contains("notification: Make sure you are near a ctOS center"));
        }

        /// <summary>
        /// With Chat1.png deleted the hack's tick throws and the host reports the error, yet the
        /// next attempt still finds the hack busy, with UNK_ERROR and a wait notice. A missing
        /// blackout icon doesn't stop the blackout, and while it is on another hack gets no
        /// connection and changes no money.
        /// </summary>
        [Fact]
        public void AHackThatStopsHalfwayStaysBusyAndABlackoutBlocksTheOthers()
        {
            Connect("Aiden");
            File.Delete("scripts/ctOSV/Chat1.png");
            Assert.Contains("script HackMod05a.ExampleScript error: texture file not found: ./scripts/ctOSV/Chat1.png", Run("phone Hack Text Service", "tick"));
            string busy = Run("phone Hack Text Service", "tick");
            Assert.Contains("\"~r~UNK_ERROR~w~\"", busy);
            Assert.Contains("notification: Wait Before Using The Hack Again", busy);

            File.Delete("scripts/ctOSV/blackoutIcon.png");
            Assert.Contains("blackout on", Run("phone Blackout", "tick"));
            Assert.Contains("notification: Wait Before Using The Hack Again", Run("phone Blackout", "tick"));
            string blocked = Run("phone Hack Civillian Bank", "tick");
            Assert.Contains("_ADD_TEXT_COMPONENT_STRING(\"Connection UnAvailable~w~\")", blocked);
            Assert.Contains("\"~r~No Connection Available~w~\"", blocked);
            Assert.DoesNotContain("money", blocked);
        }

        /// <summary>
        /// The ped gets no label until a phone state is answered. IS_PED_USING_SCENARIO labels it
        /// texting and the other native labels it calling, and the projected x of 0.25 puts the
        /// label at 320.
        /// </summary>
        [Fact]
        public void TheDrawerLabelsPedsTheGameReportsTextingOrCalling()
        {
            Start(typeof(ExampleScript));
            Run("ped -2990 -3000 0", "answer _WORLD3D_TO_SCREEN2D 1,0.25,0.5", "tick");
            Assert.DoesNotContain("text \"Ped", Run("tick"));

            string texting = Run("answer IS_PED_USING_SCENARIO 1", "tick");
            Assert.Equal(1, Count(texting, "text \"Ped Texting\" at 320,360"));
            Assert.DoesNotContain("Ped Calling", texting);
            Assert.Equal(1, Count(Run("answer 0xB8EBB1E9D3588C10 1", "tick"), "text \"Ped Calling\" at 320,360"));
        }

        /// <summary>
        /// Before the first tick the handles run ped 2, vehicle 3, its driver 4 and ped 5, so the
        /// three phone tasks cover both peds on foot and the driver, who also cruises. The seventh
        /// comma-separated piece of each scenario call is its duration, between 10000 and 99999.
        /// Ten frames are 500 ms, too soon for another round, while 600 more frames add 30 s,
        /// enough for a second one.
        /// </summary>
        [Fact]
        public void EveryThirtySecondsNearbyPedsTakeCallsAndStartPhoneScenarios()
        {
            Start(typeof(ExampleScript));
            string first = Run("ped -2995 -3000 0", "vehicle asea -2990 -3000 0 car driven", "ped -2993 -3000 0", "tick");
            Assert.Equal(3, Count(first, "task: use mobile phone for"));
            Assert.Equal(1, Count(first, "task: cruise with vehicle"));
            // Both peds on foot start a timed scenario in the same tick; nothing waits for one to end.
            string[] scenarios = first.Split('\n').Where(line => line.StartsWith("native TASK_START_SCENARIO_AT_POSITION(")).ToArray();
            Assert.Equal(2, scenarios.Length);
            Assert.StartsWith("native TASK_START_SCENARIO_AT_POSITION(ped 2 (a_m_y_business_01), ", scenarios[0]);
            Assert.StartsWith("native TASK_START_SCENARIO_AT_POSITION(ped 5 (a_m_y_business_01), ", scenarios[1]);
            Assert.All(scenarios, line => Assert.InRange(int.Parse(line.Split(new[] { ", " }, StringSplitOptions.None)[6]), 10000, 99999));
            Assert.DoesNotContain("clear all", first);

            Assert.DoesNotContain("use mobile phone", Run("tick 10"));
            Assert.Equal(3, Count(Run("tick 600"), "task: use mobile phone for"));
        }
    }
}
