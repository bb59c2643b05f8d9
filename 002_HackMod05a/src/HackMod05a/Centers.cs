/*
 * Holds shared static state for ten fixed map locations, with a Blip slot and a world position for
 * each, plus one label string that all of them share.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;

namespace HackMod05a
{
    public static class Centers
    {
        /// <summary>
        /// The Blip fields stay null until code elsewhere assigns them, since nothing here does.
        /// Each pairs with the Vector3 of the same prefix below.
        /// </summary>
        public static Blip paletobaycenterblip;
        public static Blip lamesacenterblip;
        public static Blip vinewoodhillscenterblip;
        public static Blip thedockscenterblip;
        public static Blip chumashcenterblip;
        public static Blip grapeseedcenterblip;
        public static Blip sandyshorescenterblip;
        public static Blip lapuertacenterblip;
        public static Blip vespuccicenterblip;
        public static Blip FBIcenterblip;
        /// <summary>
        /// One label for every location rather than one per center.
        /// </summary>
        public static string ccenter = "ctOS Center";

        /// <summary>
        /// Coordinates are X, Y, Z floats. Z is height, so the Vinewood Hills entry (214.29) sits
        /// far above the dockside ones near 4 to 7.
        /// </summary>
        public static Vector3 paletobaycenter = new Vector3(-183.85f, 6288.24f, 30.96f);
        public static Vector3 lamesacenter = new Vector3(718.82f, -1401.88f, 25.86f);
        public static Vector3 vinewoodhillscenter = new Vector3(83.47f, 812.35f, 214.29f);
        public static Vector3 thedockscenter = new Vector3(457.19f, -2952.81f, 6.04f);
        public static Vector3 chumashcenter = new Vector3(-3167.48f, 1126.94f, 20.97f);
        public static Vector3 grapeseedcenter = new Vector3(2172.48f, 5110.98f, 47.46f);
        public static Vector3 sandyshorescenter = new Vector3(1884.47f, 3763.74f, 32.82f);
        public static Vector3 lapuertacenter = new Vector3(-802.71f, -1554f, 6.54f);
        public static Vector3 vespuccicenter = new Vector3(-1349.42f, -1431.51f, 4.32f);
        public static Vector3 FBIcenter = new Vector3(92.02f, -739.67f, 45.76f);
    }
}
