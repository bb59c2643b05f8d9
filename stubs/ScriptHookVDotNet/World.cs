/*
 * Stand-in for the script host's World: a small in-memory world of peds, vehicles, blips and
 * cameras, each with its own handle. The nearby searches really filter by distance (and by model
 * where one is given), in the order the entities were made, the player first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;

namespace GTA
{
    public static class World
    {
        static int nextHandle;
        static readonly List<Entity> entities = new List<Entity>();
        static readonly Dictionary<int, Blip> blips = new Dictionary<int, Blip>();
        static readonly List<Camera> cameras = new List<Camera>();

        public static Ped[] GetNearbyPeds(Vector3 position, float radius)
        {
            return entities.OfType<Ped>().Where(p => p.Position.DistanceTo(position) <= radius).ToArray();
        }

        /// <summary>The peds near this ped, leaving the ped itself out.</summary>
        public static Ped[] GetNearbyPeds(Ped ped, float radius)
        {
            return GetNearbyPeds(ped.Position, radius).Where(p => p != ped).ToArray();
        }

        public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius)
        {
            return entities.OfType<Vehicle>().Where(v => v.Position.DistanceTo(position) <= radius).ToArray();
        }

        public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius, Model model)
        {
            return GetNearbyVehicles(position, radius).Where(v => v.Model == model).ToArray();
        }

        public static Blip CreateBlip(Vector3 position)
        {
            Blip blip = new Blip(++nextHandle) { position = position };
            blips[blip.Handle] = blip;
            Console.WriteLine(blip + " created at " + position);
            return blip;
        }

        public static Ped CreatePed(Model model, Vector3 position)
        {
            Ped ped = AddPed(model, position);
            Console.WriteLine(ped + " created at " + position);
            return ped;
        }

        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fov)
        {
            Camera camera = new Camera(++nextHandle);
            cameras.Add(camera);
            Console.WriteLine(camera + " created at " + position + " rotation " + rotation + " fov " + fov);
            return camera;
        }

        public static void DestroyAllCameras()
        {
            cameras.Clear();
            Console.WriteLine("all cameras destroyed");
        }

        public static void SetBlackout(bool enable)
        {
            Console.WriteLine("blackout " + (enable ? "on" : "off"));
        }

        internal static Ped AddPed(Model model, Vector3 position)
        {
            Ped ped = new Ped(++nextHandle, model, position);
            entities.Add(ped);
            return ped;
        }

        /// <summary>
        /// Adds a vehicle of the given kind (car, heli or train), optionally with a driver in it.
        /// </summary>
        internal static Vehicle AddVehicle(Model model, Vector3 position, string kind, bool driven)
        {
            Model.Kinds[model.Hash] = kind;
            Vehicle vehicle = new Vehicle(++nextHandle, model, position);
            entities.Add(vehicle);
            if (driven)
                AddPed(new Model("a_m_y_business_01"), position).CurrentVehicle = vehicle;
            return vehicle;
        }

        internal static Entity Find(int handle)
        {
            return entities.FirstOrDefault(e => e.Handle == handle);
        }

        internal static Blip FindBlip(int handle)
        {
            return blips.TryGetValue(handle, out Blip blip) ? blip : null;
        }

        internal static void Reset()
        {
            nextHandle = 0;
            entities.Clear();
            blips.Clear();
            cameras.Clear();
        }
    }
}
