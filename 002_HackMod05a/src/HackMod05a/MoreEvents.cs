/*
 * Gives phone behaviour to peds near the player. Two Tick handlers run one after the other on the
 * same 30-second interval. PhoneUsers gives each eligible ped within 20 units a phone task, plus a
 * cruise task if it sits in a car. TextUsers then starts a randomly chosen phone scenario in place
 * for eligible peds on foot. Both handlers share the random generator and the duration field,
 * which is overwritten for each ped just before use.
 */
using System;
using GTA;
using GTA.Native;
using GTA.Math;

namespace HackMod05a
{
    public class MoreEvents : Script

    {
        /// <summary>
        /// Holds milliseconds and is reassigned for each ped right before use, so no value carries
        /// over between peds or ticks.
        /// </summary>
        private int duration;
        /// <summary>
        /// Holds a 1-based pick into PhoneScenarios and is set only in TextUsers.
        /// </summary>
        private int scenario;
        /// <summary>
        /// A single generator that both handlers draw from.
        /// </summary>
        private Random rnd = new Random();
        /// <summary>
        /// These are the same six scenario names that Drawer tests for its texting label.
        /// </summary>
        private static readonly string[] PhoneScenarios = { "WORLD_HUMAN_MOBILE_FILM_SHOCKING", "WORLD_HUMAN_STAND_MOBILE", "WORLD_HUMAN_STAND_MOBILE_UPRIGHT", "WORLD_HUMAN_TOURIST_MOBILE", "EAR_TO_TEXT", "EAR_TO_TEXT_FAT" };
        public MoreEvents()
        {
            // Both handlers share this 30000 ms interval, so each runs at most about every 30
            // seconds.
            Interval = 30000;
            Tick += PhoneUsers;
            // Handlers run in subscription order, so on each tick TextUsers sees peds that
            // PhoneUsers may have just tasked.
            Tick += TextUsers;


        }


        /// <summary>
        /// Gives each eligible nearby ped a phone task lasting a random 10 to 100 seconds; unlike
        /// TextUsers, it also accepts peds in vehicles.
        /// </summary>
        private void PhoneUsers(object sender, EventArgs e)
        {
            foreach (Ped p in World.GetNearbyPeds(Game.Player.Character.Position, 20f))
            {

                // Usable comes first and && short-circuits, so no property is read from a ped that
                // is null or no longer exists. The remaining tests drop the playable models and
                // peds that are fighting, hurt, dead, in cover, airborne, in water, in aircraft,
                // boats, trains or police vehicles, grouped, or being attacked.
                if ((Some_Calls.Usable(p))
                && p.Model != PedHash.Michael
                && p.Model != PedHash.Franklin
                && p.Model != PedHash.Trevor
                && p.IsInAir == false
                && p.IsInBoat == false
                && p.IsInCombat == false
                && p.IsInCover() == false
                && p.IsInCoverFacingLeft == false
                && p.IsInFlyingVehicle == false
                && p.IsInGroup == false
                && p.IsInHeli == false
                && p.IsInjured == false
                && p.IsInMeleeCombat == false
                && p.IsInPlane == false
                && p.IsInPoliceVehicle == false
                && p.IsInSub == false
                && p.IsInTrain == false
                && p.IsInWater == false
                && p.IsAimingFromCover == false
                && p.IsAlive
                && p.IsAttached() == false
                && p.IsBeingJacked == false
                && p.IsBeingStealthKilled == false
                && p.IsBeingStunned == false
                && p.IsDead == false
                && p.IsDoingDriveBy == false
                && p.IsDucking == false
                && p.IsGettingIntoAVehicle == false
                && p.IsGettingUp == false
                && p.IsGoingIntoCover == false
                && p.IsHuman == true)

                {
                    // The upper bound of Next is exclusive, so duration ranges from 10000 to 99999
                    // ms.
                    duration = rnd.Next(10000, 100000);


                    p.Task.UseMobilePhone(duration);
                    // A ped in a car also gets a cruise task in its current vehicle at speed 50,
                    // so it has a driving task as well; peds in other vehicle types get only the
                    // phone task.
                    if (p.IsInVehicle())

                    {
                        if (p.CurrentVehicle.Model.IsCar)

                        {
                            p.Task.CruiseWithVehicle(p.CurrentVehicle, 50f);


                        }
                    }
                }
              


            }
        }
        /// <summary>
        /// Puts eligible peds on foot into one of six phone scenarios, each for a random 10 to 100
        /// seconds.
        /// </summary>
        private void TextUsers(object sender, EventArgs e)
        {
            foreach (Ped p in World.GetNearbyPeds(Game.Player.Character.Position, 20f))

            {


                // This runs before any property read, because a ped in the list may already be
                // gone.
                if (Some_Calls.Usable(p))

                {


                    if (p.Model != PedHash.Michael
                    && p.Model != PedHash.Franklin
                    && p.Model != PedHash.Trevor)

                    {


                        // Uses the same eligibility as PhoneUsers plus a not-in-vehicle test, so
                        // scenarios only start for peds on foot.
                        if ((p.IsInAir == false
                        && p.IsInBoat == false
                        && p.IsInCombat == false
                        && p.IsInCover() == false
                        && p.IsInCoverFacingLeft == false
                        && p.IsInFlyingVehicle == false
                        && p.IsInGroup == false
                        && p.IsInHeli == false
                        && p.IsInjured == false
                        && p.IsInMeleeCombat == false
                        && p.IsInPlane == false
                        && p.IsInPoliceVehicle == false
                        && p.IsInSub == false
                        && p.IsInTrain == false
                        && p.IsInWater == false
                        && p.IsAimingFromCover == false
                        && p.IsAlive
                        && p.IsAttached() == false
                        && p.IsBeingJacked == false
                        && p.IsBeingStealthKilled == false
                        && p.IsBeingStunned == false
                        && p.IsDead == false
                        && p.IsDoingDriveBy == false
                        && p.IsDucking == false
                        && p.IsGettingIntoAVehicle == false
                        && p.IsGettingUp == false
                        && p.IsGoingIntoCover == false
                        && p.IsHuman == true
                        && !p.IsInVehicle()))

                        {
                            // Next(1, 7) yields 1 to 6, one value per entry of PhoneScenarios, so
                            // every draw starts exactly one; the game ends it after duration
                            // milliseconds.
                            duration = rnd.Next(10000, 100000);
                            scenario = rnd.Next(1, 7);
                            // Passes the ped's own position and heading, so the scenario starts
                            // where the ped stands and faces the same way; scenario - 1 turns the
                            // 1-based draw into an index from 0 to 5.
                            Function.Call(Hash.TASK_START_SCENARIO_AT_POSITION, p, PhoneScenarios[scenario - 1], p.Position.X, p.Position.Y, p.Position.Z, p.Heading, duration, false, true);
                            }
                        }
                    }


                }





            }

    }
}
