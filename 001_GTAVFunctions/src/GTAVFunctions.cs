/*
 * Static helpers that wrap game native calls for script mods: reading and disabling controls, help
 * text, notifications, blip names, on-screen rectangles and text, the waypoint, vehicle extras and
 * trailers, and spawning or swapping peds. The world-anchored text methods all go through
 * _DrawText, which projects a 3D point with World3DToScreen2d and hands the result to DrawText,
 * which scales it to pixels. DrawSpeechOnPed keeps per-ped countdowns in the shared static
 * SpeechTimers list, and each countdown drops by one on each call. ChangePlayerModel and
 * AddBodyGuard block the calling script with Script.Wait until their model loads.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;


namespace GTAV_Functions
{

    /// <summary>
    /// All members are static, and the only state is the SpeechTimers list, which every caller
    /// shares.
    /// </summary>
    public class GTAVFunctions
    {
        #region GTAVF Controls

        /// <summary>
        /// The switch only chooses which native function is called. The button supplies the control
        /// index, which is passed on control group 0. The result is whatever that native returns,
        /// and the default state is JustPressed.
        /// </summary>
        public static bool Gampad(GameControl button, ControlState Button_State = ControlState.JustPressed)
        {
            // Every ControlState value has a case below, so this starting value is always replaced
            // before the call.
            Hash hash = 0;
            switch (Button_State)
            {
                case ControlState.Pressed:
                    hash = (Hash)0xF3A21BCD95725A4A;
                    break;
                case ControlState.Released:
                    hash = (Hash)0x648EE3E7F38877DD;
                    break;
                case ControlState.JustPressed:
                    hash = (Hash)0x580417101DDB492F;
                    break;
                case ControlState.JustReleased:
                    hash = (Hash)0x50F940259D3841E6;
                    break;
                case ControlState.DisabledJustPressed:
                    hash = (Hash)0x91AEF906BCA88877;
                    break;
                case ControlState.DisabledJustReleased:
                    hash = (Hash)0x305C8DCD79DA8B0F;
                    break;
                case ControlState.DisabledPressed:
                    hash = (Hash)0xE2587F8CBBD87B1D;
                    break;
            }
            return Function.Call<bool>(hash, 0, (int)button);
        }

        /// <summary>
        /// Dissables the users control.
        /// </summary>
        /// <param name="button">The GameControl button.</param>
        public static void DisableControl(GameControl button)
        {
            // Uses control group 0, the same group that Gampad passes when it reads controls.
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)button, 1);
        }


        #endregion

        #region GTAVF HUD

        /// <summary>
        /// The three calls run in this order on every call. The middle native, which receives the
        /// text, is also used by SetBlipName and Notify.
        /// </summary>
        public static void DisplayHelpTextThisFrame(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, new InputArgument[] {"STRING"});
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, new InputArgument[] {text});
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, new InputArgument[] { 0, 0, 1, -1 });
        }

        /// <summary>
        /// Changes the name of a Blip on the MiniMap
        /// </summary>
        /// <param name="blip">Blip to change.</param>
        /// <param name="Text">Name of Blip</param>
        public static void SetBlipName(Blip blip, string text)
        {
            // Follows the same three-step pattern as DisplayHelpTextThisFrame with the same middle
            // call for the text, but the last call is given the blip.
            Function.Call((Hash)0xF9113A30DE5C6670, new InputArgument[] {"STRING"});
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, new InputArgument[] {text});
            Function.Call((Hash)0xBC38B49BCB83BC9B, new InputArgument[] {blip});
        }

        /// <summary>
        /// Basic Draw Text
        /// </summary>
        /// <param name="Text">Text to display</param>
        /// <param name="X">X position of text on screen</param>
        /// <param name="Y">Y position of text on screen</param>
        /// <param name="Scale">size of the text to draw</param>
        /// <param name="Colour">Colour of text</param>
        /// <param name="font">Font of text</param>
        /// <param name="Centered"></param>
        public static void DrawText(string Text, float X, float Y, Color Colour, float Scale = 1.0f, bool Centered = false, GTA.Font font = GTA.Font.Pricedown)
        {
            // X and Y are multiplied by the screen size and rounded to whole pixels. For example,
            // if UI.WIDTH were 1280, an X of 0.5 would give 640. _DrawText passes projected screen
            // fractions here.
            int screen_w = Convert.ToInt32(Math.Round(UI.WIDTH * X));
            int screen_h = Convert.ToInt32(Math.Round(UI.HEIGHT * Y));
            new UIText(Text, new Point(screen_w, screen_h), Scale, Colour, font, Centered).Draw();
        }

        #endregion

        #region gta formatting

        /// <summary>
        /// Name of the character in the model.
        /// </summary>
        /// <returns>Returns the name in the model.</returns>
        /// 
        public static string getCharacterName()
        {
            // Compares the current model hash with the three player model hashes. It returns "???"
            // for any other model, such as one set by ChangePlayerModel. Notify builds its sound
            // set name from this result.
            Ped player = Game.Player.Character;
            string playername = "???";
            if (player.Model.Hash == GetHashKey("PLAYER_ZERO")) { playername = "Michael"; } 
            else if (player.Model.Hash == GetHashKey("PLAYER_ONE")) { playername = "Franklin"; } 
            else if (player.Model.Hash == GetHashKey("PLAYER_TWO")) { playername = "Trevor"; }
            return playername;
        }

        /// <summary>
        /// Asks the game for the hash of a name. getCharacterName compares these hashes against
        /// Model.Hash.
        /// </summary>
        public static int GetHashKey(string value)
        {
            return Function.Call<int>(Hash.GET_HASH_KEY, value);
        }

        public static string getStreetName(Vector3 pos)
        {
            OutputArgument road = new OutputArgument();
            OutputArgument junk = new OutputArgument();
            // The native fills two output arguments. Only the first one is turned into a street
            // name, and the second is discarded.
            Function.Call(Hash.GET_STREET_NAME_AT_COORD, pos.X, pos.Y, pos.Z, road, junk);
            return Function.Call<string>(Hash.GET_STREET_NAME_FROM_HASH_KEY, road.GetResult<int>());
        }

        /// <summary>
        ///   Please seperate words in method name using Icon_Type e.g Notify("message", IconType.Right_Jumping_Arrow)" This is a behaviour of GTA scripting.
        /// </summary>
        /// <param name="Message">Message Content</param>
        /// <param name="Sender">Sender</param>
        /// <param name="Subject">Subject</param>
        /// <param name="Char">Registered CHARACTERS on Cellphone</param>
        /// <param name="Icon_Type">IconType</param>
        /// <param name="MessageTone">Having Notification Tone</param>
        /// <param name="ShakePad">Shaking pad when getting Notification</param>
        public static int Notify(string Message, string Sender = "Sender", string Subject = "Subject", CHAR Char = CHAR.Default, IconType Icon_Type = IconType.Chat_Box, bool MessageTone = true, bool ShakePad = true)
        {            
            // Char is cast to int and used as an index into this list, so the order must match the
            // CHAR enum. For example, Default (0) selects CHAR_DEFAULT and Martin_Madrazo (30)
            // selects CHAR_MARTIN. A CHAR value outside 0 to 33 throws ArgumentOutOfRangeException
            // at the lookup.
            List<string> dictionnaries = new List<string>() {
                "CHAR_DEFAULT",
                "CHAR_FACEBOOK",
                "CHAR_SOCIAL_CLUB",
                "CHAR_CARSITE",
                "CHAR_BOATSITE",
                "CHAR_BANK_MAZE",
                "CHAR_BANK_FLEECA",
                "CHAR_BANK_BOL",
                "CHAR_MINOTAUR",
                "CHAR_EPSILON",
                "CHAR_MILSITE",
                "CHAR_CARSITE2",
                "CHAR_DR_FRIEDLANDER",
                "CHAR_BIKESITE",
                "CHAR_LIFEINVADER",
                "CHAR_PLANESITE",
                "CHAR_MICHAEL",
                "CHAR_FRANKLIN",
                "CHAR_TREVOR",
                "CHAR_SIMEON",
                "CHAR_RON",
                "CHAR_JIMMY",
                "CHAR_LESTER",
                "CHAR_DAVE",
                "CHAR_CHOP",
                "CHAR_DEVIN",
                "CHAR_AMANDA",
                "CHAR_TRACEY",
                "CHAR_STRETCH",
                "CHAR_WADE",
                "CHAR_MARTIN",
                "CHAR_CTOS",
                "CHAR_AIDENPEARCE",
                "CHAR_CALIGULA"
            };

            // The message goes through the same text-passing native as the help text. It is set
            // before the picture call, and the draw call at the end produces the returned int.
            Function.Call((Hash)0x202709F4C58A0424, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, Message);
            if (ShakePad)
                Function.Call(Hash.SET_CONTROL_SHAKE,0, 1000, 10);
        
            // The sound set name is built from getCharacterName, for example
            // Phone_SoundSet_Michael. With any other model it becomes Phone_SoundSet_???.
            if (MessageTone)
                Game.PlaySound("Notification", "Phone_SoundSet_"+getCharacterName());

            // The same string fills both of the first two arguments of the picture call. Icon_Type
            // is passed as its int value, so Email gives 2.
            string dictionnary = dictionnaries[(int)Char];

            Function.Call((Hash)0x1CCD9A37359072CF, 
                                      new InputArgument[] { dictionnary, dictionnary, 0, (int)Icon_Type, Sender, Subject });
            return Function.Call<int>((Hash)0x2ED7843F8F801023, false, true);
        }
        #endregion

        #region Logging

        /// <summary>
        /// Appends the street name and a ready-to-paste Vector3 line with the heading to the file,
        /// then shows a notification. Any exception from opening or writing is caught and shown as
        /// a notification instead of being thrown to the caller.
        /// </summary>
        public static void SaveNewLocation(string FileName = @".\scripts\Locations.txt")
        {
            Ped player = Game.Player.Character;
        
            string NewText = "\n" + getStreetName(player.Position);
            // The floats are concatenated using the current culture. Under a culture with a comma
            // decimal separator, a value like 12.5 is written as 12,5f.
            NewText += "\n\nnew Vector3(" + player.Position.X + "f," + player.Position.Y + "f," + player.Position.Z + "f)    Heading: " + player.Heading + "f";

            try
            {
                // The true argument opens the file in append mode and creates it if it is missing.
                // Existing lines are kept.
                System.IO.StreamWriter file = new System.IO.StreamWriter(FileName, true);
                file.WriteLine(NewText);
                file.Close();
                UI.Notify("New Location Added");
            }
            catch (Exception e)
            {
                UI.Notify("Error: " + e.Message);
            }
  
        }

        /// <summary>
        /// Writes one line per call, prefixed with DateTime.Now in the current culture's format.
        /// The relative path resolves against the current directory. Unlike SaveNewLocation, this
        /// method catches nothing, so a missing scripts folder throws to the caller.
        /// </summary>
        public static void Log(object message, string LogFile = ".\\scripts\\LogFile.log")
        {
            File.AppendAllText(LogFile, DateTime.Now + " : " + message + Environment.NewLine);
        }
        #endregion

        #region World Functions
        /// <summary>
        /// Returns weather there is a waypoint and if so returning the position.
        /// </summary>
        /// <returns>Returns weather a waypoint has been found and returns the location of the waypoint.</returns>
        /// 
        public static Waypoint GetWaypoint()
        {
            // Walks the blips of the sprite id returned by the first native and stops at the first
            // one whose info type is 4. If none is found, Found stays false and Position stays the
            // zero vector.
            int waypoint = Function.Call<int>((Hash)0x186E5D252FA50E7D);
            bool found = false;
            Vector3 position = new Vector3();
            int blipIterator = Function.Call<int>(Hash.GET_FIRST_BLIP_INFO_ID, waypoint); 
            // The loop ends at the first handle that does not exist, which covers both an empty
            // list and the end of the walk.
            while (Function.Call<int>(Hash.DOES_BLIP_EXIST, blipIterator) != 0)
            { 
                if (Function.Call<int>(Hash.GET_BLIP_INFO_ID_TYPE, blipIterator) == 4)
                {
                    found = true;
                    position = new Blip(blipIterator).Position;
                    break; //stop looping once we find it
                }
                // The next call takes the same sprite id as the first call, and the walk continues
                // from where the game left off.
                blipIterator = Function.Call<int>(Hash.GET_NEXT_BLIP_INFO_ID, waypoint); 
            }
            return new Waypoint(position, found);
        }


        #endregion

        #region Vehicle Functions

        /// <summary>
        /// Walks extra IDs 1 to 9 and stops at the first one that does not exist, so extras after a
        /// gap are never set. With ClearOthers, extraID is sent false and every other existing
        /// extra is sent true. For example, extraID 2 on a vehicle with extras 1 to 3 sends 1 true,
        /// 2 false, 3 true.
        /// </summary>
        public static void SetVehicleExtra(Vehicle veh, int extraID, bool OnOff = true, bool ClearOthers = true)
        {
            bool _onOff = OnOff;
            for (int I = 1; I < 10; I++)
            {
                if (ExtraExists(veh, I) == false)
                {
                    break;
                }
                else
                {         
                   // Without ClearOthers, _onOff keeps OnOff and is sent to every existing extra
                   // in the loop, and extraID is not used at all.
                   if (ClearOthers == true)
                        _onOff = (extraID == I) ? false : true;

                   Function.Call(Hash.SET_VEHICLE_EXTRA, veh, I, _onOff);                      
                }
            }
        }

        public static bool ExtraExists(Vehicle Veh, int ExtraID)
        {
            return Function.Call<bool>(Hash.DOES_EXTRA_EXIST, Veh, ExtraID);
        }

        public static bool IsTrailerAttached(Vehicle v)
        {
            return Function.Call<bool>(Hash.IS_VEHICLE_ATTACHED_TO_TRAILER, v);
        }

        /// <summary>
        /// Returns null unless the vehicle reports an attached trailer and the trailer native also
        /// succeeds in filling the output argument.
        /// </summary>
        public static Vehicle GetTrailer(Vehicle DriverVehicle)
        {
            Vehicle Trailer = null;

            if (IsTrailerAttached(DriverVehicle))
            {
                OutputArgument argument = new OutputArgument();
                if (Function.Call<bool>(Hash.GET_VEHICLE_TRAILER_VEHICLE, DriverVehicle, argument))
                {
                    Trailer = argument.GetResult<Vehicle>();
                }
            }
            return Trailer;
        }

        public static void AttachTrailer(GTA.Vehicle vehicle, GTA.Vehicle trailer, float range)
        {
            Function.Call(Hash.ATTACH_VEHICLE_TO_TRAILER, vehicle, trailer, range);
        }

        #endregion

        #region Ped Functions

        public static bool isCopInRange(Vector3 Location, float Range)
        {
            // The search area is an axis-aligned box reaching Range along each axis, not a sphere.
            // For example, Range 10 around (0,0,0) checks (-10,-10,-10) to (10,10,10), so a corner
            // point about 17.3 away still counts.
            return Function.Call<bool>(Hash.IS_COP_PED_IN_AREA_3D, Location.X - Range, Location.Y - Range, Location.Z - Range, Location.X + Range, Location.Y + Range, Location.Z + Range);
        }

        /// <summary>
        /// Changes the Model of the Player.
        /// </summary>
        /// <param name="pedModel">Model hash.</param>
        /// <returns>Changes Player's pedModel.</returns>
        public static void ChangePlayerModel(PedHash pedModel)
        {
            // Requests the model with a 500 ms timeout. Only if the model is in the game files and
            // valid does it wait in 100 ms steps until the model loads, swap the player, and apply
            // default components. The model is marked as no longer needed on both paths.
            Model playerModel = new Model(pedModel);

            playerModel.Request(500);

            if (playerModel.IsInCdImage && playerModel.IsValid)
            {
                while (!playerModel.IsLoaded)
                    GTA.Script.Wait(100);

                Function.Call(Hash.SET_PLAYER_MODEL, Game.Player, playerModel.Hash);
                // Game.Player.Character is read after SET_PLAYER_MODEL, so the default variation
                // goes to the character that exists after the swap.
                Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character.Handle);
            }

            playerModel.MarkAsNoLongerNeeded();
        }

        /// <summary>
        /// Creates a Ped to follow the Player and fight anyone that attacks the player.
        /// </summary>
        /// <param name="BodyGuard">Hash of Ped Model</param>
        public static GTA.Ped AddBodyGuard(PedHash BodyGuard)
        {
            // Loads the model the same way as ChangePlayerModel, but the create call sits outside
            // the if, so it runs whatever the check returned. The ped spawns within 6 units of the
            // player and joins the player's current group.
            Model BGuard = new Model(BodyGuard);

            BGuard.Request(500);

            if (BGuard.IsInCdImage && BGuard.IsValid)
            {
                while (!BGuard.IsLoaded)
                    GTA.Script.Wait(100);
            }

            GTA.Ped tempPed = World.CreatePed(BGuard, Game.Player.Character.Position.Around(6));
            Game.Player.Character.CurrentPedGroup.Add(tempPed, false);

            tempPed.NeverLeavesGroup = true;
            // Existing tasks are cleared before the fight task is given, and AlwaysKeepTask is set
            // afterwards. The 500 passed to FightAgainstHatedTargets is its radius.
            tempPed.Task.ClearAllImmediately();
            tempPed.Task.FightAgainstHatedTargets(500);
            tempPed.AlwaysKeepTask = true;
            BGuard.MarkAsNoLongerNeeded();
            return tempPed;
        }

        #endregion

        #region DRAWING
        /// <summary>
        /// Returns the native's flag. On success, screenPos holds the projected screen position. On
        /// failure it is (0,0), and _DrawText relies on that value to skip drawing.
        /// </summary>
        public static bool World3DToScreen2d(Vector3 pos, out PointF screenPos)
        {
            OutputArgument screen_x = new OutputArgument();
            OutputArgument screen_y = new OutputArgument();

            bool _result = Function.Call<bool>(Hash._WORLD3D_TO_SCREEN2D, pos.X, pos.Y, pos.Z, screen_x, screen_y);

            if (_result)
            {
                screenPos = new PointF(screen_x.GetResult<float>(), screen_y.GetResult<float>());
                return _result;
            }
            screenPos = new PointF();
            return _result;
        }

        /// <summary>
        /// Draws a rect with the parameters specified
        /// </summary>
        /// <param name="x">X coord of the rect to draw</param>
        /// <param name="y">Y coord of the rect to draw</param>
        /// <param name="width">Width of the rect to draw</param>
        /// <param name="height">Height of the rect to draw</param>
        /// <param name="color">Color of the rect to draw</param>
        /// <param name="alpha">Alpha of the rect</param>
        /// <param name="DrawFromCenter">Should the drawing be done from the center or from the top left?</param>
        /// <param name="UsePixelValues">Use Pixel values. (larger numbers)</param>
        public static void DrawRect(float x, float y, float width, float height, Color color, int alpha, bool DrawFromCenter = true, bool UsePixelValues = false)
        {
            // The divisors default to 1, so input is used as-is as screen fractions. With
            // UsePixelValues they become UI.WIDTH and UI.HEIGHT. For example, if the width were
            // 1280, x 100 with width 200 and DrawFromCenter false gives a center of 200, then
            // 200/1280 = 0.15625.
            int widthDivisor = UsePixelValues ? UI.WIDTH : 1;
            int heightDivisor = UsePixelValues ? UI.HEIGHT : 1;
            if (!DrawFromCenter)
            {
                // Without DrawFromCenter, the top-left point is moved to the center, because
                // DRAW_RECT receives x and y as a center. The shift happens in the caller's units
                // before dividing, so it works for both pixel and fraction input.
                x += width / 2f;
                y += height / 2f;
            }
            x = x / widthDivisor;
            y = y / heightDivisor;
            width = width / widthDivisor;
            height = height / heightDivisor;
            Function.Call(Hash.DRAW_RECT, x, y, width, height, color.R, color.G, color.B, alpha);
        }

        /// <summary>
        /// Draws text attached to a Vehicle/NPC etc.
        /// </summary>
        /// <param name="entity">The Vehicle/NPC to attach the text to</param>
        /// <param name="text">The text to draw</param>
        /// <param name="offset">The offset of the drawing</param>
        /// <param name="maxDistance">Maximum distance of the player to the entity</param>
        /// <param name="scaleByDistance">Should the Scale be divided by the distance automatically?</param>
        /// <param name="scale">Scale of the text</param>
        /// <param name="centered"></param>
        /// <param name="font"></param>
        /// <param name="Colour"></param>
        public static void DrawTextOnEntity(GTA.Entity entity, string text, Vector3 offset, Color Colour, float MaxDistance = 50, bool ScaleByDistance = true, float Scale = 0.23f, bool Centered = false, GTA.Font font = GTA.Font.Pricedown)
        {
            // Draws only when the entity is on screen, not occluded, and within MaxDistance of the
            // player. The offset is added in world axes and does not turn with the entity.
            if (entity.IsOnScreen && !entity.IsOccluded && Game.Player.Character.IsInRangeOf(entity.Position, MaxDistance))
            {
                _DrawText(entity.Position + offset, text, Colour, MaxDistance, ScaleByDistance, Scale, Centered, font);
            }
        }

        /// <summary>
        /// Draws text attached to a ped
        /// </summary>
        /// <param name="ped">Ped to attach the text to</param>
        /// <param name="text">The text to draw</param>
        /// <param name="offset">The offset of the drawing</param>
        /// <param name="boneindex">The index of the bone to attach the text to</param>
        /// <param name="maxDistance">Maximum distance of the player to the ped</param>
        /// <param name="scaleByDistance">Should the Scale be divided by the distance automatically?</param>
        /// <param name="scale">Scale of the text</param>
        /// <param name="centered"></param>
        /// <param name="Colour"></param>
        public static void DrawTextOnPed(GTA.Ped ped, string text, GTA.Math.Vector3 offset, Color Colour, float MaxDistance = 50, GTA.Bone PedBone = Bone.IK_Head, bool ScaleByDistance = true, float Scale = 0.23f, bool Centered = false, GTA.Font font = GTA.Font.Pricedown)
        {
            if (ped.IsOnScreen && !ped.IsOccluded && ped.IsVisible && Game.Player.Character.IsInRangeOf(ped.Position, MaxDistance))
            {                
                // The offset components are reordered Z, Y, X before being passed as the bone
                // offset. For example, an offset of (0, 0, 0.3) is passed as (0.3, 0, 0).
                _DrawText(ped.GetBoneCoord(PedBone, new Vector3(offset.Z, offset.Y, offset.X)), text, Colour, MaxDistance, ScaleByDistance, Scale, Centered, font);
            }
        }

        /// <summary>
        /// Draws text attached to a ped
        /// </summary>
        /// <param name="ped">Ped to attach the speech to</param>
        /// <param name="speech">The text to say</param>
        /// <param name="offset">The offset of the drawing</param>
        /// <param name="boneindex">The index of the bone to attach the speech to</param>
        /// <param name="maxDistance">Maximum distance of the player to the ped</param>
        /// <param name="scale">Scale of the speech</param>
        /// <param name="centered"></param>
        /// <param name="Colour"></param>
        /// <param name="Time"></param>
        public static bool DrawSpeechOnPed(GTA.Ped ped, string speech, GTA.Math.Vector3 offset, Color Colour, int Time, float MaxDistance = 50, GTA.Bone PedBone = Bone.IK_Head, float Scale = 0.23f, bool Centered = false, GTA.Font font = GTA.Font.Pricedown)
        {
            // Keeps one countdown per ped handle in SpeechTimers. For example, with Time 2 the
            // calls return false, false, false and then true: the first adds the timer, the next
            // two count 2 to 1 and 1 to 0, and the fourth removes it. Text is drawn on the first
            // three calls only, and a fifth call starts a fresh countdown. Calls made while the
            // ped is hidden or out of range neither draw nor count down.
            bool _return = false;
            if (ped.IsOnScreen && !ped.IsOccluded && ped.IsVisible && Game.Player.Character.IsInRangeOf(ped.Position, MaxDistance))
            {
                bool HasTimer = false;
                // The empty-list branch below does the same work as the not-found branch after the
                // loop.
                if (SpeechTimers.Count > 0)
                {
                    bool Found = false;
                    for (int i = 0; i < SpeechTimers.Count; i++)
                    {
                        if (SpeechTimers[i].PedHandle == ped.Handle)
                        {
                            Found = true;
                            if (SpeechTimers[i].Time > 0)
                            {
                                SpeechTimers[i].Time--;
                                HasTimer = true;
                                _return = false;
                            }
                            else
                            {
                                // Removing an entry and breaking straight away keeps the loop
                                // index valid. This is the only place a timer is removed.
                                SpeechTimers.RemoveAt(i);
                                _return = true;
                            }
                            break;
                        }
                    }
                    if (!Found)
                    {
                        SpeechTimer tmp = new SpeechTimer();
                        tmp.PedHandle = ped.Handle;
                        tmp.Time = Time;
                        SpeechTimers.Add(tmp);
                        HasTimer = true;
                        _return = false;
                    }
                }
                else
                {
                    SpeechTimer tmp = new SpeechTimer();
                    tmp.PedHandle = ped.Handle;
                    tmp.Time = Time;
                    SpeechTimers.Add(tmp);
                    HasTimer = true;
                    _return = false;
                }

                // Speech is always drawn at the fixed Scale, because false is passed for scaling
                // by distance.
                if (HasTimer)
                    _DrawText(ped.GetBoneCoord(PedBone, new Vector3(offset.Z, offset.Y, offset.X)), speech, Colour, MaxDistance, false, Scale, Centered, font);
            }
            return _return;
        }

        /// <summary>
        /// Draws text at a specifc location.
        /// </summary>
        /// <param name="Location">The Location to draw the text</param>
        /// <param name="Text">The text to draw</param>
        /// <param name="Offset">The offset of the drawing</param>
        /// <param name="MaxDistance">Maximum distance of the player to location</param>
        /// <param name="ScaleByDistance">Should the Scale be divided by the distance automatically?</param>
        /// <param name="Scale">Scale of the text</param>
        /// <param name="Centered"></param>
        /// <param name="Colour"></param>
        public static void DrawTextAtLocation(Vector3 Location, string Text, Vector3 Offset, Color Colour, float Scale = 0.23f, float MaxDistance = 50, bool ScaleByDistance = true, bool Centered = false, GTA.Font font = GTA.Font.Pricedown)
        {
            // Only distance is checked here, with no on-screen or occlusion test. Whether anything
            // shows is left to the projection check in _DrawText.
            if (Game.Player.Character.IsInRangeOf(Location, MaxDistance))
                _DrawText(Location + Offset, Text, Colour, MaxDistance, ScaleByDistance, Scale, Centered, font);
        }

        /// <summary>
        /// With scaleByDistance, the given scale is replaced by ((maxDistance + 15) - distance) /
        /// (maxDistance * 4). For example, with maxDistance 50, text 10 away gets 55/200 = 0.275
        /// and text 50 away gets 15/200 = 0.075. A point that fails to project yields (0,0), and
        /// nothing is drawn for it.
        /// </summary>
        private static void _DrawText(Vector3 v3, string text, Color colour, float maxDistance, bool scaleByDistance, float scale, bool centered, GTA.Font font)
        {
            PointF origin_pos;
            World3DToScreen2d(v3, out origin_pos);
            if (scaleByDistance)
                scale = ((maxDistance + 15) - v3.DistanceTo(Game.Player.Character.Position)) / (maxDistance * 4);
            if (origin_pos != new PointF(0, 0))
                GTAVFunctions.DrawText(text, origin_pos.X, origin_pos.Y, colour, scale, centered, font);
        }

        /// <summary>
        /// Turning on creates a camera at Position with rotation (0,0,90) and a field of view of
        /// 50, stores it in the caller's variable, then renders script cameras. Turning off reads
        /// camera.Handle, so a null camera throws there, and then every script camera is destroyed.
        /// </summary>
        public static void ToggleCamera(ref Camera camera, bool OnOff, GTA.Math.Vector3 Position = new Vector3())
        {
            if (OnOff)
            {
                camera = World.CreateCamera(Position, new Vector3(0, 0, 90), 50);
                Function.Call(Hash.RENDER_SCRIPT_CAMS, 1, 0, camera.Handle, 0, 0);
            }
            else
            {
                Function.Call(Hash.RENDER_SCRIPT_CAMS, 0, 0, camera.Handle, 1, 1);
                World.DestroyAllCameras();
            }
        }
        #endregion

       
       /// <summary>
       /// One countdown entry: PedHandle matches the ped by handle, and Time counts the remaining
       /// DrawSpeechOnPed calls that still draw before removal.
       /// </summary>
       public class SpeechTimer
       {
        public int Time;
        public int PedHandle;
       }

       /// <summary>
       /// Entries are added only when no entry has the same handle, so each ped has at most one.
       /// Entries for peds that are never drawn again stay in the list.
       /// </summary>
       public static List<SpeechTimer> SpeechTimers = new List<SpeechTimer>();
    }

    /// <summary>
    /// The values index Notify's dictionary list by position, so they must stay 0 to 33 in the
    /// list's order.
    /// </summary>
    public enum CHAR
    {
        Default = 0,
        Facebook = 1,
        Social_Club = 2,
        Super_Auto = 3,
        Boat_Site = 4,
        Maze_Bank = 5,
        Fleeca_Bank = 6,
        Bank_Bell = 7,
        Minotaur = 8,
        Epsilon = 9,
        Warstock = 10,
        Legendary_Motors = 11,
        Dr_Freidlander = 12,
        P_M_Logo = 13,
        Lifeinvader = 14,
        Plane_Site = 15,
        Michael = 16,
        Franklin = 17,
        Trevor = 18,
        Simeon = 19,
        Ron = 20,
        Jimmy = 21,
        Lester = 22,
        Dave_Norton = 23,
        Chop = 24,
        Devin_Weston = 25,
        Amanda = 26,
        Tracey = 27,
        Stretch = 28,
        Wade = 29,
        Martin_Madrazo = 30,
        CTOS = 31,
        AIDENPEARCE = 32,
        CALIGULA = 33,
    }

    /// <summary>
    /// Used only by Gampad's switch to choose a native. These numbers are never sent to the game.
    /// </summary>
    public enum ControlState
    {
        Pressed = 0,
        Released = 1,
        JustPressed = 2,
        JustReleased = 3,
        DisabledJustPressed = 4,
        DisabledJustReleased = 5,
        DisabledPressed = 6
    }

    /// <summary>
    /// The values are cast to int and sent to the game as control indexes by Gampad and
    /// DisableControl, so changing a number changes which control is read.
    /// </summary>
    public enum GameControl
    {
        A = 18,
        B = 45,
        X = 22,
        Y = 23,
        LeftBumper = 37,
        RightBumper = 44,
        LeftTrigger = 10,
        RightTrigger = 11,
        LeftStickPressed = 28,
        RightStickPressed = 29,
        Select = 0,
        DpadLeft = 15,
        DpadRight = 74,
        DpadUp = 27,
        DpadDown = 19,
        LeftStick_Left = 34,
        LeftStick_Right = 9,
        LeftStick_Up = 32,
        LeftStick_Down = 8,
        RightStick_Left = 5,
        RightStick_Right = 1,
        RightStick_Up = 3,
        RightStick_Down = 2,
    }

    /// <summary>
    /// Notify casts the value to int and passes it to its final native. The number 6 has no name
    /// here.
    /// </summary>
    public enum IconType
    {
        Chat_Box = 1,
        Email = 2,
        Add_Friend_Request = 3,
        SAD = 4,
        DUMMY = 5,
        Right_Jumping_Arrow = 7,
        RP_Icon = 8,
        Cash_Icon = 9
    }
}
