/*
 * The library's example: a script that, when the D-pad right button is pressed, saves the player's
 * location to scripts\Locations.txt and tells where the waypoint is.
 */
using System;
using GTA;
using GTAV_Functions;

namespace GTAVFunctionsExample
{
    public class LocationSaver : Script
    {
        public LocationSaver()
        {
            Tick += OnTick;
        }

        void OnTick(object sender, EventArgs e)
        {
            if (!GTAVFunctions.Gampad(GameControl.DpadRight))
                return;

            GTAVFunctions.SaveNewLocation();
            Waypoint waypoint = GTAVFunctions.GetWaypoint();
            string message = waypoint.Found ? "Waypoint at " + waypoint.Position : "No waypoint set";
            GTAVFunctions.Notify(message, GTAVFunctions.getCharacterName(), "Locations", CHAR.Default, IconType.Chat_Box);
        }
    }
}
