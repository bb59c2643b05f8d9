/*
 * Registers eleven phone contacts and runs a scripted effect when the player selects one: three
 * one-off dialogue calls and eight repeatable world or HUD effects such as a flickering city
 * blackout, nearby car alarms, reckless traffic and added money. The constructor fills contactList
 * and hooks OnTick; each tick then calls contactList.Update(), which turns a selection into a call
 * to the matching handler, and refreshes the playername and helptext strings that the dialogue
 * handlers read. Each handler runs inside that tick and uses Wait to pace subtitles, textures and
 * sounds, so OnTick does not continue until it returns. Textures and WAV files are loaded by
 * relative path from a scripts/ctOSV folder under the game's working directory.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;
using GTAV_Functions;
using System.Drawing;
using iFruitContacts;
using System.Media;
namespace HackModv01b
{
    /// <summary>
    /// The script host creates the instance and calls the constructor. All state lives in instance
    /// fields, so the three call flags and the cached strings start over whenever the script is
    /// reloaded.
    /// </summary>
    public class ExampleScript : Script
    {


        /// <summary>
        /// Set to true at the end of CallAiden's dialogue; once true, selecting the contact does
        /// nothing. The flags are not persisted, so a script reload lets each call play again.
        /// </summary>
        private bool AidenCalled = false;
        /// <summary>
        /// Same one-shot guard for CallLester. Nothing checks AidenCalled here, so the dialogue
        /// contacts can be called in any order.
        /// </summary>
        private bool LesterCalled = false;
        /// <summary>
        /// One-shot guard for CallBadBoy, set just before its notification and help prompt.
        /// </summary>
        private bool BadBoyCalled = false;

        /// <summary>
        /// Created and filled in the constructor. OnTick must call Update on it every tick, because
        /// that is where a contact selection becomes a handler call.
        /// </summary>
        private iFruitContactCollection contactList;
        /// <summary>
        /// Holds a colour-coded character name for the dialogue. OnTick rewrites it each tick while
        /// the player uses one of the three recognised models; with any other model it keeps its
        /// last value. It is null until the first such tick, and string concatenation turns null
        /// into empty text.
        /// </summary>
        private string playername;
        /// <summary>
        /// Follows the same rules as playername and is shown by UI.Notify after each dialogue call.
        /// The three possible values differ only in their colour code.
        /// </summary>
        private string helptext;
        bool bout;
        /// <summary>
        /// A new SoundPlayer replaces this field for every sound. Play returns at once and plays on
        /// its own thread, so the Waits that follow run alongside the audio instead of waiting for
        /// it.
        /// </summary>
        public SoundPlayer soundPlayer;
        

        /// <summary>
        /// Only builds the contact list and hooks the tick; no game state is touched here, since
        /// all game calls happen in OnTick or in the handlers.
        /// </summary>
        public ExampleScript()
        {



            // OnTick is the only path by which the contact handlers run, because it is the only
            // place contactList.Update() is called.
            Tick += OnTick;
            // Must exist before the first tick, because OnTick calls Update on it without a null
            // check.
            contactList = new iFruitContactCollection();


            // One item variable is reused for every contact. Each lambda calls a fixed method and
            // does not read item, so reassigning item later does not change which handler a
            // contact runs. Each contact gets its own number, 29 through 39.
            iFruitContact item = new iFruitContact("Aiden Pearce", 31);
            // The parent and item arguments of Selected are ignored; every handler works from the
            // current player state instead.
            item.Selected += (parent, it) => CallAiden();
            contactList.Add(item);


            item = new iFruitContact("Lester", 29);
            item.Selected += (parent, it) => CallLester();
            contactList.Add(item);


            item = new iFruitContact("BadBoy177", 30);
            item.Selected += (parent, it) => CallBadBoy();
            contactList.Add(item);

            // None of the remaining eight contacts has a one-shot flag, so each can be selected
            // any number of times. A long one such as blackout or HackCall blocks the script for
            // its whole duration.
            item = new iFruitContact("Blackout", 32);
            item.Selected += (parent, it) => blackout();
            contactList.Add(item);

            item = new iFruitContact("Hack Traffic Lights", 33);
            item.Selected += (parent, it) => traffic();
            contactList.Add(item);

            item = new iFruitContact("Hack Civillian Bank", 34);
            item.Selected += (parent, it) => Money();
            contactList.Add(item);

            item = new iFruitContact("Hack Text Service", 35);
            item.Selected += (parent, it) => HackMess();
            contactList.Add(item);

            item = new iFruitContact("Hack Call", 36);
            item.Selected += (parent, it) => HackCall();
            contactList.Add(item);

            item = new iFruitContact("Hack Heli", 37);
            item.Selected += (parent, it) => HackHeli();
            contactList.Add(item);

            item = new iFruitContact("Hack Alarms", 38);
            item.Selected += (parent, it) => TripAlarm();
            contactList.Add(item);

            item = new iFruitContact("Hack System Key", 39);
            item.Selected += (parent, it) => SystemKey();
            contactList.Add(item);
        }
        /// <summary>
        /// Runs every game tick. Update goes first, so a handler it starts in this tick still sees
        /// the name and help text written by the previous tick.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            // Raises the Selected handler of a chosen contact. That handler's Waits run inside
            // this call, so the model checks below wait until it returns.
            contactList.Update();

            // The three checks are independent ifs, not an else-if chain, but only one model can
            // match at a time. Example: playing as Franklin sets playername to "~g~Franklin~w~",
            // where ~g~ turns the text green and ~w~ turns it back to white.
            if (Game.Player.Character.Model == PedHash.Michael)
            {
                playername = "~b~Micheal~w~";
                helptext = "~b~You are now connected to ctOS.~w~";
            }
            if (Game.Player.Character.Model == PedHash.Franklin)
            {
                playername = "~g~Franklin~w~";
                helptext = "~g~You are now connected to ctOS.~w~";
            }
            // Only this branch draws the HUD overlay, so it appears while the player is Trevor and
            // not for the other two models.
            if (Game.Player.Character.Model == PedHash.Trevor)
            {
                playername = "~r~Trevor~w~";
                helptext = "~r~You are now connected to ctOS.~w~";

                // Redrawn every tick with a 10000 ms lifetime, which keeps it on screen
                // continuously. After a switch away from Trevor, or while a handler holds the tick
                // inside Wait, the last request can keep it visible for up to 10 s. The first two
                // arguments are the texture index and draw level, 1 and 1 as in every draw in this
                // class.
                UI.DrawTexture("./scripts/ctOSV/HUD.png", 1, 1, 10000, new Point(0, 500), new Size(350, 100));
            }
        }

        /// <summary>
        /// Plays a one-time phone dialogue, then a HUD connection animation with sounds. The player
        /// is made invulnerable and loses control for 2000 ms before the first subtitle plus 3000
        /// ms after each of the five, 17000 ms in all. Both settings are restored before the
        /// notification.
        /// </summary>
        private void CallAiden()
        {
            // A second selection after the flag is set returns at once. The flag is set only once
            // the dialogue is over, and the Waits keep the tick inside this method until then, so
            // the contact cannot start a second overlapping run.
            if (AidenCalled == false)
            {
                // Protection is switched on before control is taken away and before the phone
                // animation starts, so the character cannot be hurt while the player cannot
                // respond.
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                // Blocks player input for the whole dialogue; it is given back only after the last
                // subtitle has had its 3000 ms.
                Game.Player.CanControlCharacter = false;

                // Starts the phone animation, which Task.ClearAll ends after the dialogue.
                Game.Player.Character.Task.UseMobilePhone();

                // Each Wait yields to the game for the given milliseconds. Each subtitle lasts
                // 3000 ms and the next Wait is also 3000 ms, so every line is replaced just as it
                // would expire.
                Wait(2000);
                // playername already carries its own colour codes, so the speaker prefix is
                // coloured and the rest of the line stays white.
                UI.ShowSubtitle("Aiden Pearce : Hey " + playername + " , this is Aiden, I'm Lester's Friend", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Lester the Molestor's friend? Even I wouldn't go that low, but what's up?", 3000);

                Wait(3000);
                UI.ShowSubtitle("Aiden Pearce : Um anyway, Lester told me to hook you up with some gear. ", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : What gear?", 3000);

                Wait(3000);
                UI.ShowSubtitle("Aiden Pearce : Lester will explain. Gotta go, phone me if you need anything, " + playername, 3000);
                Wait(3000);

                // These five resets and the control restore mirror the settings made before the
                // dialogue. A protection flag added above must also be cleared here, or the
                // character stays protected after the call.
                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                // Clears the phone-use task started at the beginning, so the character puts the
                // phone away.
                Game.Player.Character.Task.ClearAll();
                // Gives the character 2000 ms to return to normal before the notification appears.
                Wait(2000);

                // helptext is whatever OnTick last wrote; it is still null if the player has never
                // been one of the three recognised models.
                UI.Notify(helptext, true);

                // Set here, after the dialogue and before the remaining effects, so the call
                // cannot replay even if the rest of the method later returns early.
                AidenCalled = true;
                // The notification text names Trevor whatever model the player uses; only the
                // subtitles use playername. CHAR.Michael is passed as the picture.
                GTAVFunctions.Notify("Nice to meet you Trevor. We'll be in touch.", "Aiden Pearce", "Nice to meet you.", CHAR.Michael, IconType.Chat_Box, true, true);

                // Pauses 10000 ms between the notification and the HUD animation.
                Wait(10000);
                // Draws one texture at one spot many times with short lifetimes and short gaps, so
                // it blinks: 150 ms, four 50 ms flashes 100 ms apart, a 5000 ms steady display,
                // then a second run of flashes. The Waits add up to 300 + 400 + 200 + 5000 + 400 +
                // 200 = 6500 ms after the 10 s pause.
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                // Play starts the clip without blocking, so the texture flashes continue while the
                // sound plays.
                soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                soundPlayer.Play();
                Wait(300);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(200);
                // Here the Disconnected sound starts at the same moment as the 5000 ms steady
                // display. In CallLester and CallBadBoy it starts after that display.
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                soundPlayer.Play();
                // Covers the 5000 ms steady display, so the flashes below start when it ends.
                Wait(5000);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(200);
                // Last flash. The method then returns through contactList.Update to OnTick, which
                // carries on with the model checks.
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            }
        }
        /// <summary>
        /// The 26 subtitle lines alternate speakers, starting with the contact, so each side has 13
        /// lines. The notification passes CHAR.Lester as its picture, where CallAiden and
        /// CallBadBoy pass CHAR.Michael.
        /// </summary>
        private void CallLester()
        {
            // Same structure as CallAiden, with 26 subtitle lines. Including the final Wait, the
            // player is protected and frozen for 2000 + 26 × 3000 = 80000 ms before control
            // returns.
            if (LesterCalled == false)
            {
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;

                Game.Player.Character.Task.UseMobilePhone();

                // The first subtitle appears 2000 ms after the phone animation starts. With 3000
                // ms between lines, the 26th appears at 2000 + 25 × 3000 = 77000 ms.
                Wait(2000);
                UI.ShowSubtitle("Lester : HAHA YES TAKE THAT SUCKER IM LEVEL 216!", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Lester...what the fuck are you doing...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : I'm playing Zombie Crush 6 AND I JUST GOT TO LEVEL 216!", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : You my friend, are lonely...and sad...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : It's called a game Trevor...anyway, did you get the call?", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Yeah, guy sounded...weird...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : He's not weird he's the most famous hacker who took down the largest ctOS newtork in Chicago!", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Yea...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : You don't know about ctOS? It's the larg-", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Listen, I really don't give a fuck...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : Sigh, alright.", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : So are you going to explain to me why you gave my phone these new features or are you gonna continue being a dork...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : Yeah, yeah right. Hmm...", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Anyday now Les...", 3000);


                Wait(3000);
                UI.ShowSubtitle("Lester : Oh right, I gave you those new features so you can do a couple of things for me.", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Woah woah slow down your role there. Why would I do stuff for you?", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : Thought you might say that, which is why there's a score involved to.", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : How much we talking?", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : 1...billion! Plus you get to use those features whenever you like.", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Oh, fuck. Alight. What do I have to do?", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : Ill text you the info. Oh, by the way. The more you unlock the network, the more features you unlock on that phone!", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Network? What network?", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : Let's just say ctOS has come to town, and we are gonna take it down!", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Ok...", 3000);

                Wait(3000);
                UI.ShowSubtitle("Lester : ALRIGHT DIE YOU ZOMBIES I WANNA GET TO LEVEL 217!", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : As I said before...sad and lonley...", 3000);

                Wait(3000);
                // Control returns at 80000 ms, and the 2000 ms Wait below delays the notification
                // to about 82000 ms after the selection.
                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);

                UI.Notify(helptext, true);

                // Set after the restore and before the notification, in the same place as in
                // CallAiden.
                LesterCalled = true;
                GTAVFunctions.Notify("Alright so the ctOS system will be online tommorow, I need you to come to my house ASAP.", "Lester", "Come Soon", CHAR.Lester, IconType.Chat_Box, true, true);

                // A 10 s pause after the notification, as in CallAiden, before the same overlay
                // sequence.
                Wait(10000);


                // Uses the same blink pattern and the same 6500 ms of Waits as CallAiden's
                // animation.
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                soundPlayer.Play();                                                                                    
                Wait(300);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                // The 5000 ms Wait comes before the Disconnected sound, so the sound plays as the
                // steady display ends and the second run of flashes begins.
                Wait(5000);
                soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                soundPlayer.Play();
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            }
        }
        /// <summary>
        /// A one-time dialogue call guarded by BadBoyCalled. Its five subtitle lines make control
        /// return after the same 17000 ms as CallAiden. Unlike the other calls, it shows a phone
        /// help prompt after the notification and before the HUD animation.
        /// </summary>
        private void CallBadBoy()
        {

            if (BadBoyCalled == false)
            {
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Game.Player.CanControlCharacter = false;

                Game.Player.Character.Task.UseMobilePhone();

                Wait(2000);
                // The speaker label is written into the subtitle text itself; nothing ties it to
                // the contact name shown in the phone list.
                UI.ShowSubtitle("BadBoy117 : Hello " + playername + " , it's nice to finnaly meet you.", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Who is this?", 3000);

                Wait(3000);
                UI.ShowSubtitle("BadBoy117 : I am BadBoy117, I will be your entry into the ctOS networks throughout LS.", 3000);

                Wait(3000);
                UI.ShowSubtitle(playername + " : Er...yea?", 3000);

                Wait(3000);
                UI.ShowSubtitle("BadBoy117 : Lester will explain. Check your phone for the list of networks.", 3000);

                Wait(3000);
                // The same restore sequence as the other calls, clearing the flags in the order
                // they were set.
                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Game.Player.CanControlCharacter = true;
                Game.Player.Character.Task.ClearAll();
                Wait(2000);

                UI.Notify(helptext, true);

                BadBoyCalled = true;
                GTAVFunctions.Notify("Do not dissapoint me. You have to earn my trust.", "BadBoy117", "Do not dissapoint me.", CHAR.Michael, IconType.Chat_Box, true, true);

                // The game replaces ~INPUT_PHONE~ with the button bound to the phone control. The
                // prompt is requested once and a 10000 ms Wait follows at once, so how long it
                // stays up depends on the game's help-text handling, not on this script.
                DisplayHelpTextThisFrame("Open your phone ~INPUT_PHONE~ to access your new hack's and hack San Andreas!");



                Wait(10000);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\Connected.wav");
                soundPlayer.Play();
                Wait(300);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 5000, new Point(500, 50), new Size(242, 80));
                // As in CallLester, the Disconnected sound follows the 5000 ms steady display
                // instead of starting with it.
                Wait(5000);
                soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\Disconnected.wav");
                soundPlayer.Play();
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 150, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(100);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
                Wait(200);
                UI.DrawTexture("./scripts/ctOSV/ctOSConnectedLS.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            }

        }
        /// <summary>
        /// Shows a help-box message with three native calls in order. The first starts a text
        /// command in the "STRING" format, the second adds the given text to it, and the third
        /// displays that pending text as help.
        /// </summary>
        void DisplayHelpTextThisFrame(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);

            // The four numeric arguments go to the native unchanged. The method takes no duration,
            // so the game decides how long the box stays.
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 1, -1);
        }
        /// <summary>
        /// Flickers the world lights, holds a blackout for 40 s, flickers again and ends with the
        /// lights on; the player is ignored by everyone for the whole run. The Waits add up to
        /// 44600 ms, during which OnTick does not continue. Each toggle is paired with a short draw
        /// of the blackout icon, so the icon blinks with the lights.
        /// </summary>
        private void blackout()
        {
            // SetBlackout(true) turns the city lights off and false turns them back on. The calls
            // strictly alternate, twenty in all, starting with true and ending with false, so a
            // new toggle must be added in pairs to keep the lights on at the end.
            World.SetBlackout(true);

            // Started right after the first toggle and without blocking, so the opening flicker
            // runs under the sound.
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\BlackoutStart.wav");
            soundPlayer.Play();

            // Set before the first Wait and cleared only at the very end. Any early return added
            // in between must also clear it, or the player stays ignored.
            Game.Player.IgnoredByEveryone = true;
            // The opening flicker uses five 100 ms gaps, then a 200 ms gap, then two of 700 ms,
            // 2100 ms in all before the long hold.
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(200);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(700);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            // This 200 ms icon draw has no Wait before the next toggle, so it overlaps the 700 ms
            // gap that follows.
            World.SetBlackout(false);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 200, new Point(500, 50), new Size(242, 80));
            Wait(700);
            World.SetBlackout(true);
            // The icon's 40000 ms lifetime matches the Wait below, so it stays up for exactly as
            // long as the blackout is held.
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 40000, new Point(500, 50), new Size(242, 80));
            Wait(40000);
            // The ending sound starts as the 40 s hold ends, and the closing flicker runs under
            // it.
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\BlackoutOver.wav");
            soundPlayer.Play();
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            // The closing flicker uses gaps of 100, 700, 700 and 200 ms, then four of 100 ms and
            // two of 200 ms, 2500 ms in all. That gives 2100 + 40000 + 2500 = 44600 ms for the
            // method.
            World.SetBlackout(false);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(700);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 350, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(700);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 350, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(200);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 100, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 50, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);
            Wait(200);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 100, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(true);
            Wait(200);
            UI.DrawTexture("./scripts/ctOSV/blackoutIcon.png", 1, 1, 100, new Point(500, 50), new Size(242, 80));
            World.SetBlackout(false);

            // Cleared last, after the final toggle has turned the lights back on.
            Game.Player.IgnoredByEveryone = false;
        }

        /// <summary>
        /// Adds a fixed 1980 to the player's money, plays the hack sound and shows a texture for
        /// 10000 ms. It has no guard, so each selection adds the amount again. Example: a player
        /// with 5000 has 6980 after one selection and 8960 after two.
        /// </summary>
        private void Money()
        {
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\hack.wav");
            soundPlayer.Play();
            Game.Player.Money += 1980;
            // Uses the 10000 ms lifetime and has no Wait, so the method returns at once while the
            // texture stays up.
            UI.DrawTexture("./scripts/ctOSV/Money.png", 1, 1, 10000, new Point(350, 500), new Size(242, 80)); //MONEY
        }

        /// <summary>
        /// Does the same as Money except for the texture and its size: it also adds 1980 to the
        /// player's money on each selection.
        /// </summary>
        private void SystemKey()
        {
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\hack.wav");
            soundPlayer.Play();
            Game.Player.Money += 1980;
            // This texture is 468 by 61, wider and shorter than the Money texture, at the same
            // position.
            UI.DrawTexture("./scripts/ctOSV/SystemKey.png", 1, 1, 10000, new Point(350, 500), new Size(468, 61));
        }
        /// <summary>
        /// Starts the alarm of every nearby vehicle whose alarm is not already sounding, after
        /// enabling an alarm on it. It has no Wait, so it finishes within the tick.
        /// </summary>
        public void TripAlarm()
        {
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\hack.wav");
            soundPlayer.Play();
            // The 70 m radius is measured from the player's position. No vehicle is filtered out,
            // so the player's own car is included when it is in range.
            Vehicle[] vehicles = World.GetNearbyVehicles(Game.Player.Character.Position, 70f);
            foreach (Vehicle vehicle in vehicles)
            {
                // Vehicles already sounding are skipped, so their alarm is not restarted.
                if (vehicle.AlarmActive == false)
                {
                    // Set before StartAlarm, so a vehicle created without an alarm can still sound
                    // one.
                    vehicle.HasAlarm = true;
                    vehicle.StartAlarm();
                }
            }
        }

        /// <summary>
        /// Shows six chat images one after another at the same place and returns as soon as the
        /// sixth is drawn. The images start at 0, 2500, 5000, 7500, 10500 and 13000 ms, and the
        /// sixth stays up until about 18000 ms, after the method has returned.
        /// </summary>
        private void HackMess()
        {
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\hack.wav");
            soundPlayer.Play();
            // Each image asks for 5000 ms but the next follows after 2500 ms, so consecutive
            // requests overlap. The fourth is the exception: it asks for 3000 ms with a matching
            // 3000 ms Wait.
            UI.DrawTexture("./scripts/ctOSV/Chat1.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
            Wait(2500);
            UI.DrawTexture("./scripts/ctOSV/Chat2.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
            Wait(2500);
            UI.DrawTexture("./scripts/ctOSV/Chat3.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
            Wait(2500);
            UI.DrawTexture("./scripts/ctOSV/Chat4.png", 1, 1, 3000, new Point(400, 500), new Size(519, 199));
            Wait(3000);
            UI.DrawTexture("./scripts/ctOSV/Chat5.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
            Wait(2500);
            UI.DrawTexture("./scripts/ctOSV/Chat6.png", 1, 1, 5000, new Point(400, 500), new Size(519, 199));
        }
        /// <summary>
        /// Sends drivers near the player racing toward the position of the next ped in the nearby
        /// list, after setting driving-style flags for ignoring lights, overtaking and rushing. It
        /// issues the tasks and returns without waiting.
        /// </summary>
        private void traffic()
        {

            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\hack.wav");
            soundPlayer.Play();
            Ped p = Game.Player.Character;
            // The radius is 360 around the player's character. This overload takes a ped as its
            // centre and leaves that ped out of the result, so the player is never in the list.
            Ped[] peds = World.GetNearbyPeds(p, 360f);
            // Example with three nearby peds A, B and C, where A and B are driving: A is sent to
            // B's position and B to C's position.
            for (int i = 0; i < peds.Length; i++)
            {
                // The i + 1 < peds.Length check keeps peds[i + 1] in range. As a result, the last
                // ped in the array is never retasked, even if it is driving.
                if (peds[i].IsInVehicle() && i + 1 < peds.Length)
                {
                    // IsInVehicle passed above, so CurrentVehicle is the vehicle this ped is in;
                    // its speed feeds the target speed below.
                    Vehicle v = peds[i].CurrentVehicle;
                    // The first assignment replaces whatever style the ped had, and the two |=
                    // lines add flags, so the result is exactly these three flags combined.
                    peds[i].DrivingStyle = DrivingStyle.IgnoreLights;
                    peds[i].DrivingStyle |= DrivingStyle.SometimesOvertakeTraffic;
                    peds[i].DrivingStyle |= DrivingStyle.Rushed;
                    // The target is the next ped's current position, whether that ped is walking
                    // or driving, and the 1 is the radius within which it counts as reached. The
                    // speed is the vehicle's current speed plus 290: a car moving at 12 gets 302,
                    // and a stopped car gets 290.
                    peds[i].Task.DriveTo(v, peds[i + 1].Position, 1, v.Speed + 290);
                }
            }
        }
        /// <summary>
        /// Plays the call sound and animates a waveform by cycling six textures, one every 100 ms,
        /// for 189 frames. Its 188 Waits block the script for 18800 ms, and the final frame lasts
        /// 350 ms beyond that. Most runs go from the first image to the sixth, with a few reversed
        /// or repeated frames near the end.
        /// </summary>
        private void HackCall()
        {
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\call.wav");
            soundPlayer.Play();
            // Every frame asks for 350 ms but the next is drawn 100 ms later, so each request
            // outlasts the gap. All frames use the same index, level, position and size, 272 by
            // 68.
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            // Here the cycle restarts at the fifth image instead of the first.
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);

            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);

            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);

            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));

            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            // From here the order runs backward from the sixth image to the first, then forward
            // again. The first image repeats before the two final forward runs.
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio1.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio2.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio3.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio4.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            UI.DrawTexture("./scripts/ctOSV/audio5.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
            Wait(100);
            // Last frame; no Wait follows, so the method returns while it is still on screen.
            UI.DrawTexture("./scripts/ctOSV/audio6.png", 1, 1, 350, new Point(500, 50), new Size(272, 68));
        }
        /// <summary>
        /// Finds vehicles of one model near the player and, one at a time, sets the engine health
        /// to 0, waits 4 s, raises it to 200, waits 2 s and repairs the vehicle. Each vehicle takes
        /// 6000 ms, so three matches block the script for 18000 ms.
        /// </summary>
        public void HackHeli()
        {
            soundPlayer = new System.Media.SoundPlayer(@".\scripts\ctOSV\helihack.wav");
            soundPlayer.Play();
            // The cast turns the integer into a Model to filter the query, with a radius of 360
            // around the player's position. The array is captured once, so vehicles of that model
            // that arrive during the Waits are not affected.
            Vehicle[] heli = World.GetNearbyVehicles(Game.Player.Character.Position, 360f, (Model)353883353);
            foreach (Vehicle v in heli)
            {
                // Only the current vehicle is changed; the next one in the list is untouched until
                // this one has been repaired.
                v.EngineHealth = 0;
                Wait(4000);
                v.EngineHealth = 200;
                Wait(2000);
                // Repair restores the vehicle fully, so the engine health of 200 set above lasts
                // only for the 2000 ms Wait.
                v.Repair();
            }
        }
    }


}
