/*
 * Checks the helper library against the scripted host. Each test calls a helper, queues native
 * answers with Run("answer ..."), and compares the lines the host writes for natives, text, sounds
 * and notifications. The assertions rely on Output returning only what was written since its
 * previous call, so a bare Output() before the call under test throws away setup lines. Handles
 * come from one counter shared by peds, vehicles and blips, with the player ped at 1, so the first
 * vehicle or blip a test makes shows as 2.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTAV_Functions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's helpers on a fresh world: the player is Michael at (-3000, -3000, 0).
    /// </summary>
    public class GTAVFunctionsTests : HostTest
    {
        /// <summary>
        /// Drains the captured output and removes carriage returns so both line-end styles compare
        /// alike. It keeps the non-empty lines that contain part, so Lines("") returns every line
        /// in order.
        /// </summary>
        string[] Lines(string part)
        {
            return Output().Replace("\r", "").Split('\n').Where(line => line != "" && line.Contains(part)).ToArray();
        }

        /// <summary>
        /// Run only yields text, so the new vehicle is fetched back from the world within half a
        /// unit of (x, 0, 0). Two vehicles need x values more than a unit apart for index 0 to be
        /// the one just added.
        /// </summary>
        Vehicle AddVehicle(string model, float x)
        {
            Run("vehicle " + model + " " + x + " 0 0");
            return World.GetNearbyVehicles(new Vector3(x, 0, 0), 0.5f)[0];
        }

        /// <summary>
        /// Each control state is read through its own native hash. With the answer 1 queued the
        /// helper returns true, and the single logged call shows group 0 and control B sent as 45.
        /// </summary>
        [Theory]
        [InlineData(ControlState.Pressed, "0xF3A21BCD95725A4A")]
        [InlineData(ControlState.Released, "0x648EE3E7F38877DD")]
        [InlineData(ControlState.JustPressed, "0x580417101DDB492F")]
        [InlineData(ControlState.JustReleased, "0x50F940259D3841E6")]
        [InlineData(ControlState.DisabledJustPressed, "0x91AEF906BCA88877")]
        [InlineData(ControlState.DisabledJustReleased, "0x305C8DCD79DA8B0F")]
        [InlineData(ControlState.DisabledPressed, "0xE2587F8CBBD87B1D")]
        public void GampadAsksTheNativeOfTheStateOnGroupZero(ControlState state, string native)
        {
            Run("answer " + native + " 1");
            Assert.True(GTAVFunctions.Gampad(GameControl.B, state));
            Assert.Equal(new[] { "native " + native + "(0, 45) -> True" }, Lines("native"));
        }

        /// <summary>
        /// With no answer queued the native returns False. The hash logged is the just-pressed one,
        /// so that is the default state. DpadRight goes out as 74, and disabling logs a third
        /// argument of 1.
        /// </summary>
        [Fact]
        public void GampadReadsJustPressedByDefaultAndDisableControlDisablesTheControl()
        {
            Assert.False(GTAVFunctions.Gampad(GameControl.DpadRight));
            GTAVFunctions.DisableControl(GameControl.DpadRight);
            Assert.Equal(new[] { "native 0x580417101DDB492F(0, 74) -> False", "native DISABLE_CONTROL_ACTION(0, 74, 1)" }, Lines("native"));
        }

        /// <summary>
        /// Help text and blip names are each built from a format call with "STRING", then the
        /// string component, then the call that shows or applies it. The new blip is handle 2
        /// because the player ped holds 1. DrawText lands at 640,180 for 0.5,0.25, which matches a
        /// 1280 by 720 screen.
        /// </summary>
        [Fact]
        public void HelpTextBlipNamesAndTextGoToTheScreen()
        {
            GTAVFunctions.DisplayHelpTextThisFrame("Hi");
            Assert.Equal(new[] { "native _SET_TEXT_COMPONENT_FORMAT(\"STRING\")", "native _ADD_TEXT_COMPONENT_STRING(\"Hi\")", "native _DISPLAY_HELP_TEXT_FROM_STRING_LABEL(0, 0, 1, -1)" }, Lines("native"));

            GTAVFunctions.SetBlipName(World.CreateBlip(new Vector3()), "Home");
            Assert.Equal(new[] { "native 0xF9113A30DE5C6670(\"STRING\")", "native _ADD_TEXT_COMPONENT_STRING(\"Home\")", "native 0xBC38B49BCB83BC9B(blip 2)" }, Lines("native"));

            GTAVFunctions.DrawText("Hello", 0.5f, 0.25f, Color.Red, 0.5f, true, GTA.Font.Monospace);
            Assert.Equal(new[] { "text \"Hello\" at 640,180 scale 0.5 Monospace Red centered" }, Lines("text"));
        }

        /// <summary>
        /// DRAW_RECT always receives the centre and size as screen fractions. Row two starts at the
        /// top-left, so 0.25,0.25 moves by half of the 0.5 by 0.25 size to 0.5,0.375. Pixel rows
        /// divide by 1280 and 720, so row four's 100,0 with size 200 by 180 becomes centre
        /// (100+100)/1280 = 0.15625, (0+90)/720 = 0.125 and size 0.15625 by 0.25.
        /// </summary>
        [Theory]
        [InlineData(true, false, 0.5f, 0.5f, 0.25f, 0.5f, "0.5, 0.5, 0.25, 0.5")]
        [InlineData(false, false, 0.25f, 0.25f, 0.5f, 0.25f, "0.5, 0.375, 0.5, 0.25")]
        [InlineData(true, true, 640f, 360f, 320f, 180f, "0.5, 0.5, 0.25, 0.25")]
        [InlineData(false, true, 100f, 0f, 200f, 180f, "0.15625, 0.125, 0.15625, 0.25")]
        public void DrawRectTakesFractionsOrPixelsFromTheCentreOrTheTopLeft(bool fromCentre, bool pixels, float x, float y, float width, float height, string sent)
        {
            GTAVFunctions.DrawRect(x, y, width, height, Color.FromArgb(1, 2, 3), 200, fromCentre, pixels);
            Assert.Equal(new[] { "native DRAW_RECT(" + sent + ", 1, 2, 3, 200)" }, Lines("native"));
        }

        /// <summary>
        /// Only the three story models have names; any other model gives "???".
        /// </summary>
        [Theory]
        [InlineData("Michael", "Michael")]
        [InlineData("Franklin", "Franklin")]
        [InlineData("Trevor", "Trevor")]
        [InlineData("a_m_y_hipster_01", "???")]
        public void TheCharacterNameFollowsThePlayerModel(string model, string name)
        {
            Run("player 0 0 0 " + model);
            Assert.Equal(name, GTAVFunctions.getCharacterName());
        }

        /// <summary>
        /// GET_STREET_NAME_AT_COORD answers 0 as its result, with 1234 and 99 as its two out
        /// values. The first out value is the street hash passed to GET_STREET_NAME_FROM_HASH_KEY,
        /// and that native's queued answer is the name returned.
        /// </summary>
        [Fact]
        public void HashKeysAndStreetNamesComeFromTheGame()
        {
            Assert.Equal(225514697, GTAVFunctions.GetHashKey("PLAYER_ZERO"));
            Run("answer GET_STREET_NAME_AT_COORD 0,1234,99", "answer GET_STREET_NAME_FROM_HASH_KEY Vinewood");
            Assert.Equal("Vinewood", GTAVFunctions.getStreetName(new Vector3(1, 2, 3)));
            Assert.Contains("native GET_STREET_NAME_FROM_HASH_KEY(1234) -> \"Vinewood\"", Output());
        }

        /// <summary>
        /// The last native's answer, 7, is what Notify returns; the shake, the current character's
        /// phone sound set and the picture call come before it. With Lester and with tone and shake
        /// off, no sound or shake is logged. That second call sends the defaults "Sender",
        /// "Subject" and icon 1, where IconType.SAD went out as 4.
        /// </summary>
        [Fact]
        public void NotifyShowsTheMessageWithTheCharactersPictureAndReturnsTheGamesAnswer()
        {
            Run("player 0 0 0 Franklin", "answer 0x2ED7843F8F801023 7");
            Output();
            Assert.Equal(7, GTAVFunctions.Notify("Hi", "Lester", "Job", CHAR.CTOS, IconType.SAD));
            string shown = Output();
            Assert.Contains("native _ADD_TEXT_COMPONENT_STRING(\"Hi\")", shown);
            Assert.Contains("native SET_CONTROL_SHAKE(0, 1000, 10)", shown);
            Assert.Contains("sound Notification from Phone_SoundSet_Franklin", shown);
            Assert.Contains("native 0x1CCD9A37359072CF(\"CHAR_CTOS\", \"CHAR_CTOS\", 0, 4, \"Lester\", \"Job\")", shown);
            Assert.EndsWith("native 0x2ED7843F8F801023(False, True) -> 7", shown.Trim());

            GTAVFunctions.Notify("Quiet", Char: CHAR.Lester, MessageTone: false, ShakePad: false);
            string quiet = Output();
            Assert.DoesNotContain("sound", quiet);
            Assert.DoesNotContain("SET_CONTROL_SHAKE", quiet);
            Assert.Contains("(\"CHAR_LESTER\", \"CHAR_LESTER\", 0, 1, \"Sender\", \"Subject\")", quiet);
        }

        /// <summary>
        /// Indexing shown by the enum's integer value assumes the 34 CHAR values run from 0 in
        /// declaration order, with one notification each.
        /// </summary>
        [Fact]
        public void EveryCharacterHasItsPictureDictionary()
        {
            foreach (CHAR character in Enum.GetValues(typeof(CHAR)))
                GTAVFunctions.Notify("x", Char: character);
            string[] shown = Lines("0x1CCD9A37359072CF");
            Assert.Equal(34, shown.Length);
            Assert.Contains("\"CHAR_MARTIN\", \"CHAR_MARTIN\"", shown[(int)CHAR.Martin_Madrazo]);
            Assert.Contains("\"CHAR_CALIGULA\", \"CHAR_CALIGULA\"", shown[(int)CHAR.CALIGULA]);
        }

        /// <summary>
        /// Each SaveNewLocation appends the street name, then the position as a Vector3 initialiser
        /// with f suffixes and the heading, and notifies. The test assumes it starts with no
        /// Locations.txt or LogFile.log. A missing directory shows as an "Error: " notification for
        /// locations, while Log lets DirectoryNotFoundException escape.
        /// </summary>
        [Fact]
        public void LocationsAndLogLinesAreAppendedAndAFileThatCantBeWrittenIsReported()
        {
            Run("player 1.5 -2 3", "answer GET_STREET_NAME_FROM_HASH_KEY Vinewood");
            GTAVFunctions.SaveNewLocation();
            GTAVFunctions.SaveNewLocation();
            string entry = "\nVinewood\n\nnew Vector3(1.5f,-2f,3f)    Heading: 0f" + Environment.NewLine;
            Assert.Equal(entry + entry, File.ReadAllText("scripts/Locations.txt"));
            Assert.Equal(2, Lines("notification: New Location Added").Length);

            GTAVFunctions.SaveNewLocation("missing/Locations.txt");
            Assert.Single(Lines("notification: Error: "));

            GTAVFunctions.Log("started");
            GTAVFunctions.Log(42);
            string[] log = File.ReadAllLines("scripts/LogFile.log");
            Assert.Equal(2, log.Length);
            Assert.EndsWith(" : 42", log[1]);
            Assert.Throws<DirectoryNotFoundException>(() => GTAVFunctions.Log("lost", "missing/LogFile.log"));
        }

        /// <summary>
        /// With nothing queued no blip is found and the position stays zero. The value 8 answered
        /// for the hash native is passed to GET_NEXT_BLIP_INFO_ID as the blip kind to walk. The
        /// type answers are 2 for the first blip and 4 for the next, so the second blip, at (5, 6,
        /// 7), is the waypoint.
        /// </summary>
        [Fact]
        public void TheWaypointIsTheFirstBlipOfInfoTypeFour()
        {
            Waypoint none = GTAVFunctions.GetWaypoint();
            Assert.False(none.Found);
            Assert.Equal(Vector3.Zero, none.Position);

            Blip other = World.CreateBlip(new Vector3(1, 1, 1));
            Blip waypoint = World.CreateBlip(new Vector3(5, 6, 7));
            Run("answer 0x186E5D252FA50E7D 8", "answer GET_FIRST_BLIP_INFO_ID " + other.Handle, "answer GET_NEXT_BLIP_INFO_ID " + waypoint.Handle,
                "answer DOES_BLIP_EXIST 1", "answer GET_BLIP_INFO_ID_TYPE 2 4");
            Output();
            Waypoint found = GTAVFunctions.GetWaypoint();
            Assert.True(found.Found);
            Assert.Equal(new Vector3(5, 6, 7), found.Position);
            Assert.Equal(new[] { "native GET_NEXT_BLIP_INFO_ID(8) -> " + waypoint.Handle }, Lines("GET_NEXT_BLIP_INFO_ID"));
        }

        /// <summary>
        /// The answers 1 1 1 0 make the first call set extras 1 to 3 and stop at 4, with the chosen
        /// extra 2 set False and the others True. The second call uses 1 1 0, sets extras 1 and 2
        /// False and stops at 3. The queue is then empty, so ExtraExists gets False.
        /// </summary>
        [Fact]
        public void VehicleExtrasAreSetUpToTheFirstMissingOne()
        {
            Vehicle car = AddVehicle("asea", 0);
            Run("answer DOES_EXTRA_EXIST 1 1 1 0 1 1 0");
            Output();
            GTAVFunctions.SetVehicleExtra(car, 2);
            Assert.Equal(new[] { "native SET_VEHICLE_EXTRA(vehicle 2 (asea), 1, True)", "native SET_VEHICLE_EXTRA(vehicle 2 (asea), 2, False)", "native SET_VEHICLE_EXTRA(vehicle 2 (asea), 3, True)" }, Lines("SET_VEHICLE_EXTRA"));
            GTAVFunctions.SetVehicleExtra(car, 2, false, false);
            Assert.Equal(new[] { "native SET_VEHICLE_EXTRA(vehicle 2 (asea), 1, False)", "native SET_VEHICLE_EXTRA(vehicle 2 (asea), 2, False)" }, Lines("SET_VEHICLE_EXTRA"));
            Assert.False(GTAVFunctions.ExtraExists(car, 3));
        }

        /// <summary>
        /// GET_VEHICLE_TRAILER_VEHICLE first answers 0, which gives null even though the attached
        /// check says yes. It then answers 1 with the trailer's handle as the out value, which
        /// resolves to the same Vehicle object.
        /// </summary>
        [Fact]
        public void ATrailerIsFoundOnlyWhenTheGameReportsOneAttached()
        {
            Vehicle truck = AddVehicle("phantom", 0);
            Vehicle trailer = AddVehicle("trailers", 10);
            Assert.Null(GTAVFunctions.GetTrailer(truck));

            Run("answer IS_VEHICLE_ATTACHED_TO_TRAILER 1", "answer GET_VEHICLE_TRAILER_VEHICLE 0 1," + trailer.Handle);
            Assert.True(GTAVFunctions.IsTrailerAttached(truck));
            Assert.Null(GTAVFunctions.GetTrailer(truck));
            Assert.Same(trailer, GTAVFunctions.GetTrailer(truck));

            Output();
            GTAVFunctions.AttachTrailer(truck, trailer, 5f);
            Assert.Equal(new[] { "native ATTACH_VEHICLE_TO_TRAILER(vehicle 2 (phantom), vehicle 3 (trailers), 5)" }, Lines("native"));
        }

        /// <summary>
        /// The box spans the range on each axis: (1, 2, 3) with range 10 runs from (-9, -8, -7) to
        /// (11, 12, 13).
        /// </summary>
        [Fact]
        public void CopsAreLookedForInABoxAroundTheLocation()
        {
            Run("answer IS_COP_PED_IN_AREA_3D 1");
            Assert.True(GTAVFunctions.isCopInRange(new Vector3(1, 2, 3), 10));
            Assert.Equal(new[] { "native IS_COP_PED_IN_AREA_3D(-9, -8, -7, 11, 12, 13) -> True" }, Lines("native"));
        }

        /// <summary>
        /// The guard stands 6 units from the player, checked to three decimals, and gets a fight
        /// task with radius 500.
        /// </summary>
        [Fact]
        public void ThePlayerGetsTheNewModelAndABodyGuardJoinsThePlayersGroup()
        {
            GTAVFunctions.ChangePlayerModel(PedHash.Franklin);
            Assert.Equal("Franklin", GTAVFunctions.getCharacterName());

            Ped guard = GTAVFunctions.AddBodyGuard(PedHash.Trevor);
            Assert.Equal(6f, guard.Position.DistanceTo(Game.Player.Character.Position), 3);
            Assert.True(guard.IsInGroup && guard.NeverLeavesGroup && guard.AlwaysKeepTask);
            Assert.Single(Lines("ped 2 (Trevor) task: fight hated targets within 500"));
        }

        /// <summary>
        /// The first answer value is the result, and the next two are the screen fractions copied
        /// into the point. Without an answer the point stays PointF.Empty.
        /// </summary>
        [Fact]
        public void AWorldPointIsProjectedOnlyWhenTheGameSaysItIsOnScreen()
        {
            Assert.False(GTAVFunctions.World3DToScreen2d(new Vector3(1, 2, 3), out PointF hidden));
            Assert.Equal(PointF.Empty, hidden);
            Run("answer _WORLD3D_TO_SCREEN2D 1,0.25,0.75");
            Assert.True(GTAVFunctions.World3DToScreen2d(new Vector3(1, 2, 3), out PointF shown));
            Assert.Equal(new PointF(0.25f, 0.75f), shown);
        }

        /// <summary>
        /// The car is 10 units from the player and is drawn at scale 0.275. It is not drawn when
        /// occluded, when off screen, or with MaxDistance 10, so a distance equal to the limit
        /// counts as out of range. A location 40 units away is drawn at scale 0.125, and one 60
        /// units away is past MaxDistance 50.
        /// </summary>
        [Fact]
        public void TextOnAnEntityIsDrawnOnlyWhenSeenAndInRangeAndScaledByDistance()
        {
            Vehicle car = AddVehicle("asea", -2990);
            Run("player -3000 0 0", "answer _WORLD3D_TO_SCREEN2D 1,0.5,0.5");
            GTAVFunctions.DrawTextOnEntity(car, "Car", Vector3.Zero, Color.White);
            Assert.Equal(new[] { "text \"Car\" at 640,360 scale 0.275 Pricedown White" }, Lines("text"));

            car.IsOccluded = true;
            GTAVFunctions.DrawTextOnEntity(car, "Car", Vector3.Zero, Color.White);
            car.IsOccluded = false;
            car.IsOnScreen = false;
            GTAVFunctions.DrawTextOnEntity(car, "Car", Vector3.Zero, Color.White);
            car.IsOnScreen = true;
            GTAVFunctions.DrawTextOnEntity(car, "Car", Vector3.Zero, Color.White, MaxDistance: 10);
            Assert.Empty(Lines("text"));

            GTAVFunctions.DrawTextAtLocation(new Vector3(-3000, 40, 0), "Here", Vector3.Zero, Color.White, MaxDistance: 50);
            GTAVFunctions.DrawTextAtLocation(new Vector3(-3000, 60, 0), "There", Vector3.Zero, Color.White, MaxDistance: 50);
            Assert.Equal(new[] { "text \"Here\" at 640,360 scale 0.125 Pricedown White" }, Lines("text"));
        }

        /// <summary>
        /// The ped stands at (-2990, -3000, 0), and the offset (0, 0, 0.5) lands on x, giving
        /// -2989.5. An invisible ped makes no native call at all, not even the projection.
        /// </summary>
        [Fact]
        public void TextOnAPedGoesToItsBoneWithTheOffsetReordered()
        {
            Run("ped -2990 -3000 0", "answer _WORLD3D_TO_SCREEN2D 1,0.5,0.5");
            Ped ped = World.GetNearbyPeds(Game.Player.Character, 20)[0];
            Output();
            GTAVFunctions.DrawTextOnPed(ped, "Hi", new Vector3(0, 0, 0.5f), Color.White, ScaleByDistance: false);
            Assert.Contains("native _WORLD3D_TO_SCREEN2D(-2989.5, -3000, 0, out, out) -> True", Output());
            ped.IsVisible = false;
            GTAVFunctions.DrawTextOnPed(ped, "Hi", Vector3.Zero, Color.White);
            Assert.Empty(Lines("native"));
        }

        /// <summary>
        /// SpeechTimers is static, so it is cleared first to keep timers from other tests out. The
        /// asserted return sequence fixes how an off-screen call affects the count, and only four
        /// of the six calls draw the text.
        /// </summary>
        [Fact]
        public void SpeechCountsDownPerPedWhileItIsSeenAndThenStartsAfresh()
        {
            GTAVFunctions.SpeechTimers.Clear();
            Run("ped -2990 -3000 0", "answer _WORLD3D_TO_SCREEN2D 1,0.5,0.5");
            Ped ped = World.GetNearbyPeds(Game.Player.Character, 20)[0];
            Output();
            Func<bool> say = () => GTAVFunctions.DrawSpeechOnPed(ped, "Hey", Vector3.Zero, Color.White, 2);

            Assert.Equal(new[] { false, false }, new[] { say(), say() });
            ped.IsOnScreen = false;
            Assert.False(say());
            ped.IsOnScreen = true;
            Assert.Equal(new[] { false, true, false }, new[] { say(), say(), say() });
            Assert.Equal(4, Lines("text \"Hey\" at 640,360 scale 0.23").Length);
        }

        /// <summary>
        /// Turning on logs the new camera at the given position, rotated 90 about z with field of
        /// view 50, before the render call. Turning off stops rendering before every camera is
        /// destroyed, and the test checks that order.
        /// </summary>
        [Fact]
        public void ToggleCameraRendersANewCameraThenDestroysThemAll()
        {
            Camera camera = null;
            GTAVFunctions.ToggleCamera(ref camera, true, new Vector3(1, 2, 3));
            Assert.Equal(new[] { "camera 2 created at (1, 2, 3) rotation (0, 0, 90) fov 50", "native RENDER_SCRIPT_CAMS(1, 0, 2, 0, 0)" }, Lines(""));
            GTAVFunctions.ToggleCamera(ref camera, false);
            Assert.Equal(new[] { "native RENDER_SCRIPT_CAMS(0, 0, 2, 1, 1)", "all cameras destroyed" }, Lines(""));
        }
    }
}
