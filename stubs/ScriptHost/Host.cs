/*
 * Stand-in for the game loading its scripts folder: loads the script DLLs named on the command
 * line, creates every public non-abstract GTA.Script in them, as the script host does, and then
 * reads typed commands from standard input, one a line:
 *   tick [N]                              run N frames of 50 ms of game time
 *   player X Y Z [MODEL]                  move the player, optionally change its model
 *   ped X Y Z [MODEL]                     add a ped
 *   vehicle MODEL X Y Z [KIND] [driven]   add a vehicle (KIND car, heli or train), maybe driven
 *   phone NAME                            select that phone contact
 *   answer NATIVE V1 [V2 ...]             queue answers for a native (a value may be ret,out1,...)
 *   quit
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GTA;
using GTA.Math;
using GTA.Native;
using iFruitContacts;

namespace ScriptHost
{
    public class Host
    {
        const int FrameMs = 50;
        readonly List<Script> scripts = new List<Script>();

        /// <summary>Starts a fresh world and creates the scripts of the given DLLs.</summary>
        public Host(params string[] dlls)
        {
            Game.Reset();
            iFruitContactCollection.Dialled = null;
            foreach (string dll in dlls)
            {
                IEnumerable<Type> types = Assembly.LoadFrom(Path.GetFullPath(dll)).GetTypes()
                    .Where(t => t.IsPublic && !t.IsAbstract && typeof(Script).IsAssignableFrom(t)).OrderBy(t => t.FullName);
                foreach (Type type in types)
                {
                    try
                    {
                        scripts.Add((Script)Activator.CreateInstance(type));
                        Console.WriteLine("script " + type.FullName + " started");
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.WriteLine("script " + type.FullName + " failed to start: " + e.InnerException.Message);
                    }
                }
            }
        }

        /// <summary>Runs one typed command; false once the user quits.</summary>
        public bool Run(string line)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.Length == 0 ? "" : words[0].ToLowerInvariant())
                {
                    case "":
                        break;
                    case "tick":
                        Frames(words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : 1);
                        break;
                    case "player":
                        Game.Player.Character.Position = Position(words, 1);
                        if (words.Length > 4)
                            Game.Player.Character.ChangeModel(ModelNamed(words[4]));
                        Console.WriteLine("player at " + Game.Player.Character.Position);
                        break;
                    case "ped":
                        World.CreatePed(ModelNamed(words.Length > 4 ? words[4] : "a_m_y_business_01"), Position(words, 1));
                        break;
                    case "vehicle":
                        string kind = words.Length > 5 && words[5] != "driven" ? words[5].ToLowerInvariant() : "car";
                        Vehicle vehicle = World.AddVehicle(ModelNamed(words[1]), Position(words, 2), kind, words.Contains("driven"));
                        Console.WriteLine(vehicle + " (" + kind + ") created at " + vehicle.Position + (words.Contains("driven") ? ", driven" : ""));
                        break;
                    case "phone":
                        iFruitContactCollection.Dialled = string.Join(" ", words.Skip(1));
                        Console.WriteLine("phone: " + iFruitContactCollection.Dialled + " selected");
                        break;
                    case "answer":
                        Function.Answer(NativeNamed(words[1]), words.Skip(2).Select(w => w.Split(',')));
                        break;
                    case "quit":
                        return false;
                    default:
                        Console.WriteLine("unknown command " + words[0] + ": use tick, player, ped, vehicle, phone, answer or quit");
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
            {
                Console.WriteLine("bad command: " + line);
            }
            return true;
        }

        /// <summary>
        /// Each frame raises the Tick of every script whose Interval has passed, then moves the game
        /// clock on by one frame.
        /// </summary>
        void Frames(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                foreach (Script script in scripts.Where(s => Game.Time >= s.NextTick))
                {
                    try
                    {
                        script.RaiseTick();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("script " + script.GetType().FullName + " error: " + e.Message);
                    }
                    script.NextTick = Game.Time + script.Interval;
                }
                Game.Time += FrameMs;
            }
        }

        static Vector3 Position(string[] words, int first)
        {
            return new Vector3(Number(words[first]), Number(words[first + 1]), Number(words[first + 2]));
        }

        static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>A player model by its name (Michael, Franklin, Trevor) or any model name.</summary>
        static Model ModelNamed(string name)
        {
            return Enum.TryParse(name, true, out PedHash ped) && !char.IsDigit(name[0]) ? ped : new Model(name);
        }

        static Hash NativeNamed(string name)
        {
            if (name.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return (Hash)ulong.Parse(name.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return (Hash)Enum.Parse(typeof(Hash), name, true);
        }

        static void Main(string[] args)
        {
            Host host = new Host(args);
            string line;
            while ((line = Console.ReadLine()) != null && host.Run(line))
            {
            }
        }
    }
}
