/*
 * Stand-in for the script host's Game, Player and Model. The player starts as Michael, away from
 * every ctOS centre, with no money. Model names hash with the game's lower-cased one-at-a-time
 * hash, so a model typed at the host by name matches the hash the scripts compare with.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GTA.Math;

namespace GTA
{
    public static class Game
    {
        /// <summary>Game time in ms; frames and Script.Wait move it on.</summary>
        internal static int Time;

        public static Player Player { get; private set; }

        public static void PlaySound(string soundFile, string soundSet)
        {
            Console.WriteLine("sound " + soundFile + " from " + soundSet);
        }

        /// <summary>Starts a fresh world: no entities, no answers, the clock at 0.</summary>
        internal static void Reset()
        {
            Time = 0;
            World.Reset();
            Native.Function.Reset();
            Model.Reset();
            Player = new Player(World.AddPed(PedHash.Michael, new Vector3(-3000f, -3000f, 0f)));
        }
    }

    public class Player
    {
        int money;
        bool canControlCharacter = true;
        bool ignoredByEveryone;

        internal Player(Ped character)
        {
            Character = character;
        }

        public Ped Character { get; }

        public int Money
        {
            get { return money; }
            set { Console.WriteLine("money " + money + " -> " + value); money = value; }
        }

        public bool CanControlCharacter
        {
            get { return canControlCharacter; }
            set { Console.WriteLine("player control " + (value ? "on" : "off")); canControlCharacter = value; }
        }

        public bool IgnoredByEveryone
        {
            get { return ignoredByEveryone; }
            set { Console.WriteLine("player ignored by everyone " + (value ? "on" : "off")); ignoredByEveryone = value; }
        }

        public override string ToString()
        {
            return "player";
        }
    }

    public enum PedHash : uint
    {
        Michael = 0x0D7114C9,
        Franklin = 0x9B22DBAF,
        Trevor = 0x9B810FA2,
    }

    public enum VehicleHash : uint
    {
        Freight = 0x3D6AAA9B,
    }

    /// <summary>
    /// A model hash. Names given to Model(string) are remembered for ToString. A model is valid and
    /// in the game files when its hash is not 0, and loaded from Request until MarkAsNoLongerNeeded.
    /// IsCar and IsHelicopter follow the kind the host gave vehicles of that model (car by default).
    /// </summary>
    public struct Model
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static readonly HashSet<int> loaded = new HashSet<int>();
        internal static readonly Dictionary<int, string> Kinds = new Dictionary<int, string>();

        public Model(int hash)
        {
            Hash = hash;
        }

        public Model(string name) : this((int)Joaat(name))
        {
            names[Hash] = name;
        }

        public Model(PedHash hash) : this((int)hash)
        {
        }

        public int Hash { get; }

        public bool IsValid => Hash != 0;

        public bool IsInCdImage => Hash != 0;

        public bool IsLoaded => loaded.Contains(Hash);

        public bool IsCar => Kind == "car";

        public bool IsHelicopter => Kind == "heli";

        internal string Kind => Kinds.TryGetValue(Hash, out string kind) ? kind : "car";

        public bool Request(int timeout)
        {
            if (IsValid)
                loaded.Add(Hash);
            return IsLoaded;
        }

        public void MarkAsNoLongerNeeded()
        {
            loaded.Remove(Hash);
        }

        internal static uint Joaat(string name)
        {
            uint hash = 0;
            foreach (char c in name.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return hash;
        }

        internal static void Reset()
        {
            loaded.Clear();
            Kinds.Clear();
        }

        public static implicit operator Model(int hash) => new Model(hash);
        public static implicit operator Model(PedHash hash) => new Model((int)hash);
        public static implicit operator Model(VehicleHash hash) => new Model((int)hash);
        public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;
        public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;

        public override bool Equals(object obj) => obj is Model model && model.Hash == Hash;

        public override int GetHashCode() => Hash;

        public override string ToString()
        {
            if (names.TryGetValue(Hash, out string name))
                return name;
            if (Enum.IsDefined(typeof(PedHash), (uint)Hash))
                return ((PedHash)(uint)Hash).ToString();
            return "0x" + Hash.ToString("X8", CultureInfo.InvariantCulture);
        }
    }
}
