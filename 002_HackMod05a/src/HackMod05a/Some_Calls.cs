/*
 * Shared helpers. Usable and UsableBlip are existence checks for entities and blips. nearcenter
 * tests whether the player stands inside any of nine circular zones, taking each centre from
 * Centers and each radius from the public static fields here.
 */
using GTA;

namespace HackMod05a
{
    public static class Some_Calls
    {

        /// <summary>
        /// The radii are public and static so other code can set them. A static float starts at 0,
        /// and a zone with radius 0 can never match, because a distance is never negative.
        /// </summary>
        public static float paletobaycenterradius;
        public static float lamesacenterradius;
        public static float vinewoodhillscenterradius;
        public static float thedockscenterradius;
        public static float chumashcenterradius;
        public static float grapeseedcenterradius;
        public static float sandyshorescenterradius;
        public static float lapuertacenterradius;
        public static float vespuccicenterradius;


        /// <summary>
        /// The null test runs first and &amp;&amp; short-circuits, so Exists is never called on
        /// null; UsableBlip follows the same rule.
        /// </summary>
        public static bool Usable(Entity entity)
        {
            return entity != null && entity.Exists();
        }


        public static bool UsableBlip(Blip blip)
        {
            return blip != null && blip.Exists();
        }
        /// <summary>
        /// Tests the zones in a fixed order and returns on the first whose centre is strictly
        /// closer than its radius. Example: at distance 150 from the Paleto Bay centre with radius
        /// 200, it returns true without checking the rest; at exactly 200, that zone fails.
        /// </summary>
        public static bool nearcenter()
        {
            if (Game.Player.Character.Position.DistanceTo(Centers.paletobaycenter) < paletobaycenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.lamesacenter) < lamesacenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.vinewoodhillscenter) < vinewoodhillscenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.thedockscenter) < thedockscenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.chumashcenter) < chumashcenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.grapeseedcenter) < grapeseedcenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.sandyshorescenter) < sandyshorescenterradius)
            {

                return true;
            }

            if (Game.Player.Character.Position.DistanceTo(Centers.lapuertacenter) < lapuertacenterradius)
            {

                return true;
            }

            // The last zone's comparison is returned directly, so false means none of the nine
            // zones matched.
            return Game.Player.Character.Position.DistanceTo(Centers.vespuccicenter) < vespuccicenterradius;
        }

    }
}
