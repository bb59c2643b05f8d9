/*
 * Runs a phone-driven game script: it registers a set of phone contacts, and selecting one either
 * plays a scripted story call or triggers an in-world effect such as a blackout, alarms, traffic
 * changes, money or exploding trains. Two tick handlers share the state. OnTick keeps the phone
 * list updated, picks the player label, rebuilds the notification strings and reloads the called
 * flags from marker files on disk. Ctos_Centers keeps the center map blips alive and switches the
 * connection flag ncs on or off as the player moves near or away from a center. Every hack reads
 * the called flags, ncs, bout and its own busy flag, in a fixed order, before it acts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;

using GTA;
using GTA.Native;
using GTA.Math;
using GTAV_Functions;

using iFruitContacts;

namespace HackMod05a
{
    /// <summary>
    /// A single script object owns all the state. Every phone callback and both tick handlers run
    /// on it and read and write the same private fields declared at the bottom of the class.
    /// </summary>
    public class ExampleScript : GTA.Script
    {
        /// <summary>
        /// Holds every contact added in the constructor; OnTick calls Update on it each tick, so
        /// the contacts and their Selected callbacks depend on that per-tick call.
        /// </summary>
        iFruitContactCollection contactList;
        /// <summary>
        /// One shared generator is reused by Money and SystemKey, so draws made close together come
        /// from one sequence instead of repeating seeds.
        /// </summary>
        Random rnd = new Random();
        /// <summary>
        /// Wires up the tick handlers, loads the ini, then builds the contact list; each contact's
        /// Selected handler calls one method of this class.
        /// </summary>
        public ExampleScript()
        {
            // Handlers run in subscription order, so on each tick OnTick (contact update, labels,
            // flag files) runs before Ctos_Centers (blips and connection state).
            this.Tick += OnTick;
            this.Tick += Ctos_Centers;
            // Must run before the contacts are built, because it sets index and the first eleven
            // contacts take their slot from index plus an offset.
            LoadSettings(@".\scripts\HackMod05a.ini");
            contactList = new iFruitContactCollection();
            // The slot is index plus a fixed offset; with the ini key missing, index is -1, so
            // Aiden lands on 30, Lester on 28 and BadBoy177 on 29.
            iFruitContact item = new iFruitContact("Aiden Pearce", index + 31);
            // The parent and selected arguments are ignored; each callback just invokes its
            // method, so any waiting inside that method happens inside the callback.
            item.Selected += (parent, selected) =>
            {
                CallAiden();
            };
            contactList.Add(item);

            // Lester takes offset 29, below Aiden's 31, so the offsets do not follow the order in
            // which contacts are added to the list.
            item = new iFruitContact("Lester", index + 29);
            item.Selected += (parent, selected) =>
            {
                CallLester();
            };
            contactList.Add(item);

            item = new iFruitContact("BadBoy177", index + 30);
            item.Selected += (parent, selected) =>
            {
                CallBadBoy();
            };
            contactList.Add(item);

            // Blackout and the hacks that follow use offsets 32 to 39 in the order they are added.
            item = new iFruitContact("Blackout", index + 32);
            item.Selected += (parent, selected) =>
            {
                blackout();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack Traffic Lights", index + 33);
            item.Selected += (parent, selected) =>
            {
                traffic();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack Civillian Bank", index + 34);
            item.Selected += (parent, selected) =>
            {
                Money();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack Text Service", index + 35);
            item.Selected += (parent, selected) =>
            {
                HackMess();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack Call", index + 36);
            item.Selected += (parent, selected) =>
            {
                HackCall();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack Heli", index + 37);
            item.Selected += (parent, selected) =>
            {
                HackHeli();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack Alarms", index + 38);
            item.Selected += (parent, selected) =>
            {
                TripAlarm();
            };
            contactList.Add(item);

            item = new iFruitContact("Hack System Key", index + 39);
            item.Selected += (parent, selected) =>
            {
                SystemKey();
            };
            contactList.Add(item);

            // Unlike the contacts above, this slot is the literal 40 and is not shifted by index,
            // so changing Index in the ini moves every contact except this one and Hack Metro.
            item = new iFruitContact("Hack Trains", 40);
            item.Selected += (parent, selected) =>
            {
                TrainHack();
            };
            contactList.Add(item);

            // Fixed slot 41, also independent of index.
            item = new iFruitContact("Hack Metro", 41);
            item.Selected += (parent, selected) =>
            {
                MetroHack();
            };
            contactList.Add(item);
        }
        /// <summary>
        /// Blows up nearby metro trains, but only when all three story contacts have been called,
        /// the player is connected, no metro hack is already running and no blackout is active.
        /// </summary>
        void MetroHack()
        {
            // Unlike the other hacks, which need any one call, this one needs all three flags, so
            // calling only Lester, for example, leads to the no-permission branch.
            if (AidenCalled && BadBoyCalled && LesterCalled)
            {
                if (ncs)
                {
                    // Here the busy flag is checked before the blackout flag, the reverse of the
                    // other hacks, and the two branches report different messages from theirs.
                    if(!mexp)
                    {
                        if (!bout)
                        {
                            // Looks the vehicle model up by its name string rather than by a
                            // VehicleHash member.
                            var metro = new Model("metrotrain");
                            // Finds metro vehicles within 180 units of the player. If none are
                            // found the loop body never runs, so the "No near metros found" notice
                            // does not appear for an empty result.
                            var metros = World.GetNearbyVehicles(Game.Player.Character.Position, 180f, metro);
                            foreach (Vehicle train in metros)
                            {
                                // Set inside the loop, so the busy flag is raised only once at
                                // least one metro is found.
                                mexp = true;
                                // Only a train that Some_Calls.Usable accepts is treated; any
                                // other train gets the error notice instead.
                                if (Some_Calls.Usable(train))
                                {
                                    // A fixed sequence of native calls with literal arguments is
                                    // applied to the train before the explosion. TrainHack repeats
                                    // the same sequence, so a change here should be mirrored
                                    // there.
                                    Function.Call((Hash)0x71B0892EC081D60A, train, 1);
                                    Function.Call((Hash)0x4C7028F78FFD3681, train, 1);
                                    Function.Call((Hash)0x59BF8C3D52C92F66, train, 1);
                                    Function.Call((Hash)0x3E8C8727991A8A0B, train, 0);
                                    Function.Call((Hash)0x3882114BDE571AD4, train, 0);
                                    Function.Call((Hash)0xFAEE099C6F890BB8, train, 1, 1, 0, 0, 1, 0, 0, 0);
                                    Function.Call((Hash)0x4A4722448F18EEF5, train, 1);
                                    Function.Call((Hash)0x317B11A312DF5534, train, 1);
                                    Function.Call((Hash)0xAA0BC91BE0C6D923, train, 0);
                                    // The explosion comes after the native calls and before the
                                    // final native call on the same handle.
                                    train.Explode();
                                    Function.Call((Hash)0x6B76DC1F3AE6E6A3, train, 0);
                                    // Pauses this script for 5 seconds per exploded train, so
                                    // three usable metros take about 15 seconds before the last
                                    // notice.
                                    GTA.Script.Wait(5000);

                                    GTAVFunctions.Notify("ctOS HACKMETROS ONLINE", "HACK METROS", "ctOS_OverRide", CHAR.CTOS, IconType.Chat_Box, true, true);
                                    // Cleared only after a usable train has been handled and its
                                    // notice shown, which lets the next call through the busy
                                    // check.
                                    mexp = false;
                                }
                                else
                                {
                                    // Shown once for each found train that the Usable check
                                    // rejects, so several rejected trains produce several notices.
                                    GTAVFunctions.Notify("No near metros found", "ctOS_OverRide", "~r~ERROR~w~", CHAR.CTOS, IconType.SAD, true, true);
                                }
                            }
                        }
                        else
                        {
                            // Reached when a blackout is running; it shows the mipt and nipt texts
                            // built in OnTick.
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else 
                    {
                        // Reached while mexp is still set; it prefixes mcov with charactercolor,
                        // which OnTick also places at the front of mcov itself.
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    // Connected flag is off: the player must get near a center first, as nncsf
                    // tells them.
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                // Reached when at least one of the three story calls is still missing.
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Same flow as MetroHack, but aimed at freight trains and guarded by texp instead of mexp.
        /// </summary>
        void TrainHack()
        {
            // All three story calls are required here as well.
            if (AidenCalled && BadBoyCalled && LesterCalled)
            {
                if (ncs)
                {
                    if(!texp)
                    {
                        if (!bout)
                        {                          
                            // Uses the Freight vehicle hash within the same 180-unit radius; an
                            // empty result skips the loop silently, as in MetroHack.
                            var trains = World.GetNearbyVehicles(Game.Player.Character.Position, 180f, VehicleHash.Freight);
                            foreach (Vehicle train in trains)
                            {
                                // Busy flag raised per found train; it is lowered again only in
                                // the usable branch below.
                                texp = true;
                                if (Some_Calls.Usable(train))
                                {
                                    // Same native call sequence as in MetroHack; the two methods
                                    // differ only in the vehicle lookup, the busy flag and the
                                    // notice text.
                                    Function.Call((Hash)0x71B0892EC081D60A, train, 1);
                                    Function.Call((Hash)0x4C7028F78FFD3681, train, 1);
                                    Function.Call((Hash)0x59BF8C3D52C92F66, train, 1);
                                    Function.Call((Hash)0x3E8C8727991A8A0B, train, 0);
                                    Function.Call((Hash)0x3882114BDE571AD4, train, 0);
                                    Function.Call((Hash)0xFAEE099C6F890BB8, train, 1, 1, 0, 0, 1, 0, 0, 0);
                                    Function.Call((Hash)0x4A4722448F18EEF5, train, 1);
                                    Function.Call((Hash)0x317B11A312DF5534, train, 1);
                                    Function.Call((Hash)0xAA0BC91BE0C6D923, train, 0);
                                    train.Explode();
                                    Function.Call((Hash)0x6B76DC1F3AE6E6A3, train, 0);
                                    // A 5-second pause per usable freight train, during which this
                                    // script does nothing else.
                                    GTA.Script.Wait(5000);

                                    GTAVFunctions.Notify("ctOS HACKTRAINS ONLINE", "HACK TRAINS", "ctOS_OverRide", CHAR.CTOS, IconType.Chat_Box, true, true);
                                    texp = false;
                                }
                                else
                                {
                                    // Shown for each found train that Some_Calls.Usable rejects.
                                    GTAVFunctions.Notify("No near trains found", "ctOS_OverRide", "~r~ERROR~w~", CHAR.CTOS, IconType.SAD, true, true);
                                }
                            }
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Reads the ini into Config, then copies the contact index and nine center radii into
        /// shared fields; each GetValue falls back to the default given when its key is absent.
        /// </summary>
        void LoadSettings(string filename)
        {
            try
            {
                // If loading throws, the catch below runs, nothing after this line is assigned,
                // and index keeps its field default of 0.
                Config = GTA.ScriptSettings.Load(filename);
                // A missing Index key gives -1, which shifts the offset-based contact slots down
                // by one (Aiden 31 becomes 30).
                index = Config.GetValue("SETTINGS", "Index", -1);
                // Each center radius goes into a static field on Some_Calls, defaulting to 860
                // units, presumably for that class's proximity check; the same key pattern repeats
                // for the eight other centers.
                Some_Calls.paletobaycenterradius = Config.GetValue("CENTERS", "Paleto Bay Center Connectivity Radius", 860f);
                Some_Calls.lamesacenterradius = Config.GetValue("CENTERS", "La Mesa Center Connectivity Radius", 860f);
                Some_Calls.vinewoodhillscenterradius = Config.GetValue("CENTERS", "Vinewood Hills Center Connectivity Radius", 860f);
                Some_Calls.thedockscenterradius = Config.GetValue("CENTERS", "The Docks Center Connectivity Radius", 860f);
                Some_Calls.chumashcenterradius = Config.GetValue("CENTERS", "Chumash Center Connectivity Radius", 860f);
                Some_Calls.grapeseedcenterradius = Config.GetValue("CENTERS", "Grapeseed Center Connectivity Radius", 860f);
                Some_Calls.sandyshorescenterradius = Config.GetValue("CENTERS", "Sandy Shores Center Connectivity Radius", 860f);
                Some_Calls.lapuertacenterradius = Config.GetValue("CENTERS", "La Puerta Center Connectivity Radius", 860f);
                Some_Calls.vespuccicenterradius = Config.GetValue("CENTERS", "Vespucci Center Connectivity Radius", 860f);
            }
            catch (Exception)
            {
              // Only a notification is shown; the constructor goes on and still registers the
              // handlers and contacts.
              GTAVFunctions.Notify("Failed to load Settings File. Script Aborted", "GTA V", "~r~ERROR~w~", CHAR.CALIGULA, IconType.DUMMY, true, true);
            }
        }

        /// <summary>
        /// Runs every tick. It rebuilds any missing center blip, sets each blip's visibility from
        /// the called and blackout flags, then drives the connect and disconnect sequences that
        /// flip ncs.
        /// </summary>
        void Ctos_Centers(Object sender, EventArgs e)
        {
            // A blip that Some_Calls.UsableBlip rejects, for example one never created, is made
            // again at the stored center position, so blips come back on the next tick after
            // removal.
            if(!Some_Calls.UsableBlip(Centers.paletobaycenterblip))
            {
                Centers.paletobaycenterblip = World.CreateBlip(Centers.paletobaycenter);
                // Every center blip gets the same shared ccenter label.
                GTAVFunctions.SetBlipName(Centers.paletobaycenterblip, Centers.ccenter);
                Centers.paletobaycenterblip.Sprite = BlipSprite.Chinese;
                Centers.paletobaycenterblip.Color = BlipColor.Yellow;
                // Not short-range, so the blip shows on the map at any distance.
                Centers.paletobaycenterblip.IsShortRange = false;
            }
            // First pass: alpha goes to 0 while any of the three calls is missing or a blackout is
            // running.
            if(Some_Calls.UsableBlip(Centers.paletobaycenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.paletobaycenterblip.Alpha = 0;
                }
            }
            // Second pass, run right after the first on the same tick: alpha is set back to 255
            // when it is 0 and any call flag is set or no blackout runs.
            if(Some_Calls.UsableBlip(Centers.paletobaycenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.paletobaycenterblip.Alpha == 0)
                    {
                        Centers.paletobaycenterblip.Alpha = 255;
                    }
                }
            }
            // The same create, hide and restore steps are repeated for La Mesa; each center below
            // uses its own blip field and position.
            if(!Some_Calls.UsableBlip(Centers.lamesacenterblip))
            {
                Centers.lamesacenterblip = World.CreateBlip(Centers.lamesacenter);
                GTAVFunctions.SetBlipName(Centers.lamesacenterblip, Centers.ccenter);
                Centers.lamesacenterblip.Sprite = BlipSprite.Chinese;
                Centers.lamesacenterblip.Color = BlipColor.Yellow;
                Centers.lamesacenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.lamesacenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.lamesacenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.lamesacenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.lamesacenterblip.Alpha == 0)
                    {
                        Centers.lamesacenterblip.Alpha = 255;
                    }
                }
            }
            // Vinewood Hills center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.vinewoodhillscenterblip))
            {
                Centers.vinewoodhillscenterblip = World.CreateBlip(Centers.vinewoodhillscenter);
                GTAVFunctions.SetBlipName(Centers.vinewoodhillscenterblip, Centers.ccenter);
                Centers.vinewoodhillscenterblip.Sprite = BlipSprite.Chinese;
                Centers.vinewoodhillscenterblip.Color = BlipColor.Yellow;
                Centers.vinewoodhillscenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.vinewoodhillscenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.vinewoodhillscenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.vinewoodhillscenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.vinewoodhillscenterblip.Alpha == 0)
                    {
                        Centers.vinewoodhillscenterblip.Alpha = 255;
                    }
                }
            }
            // The Docks center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.thedockscenterblip))
            {
                Centers.thedockscenterblip = World.CreateBlip(Centers.thedockscenter);
                GTAVFunctions.SetBlipName(Centers.thedockscenterblip, Centers.ccenter);
                Centers.thedockscenterblip.Sprite = BlipSprite.Chinese;
                Centers.thedockscenterblip.Color = BlipColor.Yellow;
                Centers.thedockscenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.thedockscenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.thedockscenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.thedockscenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.thedockscenterblip.Alpha == 0)
                    {
                        Centers.thedockscenterblip.Alpha = 255;
                    }
                }
            }
            // Chumash center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.chumashcenterblip))
            {
                Centers.chumashcenterblip = World.CreateBlip(Centers.chumashcenter);
                GTAVFunctions.SetBlipName(Centers.chumashcenterblip, Centers.ccenter);
                Centers.chumashcenterblip.Sprite = BlipSprite.Chinese;
                Centers.chumashcenterblip.Color = BlipColor.Yellow;
                Centers.chumashcenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.chumashcenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.chumashcenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.chumashcenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.chumashcenterblip.Alpha == 0)
                    {
                        Centers.chumashcenterblip.Alpha = 255;
                    }
                }
            }
            // Grapeseed center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.grapeseedcenterblip))
            {
                Centers.grapeseedcenterblip = World.CreateBlip(Centers.grapeseedcenter);
                GTAVFunctions.SetBlipName(Centers.grapeseedcenterblip, Centers.ccenter);
                Centers.grapeseedcenterblip.Sprite = BlipSprite.Chinese;
                Centers.grapeseedcenterblip.Color = BlipColor.Yellow;
                Centers.grapeseedcenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.grapeseedcenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.grapeseedcenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.grapeseedcenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.grapeseedcenterblip.Alpha == 0)
                    {
                        Centers.grapeseedcenterblip.Alpha = 255;
                    }
                }
            }
            // Sandy Shores center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.sandyshorescenterblip))
            {
                Centers.sandyshorescenterblip = World.CreateBlip(Centers.sandyshorescenter);
                GTAVFunctions.SetBlipName(Centers.sandyshorescenterblip, Centers.ccenter);
                Centers.sandyshorescenterblip.Sprite = BlipSprite.Chinese;
                Centers.sandyshorescenterblip.Color = BlipColor.Yellow;
                Centers.sandyshorescenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.sandyshorescenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.sandyshorescenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.sandyshorescenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.sandyshorescenterblip.Alpha == 0)
                    {
                        Centers.sandyshorescenterblip.Alpha = 255;
                    }
                }
            }
            // La Puerta center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.lapuertacenterblip))
            {
                Centers.lapuertacenterblip = World.CreateBlip(Centers.lapuertacenter);
                GTAVFunctions.SetBlipName(Centers.lapuertacenterblip, Centers.ccenter);
                Centers.lapuertacenterblip.Sprite = BlipSprite.Chinese;
                Centers.lapuertacenterblip.Color = BlipColor.Yellow;
                Centers.lapuertacenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.lapuertacenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.lapuertacenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.lapuertacenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.lapuertacenterblip.Alpha == 0)
                    {
                        Centers.lapuertacenterblip.Alpha = 255;
                    }
                }
            }
            // Vespucci center, same three steps.
            if(!Some_Calls.UsableBlip(Centers.vespuccicenterblip))
            {
                Centers.vespuccicenterblip = World.CreateBlip(Centers.vespuccicenter);
                GTAVFunctions.SetBlipName(Centers.vespuccicenterblip, Centers.ccenter);
                Centers.vespuccicenterblip.Sprite = BlipSprite.Chinese;
                Centers.vespuccicenterblip.Color = BlipColor.Yellow;
                Centers.vespuccicenterblip.IsShortRange = false;
            }
            if(Some_Calls.UsableBlip(Centers.vespuccicenterblip))
            {
                if(!LesterCalled || !AidenCalled || !BadBoyCalled || bout)
                {
                    Centers.vespuccicenterblip.Alpha = 0;
                }
            }
            if(Some_Calls.UsableBlip(Centers.vespuccicenterblip))
            {
                if(LesterCalled || AidenCalled || BadBoyCalled || !bout)
                {
                    if(Centers.vespuccicenterblip.Alpha == 0)
                    {
                        Centers.vespuccicenterblip.Alpha = 255;
                    }
                }
            }
            // Draws the shared center label in world space at the Paleto Bay center only, using
            // the given color, sizes and font on every tick.
            GTAVFunctions.DrawTextAtLocation(Centers.paletobaycenter, Centers.ccenter, Vector3.Zero, System.Drawing.Color.AliceBlue, 3f, 50f, true, false, GTA.Font.ChaletComprimeCologne);
            // Disconnect case: the player is away from every center according to
            // Some_Calls.nearcenter(), is currently connected, and neither bout nor bip is set.
            if (!Some_Calls.nearcenter() && ncs && !bout && !bip)
            {
                // Requires at least one story call; with none, ncs stays as it is.
                if (LesterCalled || AidenCalled || BadBoyCalled)
                {
                    GTA.UI.Notify("~r~You are not near a ctOS center~w~");
                    GTAVFunctions.Notify("ctOS connection lost", "ctOS", "ctOS network", CHAR.Default, IconType.SAD , true, true);
                    // The sound file is loaded fresh into soundPlayer and played asynchronously,
                    // so the texture steps below run while it plays.
                    soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                    soundPlayer.Play();
                    GTA.Script.Wait(300);

                    // Flicker step: the texture is drawn with short lifetimes between 100 ms
                    // pauses. The whole sequence takes about 300 + 600 + 5000 + 600 = 6500 ms, and
                    // this script runs nothing else meanwhile.
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(200);

                    // A 5-second hold of the texture, matched by the following Wait so that the
                    // next flicker starts when it expires.
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(5000);
                    
                    soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                    soundPlayer.Play();
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(100);
                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    GTA.Script.Wait(200);

                    UI.DrawTexture("./scripts/ctOSV/ctOSDisconnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                    // ncs is cleared only at the end, so the disconnect branch cannot fire again
                    // until the player reconnects.
                    dipb = false;
                    ncs = false;
                }
            }
            // Connect case, mirrored: near a center, not yet connected, and no blackout or bip.
            if (Some_Calls.nearcenter() && !ncs && !bout && !bip)
            {
                if (LesterCalled || AidenCalled || BadBoyCalled)
                {
                    // dipb is raised before the roughly 6.5-second animation and cleared at its
                    // end, so it is false again by the time ncs is set.
                    if(!dipb)
                    {
                        GTA.UI.Notify("~g~You are near a ctOS center~w~");
                        GTAVFunctions.Notify("you are now connected to ctOS", "ctOS", "ctOS network", CHAR.Default, IconType.SAD, true, true);
                        // Set before the waits start, so a re-entry during the animation skips
                        // this block.
                        dipb = true;
                        soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                        soundPlayer.Play();
                        GTA.Script.Wait(300);

                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(200);

                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(5000);

                        soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                        soundPlayer.Play();
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(200);

                        UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        dipb = false;
                        // From here on the hacks pass their connection check and OnTick draws the
                        // connected HUD.
                        ncs = true;
                    }
                }
            }
        }


        /// <summary>
        /// Runs first on each tick. It drives the phone contacts, picks a player label and HUD
        /// tint, rebuilds the notification strings and restores the called flags from marker files.
        /// </summary>
        void OnTick(object sender, EventArgs e)
        {
            // Refreshes the contact list each tick; the Selected callbacks registered in the
            // constructor hang off these contacts.
            contactList.Update();

            // The three protagonist branches set the label and help text only while connected,
            // with no blackout and at least one call; otherwise the previous values stay.
            if (Game.Player.Character.Model == PedHash.Michael && ncs && !bout)
            {
                if (LesterCalled || AidenCalled || BadBoyCalled)
                {
                    playername = "~b~Micheal~w~";
                    helptext = ("~b~You are now connected to ctOS.~w~"); 
                    // The HUD texture is redrawn every tick with a 10-second lifetime, tinted per
                    // character (blue here, green and orange below).
                    UI.DrawTexture(@"./scripts/ctOSV/HUD.png", 1, 1, 10000, new Point(0, 500), new Size(350, 100), 0f, Color.Blue);
                    // charactercolor is always set to empty in every branch, so the strings built
                    // below carry no color prefix.
                    charactercolor = "";
                }
            }

            if (Game.Player.Character.Model == PedHash.Franklin && ncs && !bout)
            {
                if (LesterCalled || AidenCalled || BadBoyCalled)
                {
                    playername = "~g~Franklin~w~";
                    helptext = ("~g~You are now connected to ctOS.~w~");
                    UI.DrawTexture(@"./scripts/ctOSV/HUD.png", 1, 1, 10000, new Point(0, 500), new Size(350, 100), 0f, Color.Green);
                    charactercolor = "";
                }
            }

            if (Game.Player.Character.Model == PedHash.Trevor && ncs && !bout)
            {
                if (LesterCalled || AidenCalled || BadBoyCalled)
                {
                    playername = "~o~Trevor~w~";
                    helptext = ("~o~You are now connected to ctOS.~w~");
                    UI.DrawTexture(@"./scripts/ctOSV/HUD.png", 1, 1, 10000, new Point(0, 500), new Size(350, 100), 0f, Color.Orange);
                    charactercolor = "";
                }
            }

            // Any other player model takes this branch on every tick, whatever the connection or
            // called flags are.
            if (Game.Player.Character.Model != PedHash.Franklin && Game.Player.Character.Model != PedHash.Michael && Game.Player.Character.Model != PedHash.Trevor)
            {
                // The label becomes the model's string form; the call dialogues insert it into
                // their subtitles.
                playername = Game.Player.Character.Model.ToString();
                helptext = ("You are now connected to ctOS");
                UI.DrawTexture(@"./scripts/ctOSV/HUD.png", 1, 1, 10000, new Point(0, 500), new Size(350, 100));
                charactercolor = "";
            }

            // The notification strings are rebuilt on every tick from charactercolor, so the hacks
            // always read the current prefix. m-prefixed strings feed the notification fields,
            // n-prefixed ones the plain feed text.
            mlabs = charactercolor + "You have no permission for using ctOS~w~";
            mncsf = charactercolor + "Can't Connect to ctOS~w~";
            mboutt = charactercolor + "Connection UnAvailable~w~";
            mipt = "~r~UNK_ERROR~w~";
            nlabs = charactercolor + "Make sure you have called Aiden Pearce,BadBoy117 or Lester. But Lester is not recommended. He is playing Zombie Crush right now~w~";
            nncsf = charactercolor + "Make sure you are near a ctOS center~w~";
            nipt = charactercolor + "Wait Before Using The Hack Again~w~";
            merror = "~r~ERROR~w~";
            mcov = charactercolor + "ctOS_OverRide";
            mcua = "~r~No Connection Available~w~";

            // A marker file left by an earlier call restores the flag, so a call made in an
            // earlier session still counts after a reload. Flags are only ever set here, never
            // cleared.
            if (System.IO.File.Exists(@".\scripts\ctOSV\LesterCalled.ctos") && !LesterCalled)
            {
                LesterCalled = true;
            }

            if (System.IO.File.Exists(@".\scripts\ctOSV\AidenCalled.ctos") && !AidenCalled)
            {
                AidenCalled = true;
            }

            if (System.IO.File.Exists(@".\scripts\ctOSV\BadBoyCalled.ctos") && !BadBoyCalled)
            {
                BadBoyCalled = true;
            }

        }

        /// <summary>
        /// Plays Aiden's first-contact dialogue once, unlocks his flag and writes its marker file;
        /// later calls only show busy-tone subtitles.
        /// </summary>
        void CallAiden()
        {
            // The first call is detected by the flag, which OnTick may already have restored from
            // the marker file.
            if (!AidenCalled)
            {
                // The player is made immune to every damage type and loses control for the length
                // of the scripted call; the same flags are undone after the dialogue.
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;
                // The phone task plays the phone animation; Task.ClearAll below ends it.
                Game.Player.Character.Task.UseMobilePhone();
                Wait(2000);

                // Each subtitle lasts 3 seconds and is followed by a matching 3-second wait, so
                // the five lines run back to back for about 15 seconds.
                GTA.UI.ShowSubtitle("Aiden Pearce : Hey " + playername + " , this is Aiden, I'm Lester's Friend", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Lester the Molestor's friend? Even I wouldn't go that low, but what's up?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Aiden Pearce : Um anyway, Lester told me to hook you up with some gear. ", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : What gear?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Aiden Pearce : Lester will explain. Gotta go, phone me if you need anything, " + playername, 3000);
                Wait(3000);

                // Restores damage, control and tasks in the reverse role of the block above;
                // skipping this would leave the player invulnerable and frozen.
                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);
                // helptext is the connection message chosen by OnTick for the current character.
                GTA.UI.Notify(helptext, true);
                // Set only after the dialogue, so a second press during it still takes this
                // branch.
                AidenCalled = true;
                // Writes the marker file that OnTick reads on later ticks and after reloads; the
                // returned stream is not kept.
                System.IO.File.Create(@".\scripts\ctOSV\AidenCalled.ctos");
                GTAVFunctions.Notify("Nice to meet you Trevor. We'll be in touch.", "Aiden Pearce", "Nice to meet you.", CHAR.AIDENPEARCE, IconType.Chat_Box, true, true);
                // A 10-second pause before the connection animation, during which this script runs
                // nothing else.
                Wait(10000);

                // The same flicker, hold and flicker pattern as the center connect sequence, with
                // the disconnect sound played at the start of the 5-second hold rather than after
                // it.
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                soundPlayer.Play();
                GTA.Script.Wait(300);

                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(200);


                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                soundPlayer.Play();
                GTA.Script.Wait(5000);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                // The help text is shown once, after the whole animation.
                DisplayHelpTextThisFrame("Open your phone ~INPUT_PHONE~ to access your new hack's and hack San Andreas!");
            }
            else
            {
                // Repeat call: five beep subtitles, each followed by 600 ms, about 3 seconds in
                // all.
                UI.ShowSubtitle("*BEEP*BEEP*BEEP", 500);
                Wait(600);
                UI.ShowSubtitle("*BEEP*BEEP*BEEP", 500);
                Wait(600);
                UI.ShowSubtitle("*BEEP*BEEP*BEEP", 500);
                Wait(600);
                UI.ShowSubtitle("*BEEP*BEEP*BEEP", 500);
                Wait(600);
                UI.ShowSubtitle("*BEEP*BEEP*BEEP", 1000);
                Wait(600);
            }
        }

        /// <summary>
        /// Lester's story call. It follows the same pattern as CallAiden, but with a longer dialogue
        /// and a short scripted reply when he is called again.
        /// </summary>
        void CallLester()
        {
            // The first call plays 26 subtitle lines at 3 seconds each, about 78 seconds of
            // dialogue with the player immune and frozen.
            if (!LesterCalled)
            {
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;
                Game.Player.Character.Task.UseMobilePhone();
                Wait(2000);

                GTA.UI.ShowSubtitle("Lester : HAHA YES TAKE THAT SUCKER IM LEVEL 216!", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Lester...what the fuck are you doing...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : I'm playing Zombie Crush 6 AND I JUST GOT TO LEVEL 216!", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : You my friend, are lonely...and sad...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : It's called a game Trevor...anyway, did you get the call?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Yeah, guy sounded...weird...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : He's not weird he's the most famous hacker who took down the largest ctOS newtork in Chicago!", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Yea...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : You don't know about ctOS? It's the larg-", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Listen, I really don't give a fuck...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : Sigh, alright.", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : So are you going to explain to me why you gave my phone these new features or are you gonna continue being a dork...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : Yeah, yeah right. Hmm...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Anyday now Les...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : Oh right, I gave you those new features so you can do a couple of things for me.", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Woah woah slow down your role there. Why would I do stuff for you?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : Thought you might say that, which is why there's a score involved to.", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : How much we talking?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : 1...billion! Plus you get to use those features whenever you like.", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Oh, fuck. Alight. What do I have to do?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : Ill text you the info. Oh, by the way. The more you unlock the network, the more features you unlock on that phone!", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Network? What network?", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : Let's just say ctOS has come to town, and we are gonna take it down!", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Ok...", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle("Lester : ALRIGHT DIE YOU ZOMBIES I WANNA GET TO LEVEL 217!", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : As I said before...sad and lonley...", 3000);
                Wait(3000);

                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);
                GTA.UI.Notify(helptext, true);
                // Unlocks Lester's flag and writes its marker, just as CallAiden does for Aiden.
                LesterCalled = true;
                System.IO.File.Create(@".\scripts\ctOSV\LesterCalled.ctos");
                GTAVFunctions.Notify("Alright so the ctOS system will be online tommorow, I need you to come to my house ASAP.", "Lester", "Come Soon", CHAR.CTOS, IconType.Chat_Box, true, true);
                Wait(10000);
                
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                soundPlayer.Play();
                GTA.Script.Wait(300);

                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(200);


                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(5000);
                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                soundPlayer.Play();
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                DisplayHelpTextThisFrame("Open your phone ~INPUT_PHONE~ to access your new hack's and hack San Andreas!");
            }
            else
            {
                // A repeat call still wraps its single line in the same immunity and control lock
                // used by the first call.
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;
                Game.Player.Character.Task.UseMobilePhone();
                Wait(2000);

                GTA.UI.ShowSubtitle("Lester : call me when i am lvl 223. DIE FUCKING ZOMBIES!", 3000);
                Wait(3000);


                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);
            }
        }

        /// <summary>
        /// BadBoy177's story call. It follows the same pattern as CallAiden, with a short dialogue.
        /// </summary>
        void CallBadBoy()
        {
            // The first call plays five lines, then unlocks the flag, writes the marker and runs
            // the connection animation.
            if (!BadBoyCalled)
            {
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;
                Game.Player.Character.Task.UseMobilePhone();
                Wait(2000);

                GTA.UI.ShowSubtitle("BadBoy117 : Hello " + playername + " , it's nice to finnaly meet you.", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Who is this?", 3000);
                Wait(3000);
                GTA.UI.ShowSubtitle("BadBoy117 : I am BadBoy117, I will be your entry into the ctOS networks throughout LS.", 3000);
                Wait(3000);

                GTA.UI.ShowSubtitle(playername + " : Er...yea?", 3000);
                Wait(3000);
                GTA.UI.ShowSubtitle("BadBoy117 : Lester will explain. Check your phone for the list of networks.",3000);
                Wait(3000);

                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);
                GTA.UI.Notify(helptext, true);
                // The flag is set before the notification and animation, as in the other two
                // calls.
                BadBoyCalled = true;
                System.IO.File.Create(@".\scripts\ctOSV\BadBoyCalled.ctos");
                GTAVFunctions.Notify("Do not dissapoint me. You have to earn my trust. I'm about to open your world.", "BadBoy117", "Do not dissapoint me.", CHAR.AIDENPEARCE, IconType.Chat_Box, true, true);
                // The help text is shown here before the 10 second wait, whereas CallAiden and
                // CallLester show it at the end of the animation.
                DisplayHelpTextThisFrame("Open your phone ~INPUT_PHONE~ to access your new hack's and hack San Andreas!");
                Wait(10000);

                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                soundPlayer.Play();
                GTA.Script.Wait(300);

                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(200);

                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(5000);
                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                soundPlayer.Play();
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                GTA.Script.Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            }
            else
            {
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;
                Game.Player.Character.Task.UseMobilePhone();
                Wait(2000);

                // A repeat call plays one line under the same immunity and control lock.
                GTA.UI.ShowSubtitle("BadBoy117 : Ladies Beatiful Ladies. Call me later", 3000);
                Wait(3000);

                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);
            }
        }

        /// <summary>
        /// Shows a help message with the standard native text steps: set the format, add the string
        /// component, then display; the three calls must stay in this order.
        /// </summary>
        void DisplayHelpTextThisFrame(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
            // The literal arguments are passed as given; the name says the message is meant for
            // the current frame.
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 1, -1);
        }

        /// <summary>
        /// Unlike the train hacks, this needs only one story call; it then runs the blackout with
        /// bout set for its whole length.
        /// </summary>
        void blackout()
        {


            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        // Turns on the game's world blackout and raises bout at once, so the
                        // center logic and the other hacks treat the connection as unavailable.
                        World.SetBlackout(true);
                        bout = true;
                        soundPlayer = new SoundPlayer(@".\scripts\ctOSV\BlackoutStart.wav");
                        soundPlayer.Play();

                        // Everyone ignores the player for the length of the blackout; this is
                        // undone at the end.
                        Game.Player.IgnoredByEveryone = true;
                        // Start flicker: the blackout toggles with short waits totalling 2100 ms
                        // before the long hold.
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(200);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(700);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 200, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(700);
                        World.SetBlackout(true);
                        // The main hold: blackout on and icon shown for 40 seconds.
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 40000, new Point(500, 50), new Size(242, 80));
                        GTA.Script.Wait(40000);

                        // End flicker: about 2.5 seconds of toggling that ends with the blackout
                        // off, so the whole effect lasts about 44.6 seconds.
                        soundPlayer = new SoundPlayer(@".\scripts\ctOSV\BlackoutOver.wav");
                        soundPlayer.Play();
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(700);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 350, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(700);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 350, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(200);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 100, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(100);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);
                        GTA.Script.Wait(200);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 100, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(true);
                        GTA.Script.Wait(200);
                        UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 100, new Point(500, 50), new Size(242, 80));
                        World.SetBlackout(false);

                        // Only here do bout and the ignore flag return to false, which frees the
                        // blackout-gated paths again.
                        bout = false;
                        Game.Player.IgnoredByEveryone = false;

                    }
                    else
                    {
                        // A second blackout press while bout is set gets the mipt and nipt texts
                        // rather than the connection-unavailable one.
                        GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                        GTA.UI.Notify(nipt);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }

        /// <summary>
        /// Adds a random sum to the player's money for each pass over the nearby peds and tells
        /// suitable peds to flee.
        /// </summary>
        void Money()
        {

            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        // moneyb is raised and lowered within one call with no wait in between.
                        if (!moneyb)
                        {
                            moneyb = true;
                            // Peds within 40 units of the player's position.
                            var peds = World.GetNearbyPeds(Game.Player.Character.Position, 40f);

                            for (int i = 0; i < peds.Length; i++)
                            {
                                // A draw from 100 to 1979 inclusive, since the upper bound is
                                // exclusive; for example, two passes drawing 500 and 1200 add
                                // 1700.
                                money = rnd.Next(100, 1980);
                                soundPlayer = new SoundPlayer(@".\scripts\ctOSV\hack.wav");
                                soundPlayer.Play();
                                // Money is added on every pass, before and regardless of the
                                // suitability check below.
                                Game.Player.Money = Game.Player.Money + money;

                                // The money texture is drawn on every pass with a 10-second
                                // lifetime at the same spot.
                                UI.DrawTexture("./scripts/ctOSV/Money.png", 1, 1, 10000, new Point(350, 500), new Size(242, 80));

                                Array.Resize(ref peds, 3);

                                // Only a usable, living, human ped that is not the player's model,
                                // not a protagonist, on foot, out of any vehicle, group or water,
                                // and not fighting, in cover or otherwise busy is told to flee.
                                if (Some_Calls.Usable(peds[i]) && peds[i].Model != Game.Player.Character.Model && peds[i].Model != PedHash.Michael && peds[i].Model != PedHash.Franklin && peds[i].Model != PedHash.Trevor && !peds[i].IsInAir && !peds[i].IsInBoat && !peds[i].IsInCombat && !peds[i].IsInCover() && !peds[i].IsInCoverFacingLeft && !peds[i].IsInFlyingVehicle && !peds[i].IsInGroup && !peds[i].IsInHeli && !peds[i].IsInjured && !peds[i].IsInMeleeCombat && !peds[i].IsInPlane && !peds[i].IsInPoliceVehicle && !peds[i].IsInSub && !peds[i].IsInTrain && !peds[i].IsInWater && !peds[i].IsAimingFromCover && peds[i].IsAlive && !peds[i].IsAttached() && !peds[i].IsBeingJacked && !peds[i].IsBeingStealthKilled && !peds[i].IsBeingStunned && !peds[i].IsDead && !peds[i].IsDoingDriveBy && !peds[i].IsDucking && !peds[i].IsGettingIntoAVehicle && !peds[i].IsGettingUp && !peds[i].IsGoingIntoCover && peds[i].IsHuman)
                                {
                                    peds[i].Task.FleeFrom(Game.Player.Character);
                                }
                            }
                            moneyb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// A single hack action: adds 100 to 149 to the player's money and shows the system key
        /// texture for 10 seconds.
        /// </summary>
        void SystemKey()
        {
            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        // The busy flag is raised and lowered in the same call, with no wait in
                        // between.
                        if (!systemkeyb)
                        {
                            systemkeyb = true;
                            // The upper bound is exclusive, so the largest possible gain is 149.
                            money = rnd.Next(100, 150);
                            soundPlayer = new SoundPlayer(@".\scripts\ctOSV\hack.wav");
                            soundPlayer.Play();
                            Game.Player.Money = Game.Player.Money + money;

                            UI.DrawTexture("./scripts/ctOSV/SystemKey.png", 1, 1, 10000, new Point(350, 500), new Size(468, 61));
                            systemkeyb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Sets off the alarm on every vehicle within 70 units that is not already sounding one.
        /// </summary>
        public void TripAlarm()
        {
            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        if (!tripalarmb)
                        {
                            tripalarmb = true;
                            soundPlayer = new SoundPlayer(@".\scripts\ctOSV\hack.wav");
                            soundPlayer.Play();
                            var vehicles = World.GetNearbyVehicles(Game.Player.Character.Position, 70f);
                            foreach (Vehicle q in vehicles)
                            {
                                // Vehicles that already have an alarm running are skipped, so a
                                // repeat press does not restart their alarm.
                                if (!q.AlarmActive)
                                {
                                    // The alarm is enabled first so that StartAlarm works even on
                                    // a vehicle that had none.
                                    q.HasAlarm = true;
                                    q.StartAlarm();
                                    tripalarmb = false;
                                }
                            }
                            tripalarmb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Plays a fixed chat sequence of six textures, each starting a few seconds after the one
        /// before, so the frames overlap.
        /// </summary>
        void HackMess()
        {
            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        if (!hackmessb)
                        {
                            hackmessb = true;
                            soundPlayer = new SoundPlayer(@".\scripts\ctOSV\hack.wav");
                            soundPlayer.Play();
                            // Start times follow the waits: Chat1 at 0 s, Chat2 at 2.5, Chat3 at
                            // 5, Chat4 at 7.5, Chat5 at 10.5 and Chat6 at 13 s; the first five
                            // each last 5 seconds, except Chat4 at 3 seconds.
                            UI.DrawTexture("./scripts/ctOSV/Chat1.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
                            GTA.Script.Wait(2500);

                            UI.DrawTexture("./scripts/ctOSV/Chat2.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
                            GTA.Script.Wait(2500);

                            UI.DrawTexture("./scripts/ctOSV/Chat3.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
                            GTA.Script.Wait(2500);

                            UI.DrawTexture("./scripts/ctOSV/Chat4.png", 1, 1, 3000, new Point(400, 500), new Size(519, 199));
                            GTA.Script.Wait(3000);

                            UI.DrawTexture("./scripts/ctOSV/Chat5.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
                            GTA.Script.Wait(2500);

                            // The last frame has no wait after it, so the busy flag clears while
                            // it is still on screen.
                            UI.DrawTexture("./scripts/ctOSV/Chat6.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));

                            hackmessb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Makes every ped driving within 360 units drive fast, ignoring lights, toward the
        /// position of the next ped in the returned array.
        /// </summary>
        void traffic()
        {
            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        if (!trafficb)
                        {
                            trafficb = true;
                            soundPlayer = new SoundPlayer(@".\scripts\ctOSV\hack.wav");
                            soundPlayer.Play();
                            // This overload takes the player's ped itself as the center.
                            var peds = World.GetNearbyPeds(Game.Player.Character, 360f);
                            // The target of each driver depends on array order, so a driver may
                            // head toward a pedestrian or another car.
                            for (int i = 0; i < peds.Length; i++)
                            {
                                // i + 1 < peds.Length makes sure a next ped exists to drive
                                // toward, so the last ped in the list is never sent anywhere.
                                if (peds[i].IsInVehicle() && i + 1 < peds.Length)
                                {
                                    // The driver's current vehicle is used both as the vehicle for
                                    // the task and as the source of its current speed.
                                    var mycar = peds[i].CurrentVehicle;
                                    // The three driving styles are combined, so the driver ignores
                                    // lights, overtakes and drives rushed.
                                    peds[i].DrivingStyle = DrivingStyle.IgnoreLights;
                                    peds[i].DrivingStyle |= DrivingStyle.SometimesOvertakeTraffic;
                                    peds[i].DrivingStyle |= DrivingStyle.Rushed;
                                    // The stop radius is 1 and the speed is the current speed plus
                                    // 290; a car doing 10 is told to go 300.
                                    peds[i].Task.DriveTo(mycar, peds[i + 1].Position, 1f, mycar.Speed + 290f);
                                }
                            }
                            trafficb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Plays a call sound and, over it, a looping audio meter built from six textures named
        /// audio1 to audio6.
        /// </summary>
        void HackCall()
        {
            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        if (!hcb)
                        {
                            hcb = true;
                            soundPlayer = new SoundPlayer(@".\scripts\ctOSV\call.wav");
                            soundPlayer.Play();

                            // The frame list is built as 11 rising runs (66 frames), then 5 and 6
                            // (68), then 11 more runs (134), then a 31-frame tail, 165 frames in
                            // all.
                            var frames = new List<int>();
                            for (int r = 0; r < 11; r++)
                            {
                                frames.AddRange(new[] { 1, 2, 3, 4, 5, 6 });
                            }
                            frames.AddRange(new[] { 5, 6 });
                            for (int r = 0; r < 11; r++)
                            {
                                frames.AddRange(new[] { 1, 2, 3, 4, 5, 6 });
                            }
                            frames.AddRange(new[] { 6, 5, 4, 3, 2, 1, 1, 2, 3, 4, 5, 6, 6, 5, 4, 3, 2, 1, 1, 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6 });

                            // There is a 100 ms wait before every frame except the first: 164
                            // waits, about 16.4 seconds. Each texture lasts 350 ms, so about four
                            // frames overlap at any time.
                            for (int f = 0; f < frames.Count; f++)
                            {
                                if (f > 0)
                                {
                                    GTA.Script.Wait(100);
                                }
                                // The frame number is joined into the path, so the values in the
                                // list must stay within 1 to 6 to match the shipped textures.
                                UI.DrawTexture("./scripts/ctOSV/audio" + frames[f] + ".png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
                            }
                            hcb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }
        /// <summary>
        /// Knocks out the engine of each helicopter within 360 units, then brings it back and
        /// repairs it.
        /// </summary>
        public void HackHeli()
        {
            if (LesterCalled || AidenCalled || BadBoyCalled)
            {
                if (ncs)
                {
                    if (!bout)
                    {
                        if (!helihackb)
                        {
                            helihackb = true;
                            soundPlayer = new SoundPlayer(@".\scripts\ctOSV\helihack.wav");
                            soundPlayer.Play();
                            var vehicles = World.GetNearbyVehicles(Game.Player.Character.Position, 360f);
                            foreach (Vehicle q in vehicles)
                            {
                                // Only helicopter models are touched; other vehicles in range are
                                // ignored.
                                if (q.Model.IsHelicopter)
                                {
                                    // Each helicopter spends 4 seconds at engine health 0, then 2
                                    // seconds at 200, before Repair; helicopters are handled one
                                    // after another, so three of them take about 18 seconds.
                                    q.EngineHealth = 0;
                                    GTA.Script.Wait(4000);
                                    q.EngineHealth = 200;
                                    GTA.Script.Wait(2000);
                                    q.Repair();
                                }
                            }
                            helihackb = false;
                        }
                        else
                        {
                            GTAVFunctions.Notify(mipt, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                            GTA.UI.Notify(nipt);
                        }
                    }
                    else
                    {
                        GTAVFunctions.Notify(mboutt, charactercolor + mcov, mcua, CHAR.CTOS, IconType.Chat_Box, true, true);
                    }
                }
                else
                {
                    GTAVFunctions.Notify(mncsf, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                    GTA.UI.Notify(nncsf);
                }
            }
            else
            {
                GTAVFunctions.Notify(mlabs, mcov, merror, CHAR.Default, IconType.SAD, true, true);
                GTA.UI.Notify(nlabs);
            }
        }

        /// <summary>
        /// Player label inserted into the dialogues; OnTick sets it from the current character
        /// model.
        /// </summary>
        private string playername;
        /// <summary>
        /// Connection message shown after each story call; OnTick chooses it per character.
        /// </summary>
        private string helptext;
        /// <summary>
        /// True from the start to the end of the blackout sequence; both tick handlers and every
        /// hack read it.
        /// </summary>
        private bool bout;
        /// <summary>
        /// The three called flags: set on a first call and restored by OnTick from marker files.
        /// Never cleared in this class.
        /// </summary>
        private bool AidenCalled;
        private bool LesterCalled;
        private bool BadBoyCalled;
        /// <summary>
        /// Color prefix put in front of the notification strings; every branch of OnTick sets it to
        /// empty.
        /// </summary>
        private string charactercolor;
        private bool bip;
        /// <summary>
        /// m-prefixed and n-prefixed notification texts, rebuilt by OnTick each tick and read by
        /// the hacks' error branches.
        /// </summary>
        private string mlabs;
        private string mncsf;
        private string mboutt;
        private string mipt;
        private string nlabs;
        private string nncsf;
        private string nipt;
        private string merror;
        private string mcov;
        private string mcua;
        private bool cbip;
        /// <summary>
        /// Connection flag: set true at the end of the connect sequence in Ctos_Centers and false
        /// at the end of the disconnect sequence; every hack requires it.
        /// </summary>
        private bool ncs;
        /// <summary>
        /// Last random amount drawn by Money or SystemKey.
        /// </summary>
        private int money;
        /// <summary>
        /// Base for the offset-based contact slots, read from the ini in LoadSettings.
        /// </summary>
        private int index;

        /// <summary>
        /// The loaded ini settings; assigned only when loading succeeds.
        /// </summary>
        private ScriptSettings Config;

        /// <summary>
        /// Replaced with a new player for each sound played; only the latest one is kept.
        /// </summary>
        public System.Media.SoundPlayer soundPlayer;

        /// <summary>
        /// Per-hack busy flags, each raised at the start of its hack and lowered at the end; a
        /// raised flag sends the next press to the error branch.
        /// </summary>
        private bool moneyb = false;
        private bool systemkeyb = false;
        private bool tripalarmb = false;
        private bool hackmessb = false;
        private bool trafficb = false;
        private bool hcb = false;
        private bool helihackb = false;
        /// <summary>
        /// Busy flags for the freight and metro hacks, raised inside their loops for each train
        /// found.
        /// </summary>
        private bool texp = false;
        private bool mexp = false;
        /// <summary>
        /// Set while the connect animation in Ctos_Centers runs, so that block does not start again
        /// meanwhile.
        /// </summary>
        private bool dipb = false;

    }
}
