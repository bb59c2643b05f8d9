/*
 * Draws floating labels over peds near the player. On each tick it scans every ped within 50 units
 * of the player and skips the three playable character models. It writes "Ped Texting" over peds
 * in one of six phone scenarios, and "Ped Calling" over peds for which a native called by hash
 * returns true.
 */
using System;
using GTA;
using GTA.Native;
using GTA.Math;
using GTAV_Functions;
using System.Drawing;
namespace HackMod05a
{
    public class Drawer : Script
    {
        public Drawer()
        {
            // An Interval of 5 reruns OnTick at most every 5 ms, so the scan and both draw checks
            // repeat almost constantly.
            Interval = 5;
            Tick += OnTick;
        }
        private void OnTick(object sender, EventArgs e)
        {
            foreach (Ped p in World.GetNearbyPeds(Game.Player.Character.Position, 50f))
            {
                // Excluding these three models means the player's own character never gets a
                // label.
                if (p.Model != PedHash.Michael
                    && p.Model != PedHash.Franklin
                    && p.Model != PedHash.Trevor)
                {
                    if (Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, p, "EAR_TO_TEXT")
                || Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, p, "EAR_TO_TEXT_FAT")
                || Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, p, "WORLD_HUMAN_MOBILE_FILM_SHOCKING")
                || Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, p, "WORLD_HUMAN_STAND_MOBILE")
                || Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, p, "WORLD_HUMAN_STAND_MOBILE_UPRIGHT")
                || Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, p, "WORLD_HUMAN_TOURIST_MOBILE"))

                    {
                        GTAVFunctions.DrawTextOnPed(p, "Ped Texting", Vector3.Zero, Color.White, 50f, Bone.IK_Head, true, 0.23f, false, GTA.Font.Monospace);
                    }

                    // This check is separate from the scenario test, so one ped can get both
                    // labels in the same tick.
                    if (Function.Call<bool>((Hash)0xB8EBB1E9D3588C10, p))

                    {

                        GTAVFunctions.DrawTextOnPed(p, "Ped Calling", Vector3.Zero, Color.White, 50f, Bone.IK_Head, true, 0.23f, false, GTA.Font.Monospace);

                    }

                }



            }
        }
    }
}
