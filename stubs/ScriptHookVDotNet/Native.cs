/*
 * Stand-in for the script host's native-call API (GTA.Native). Every call prints one line and takes
 * the answers the host queued for that native, in order, the last one repeating: the return value
 * first, then the values its OutputArguments receive. With none queued a call returns the default.
 * GET_HASH_KEY is computed unless answered, and SET_PLAYER_MODEL really changes the player's model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        DISABLE_CONTROL_ACTION = 0xFE99B66D079CF6BC,
        _SET_TEXT_COMPONENT_FORMAT = 0x8509B634FBE7DA11,
        _ADD_TEXT_COMPONENT_STRING = 0x6C188BE134E074AA,
        _DISPLAY_HELP_TEXT_FROM_STRING_LABEL = 0x238FFE5C7B0498A6,
        GET_HASH_KEY = 0xD24D37CC275948CC,
        GET_STREET_NAME_AT_COORD = 0x2EB41072B4C1E4C0,
        GET_STREET_NAME_FROM_HASH_KEY = 0xD0EF8A959B8A4CB9,
        SET_CONTROL_SHAKE = 0x48B3886C1358D0D5,
        GET_FIRST_BLIP_INFO_ID = 0x1BEDE233E6CD2A1F,
        GET_NEXT_BLIP_INFO_ID = 0x14F96AA50D6FBEA7,
        DOES_BLIP_EXIST = 0xA6DB27D19ECBB7DA,
        GET_BLIP_INFO_ID_TYPE = 0xBE9B0959FFD0779B,
        SET_VEHICLE_EXTRA = 0x7EE3A3C5E4A40CC9,
        DOES_EXTRA_EXIST = 0x1262D55792428154,
        IS_VEHICLE_ATTACHED_TO_TRAILER = 0xE7CF3C4F9F489F0C,
        GET_VEHICLE_TRAILER_VEHICLE = 0x1CDD6BADC297830D,
        ATTACH_VEHICLE_TO_TRAILER = 0x3C7D42D58F770B54,
        IS_COP_PED_IN_AREA_3D = 0x16EC4839969F9F5E,
        SET_PLAYER_MODEL = 0x00A1CADD00108836,
        SET_PED_DEFAULT_COMPONENT_VARIATION = 0x45EEE61580806D63,
        _WORLD3D_TO_SCREEN2D = 0x34E82F05DF2974F5,
        DRAW_RECT = 0x3A618A217E5154F0,
        RENDER_SCRIPT_CAMS = 0x07E5B515DB0636FC,
        IS_PED_USING_SCENARIO = 0x1BF094736DD62C2E,
        TASK_START_SCENARIO_AT_POSITION = 0xFA4EFC79F69D4F07,
    }

    public class InputArgument
    {
        internal readonly object Value;

        internal InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(int value) => new InputArgument(value);
        public static implicit operator InputArgument(float value) => new InputArgument(value);
        public static implicit operator InputArgument(bool value) => new InputArgument(value);
        public static implicit operator InputArgument(string value) => new InputArgument(value);
        public static implicit operator InputArgument(Entity value) => new InputArgument(value);
        public static implicit operator InputArgument(Blip value) => new InputArgument(value);
        public static implicit operator InputArgument(Player value) => new InputArgument(value);

        public override string ToString()
        {
            switch (Value)
            {
                case string s: return "\"" + s + "\"";
                case float f: return f.ToString(CultureInfo.InvariantCulture);
                case null: return "null";
                default: return Value.ToString();
            }
        }
    }

    public class OutputArgument : InputArgument
    {
        internal string Result;

        public OutputArgument() : base(null)
        {
        }

        public T GetResult<T>()
        {
            // An output with no queued value gives the type's default in this stub; the script
            // host instead reads the value the native wrote into the argument.
            return Function.Convert<T>(Result);
        }

        public override string ToString()
        {
            return "out";
        }
    }

    public static class Function
    {
        static readonly Dictionary<Hash, Queue<string[]>> answers = new Dictionary<Hash, Queue<string[]>>();

        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            Answered(hash, arguments);
            Console.WriteLine(Line(hash, arguments));
            // SET_PLAYER_MODEL is the only native this Call overload acts on, reading the model
            // from the second argument as an int, so a non-int argument there throws; the script
            // host runs every native in the game.
            if (hash == Hash.SET_PLAYER_MODEL)
                Game.Player.Character.ChangeModel(new Model((int)arguments[1].Value));
        }

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            string[] answer = Answered(hash, arguments);
            if (answer == null && hash == Hash.GET_HASH_KEY)
                answer = new[] { ((int)Model.Joaat((string)arguments[0].Value)).ToString(CultureInfo.InvariantCulture) };
            T result = Convert<T>(answer?[0]);
            Console.WriteLine(Line(hash, arguments) + " -> " + (result == null ? "null" : new InputArgument(result).ToString()));
            return result;
        }

        /// <summary>Takes the next answer for the native and hands its outputs to the OutputArguments.</summary>
        static string[] Answered(Hash hash, InputArgument[] arguments)
        {
            string[] answer = Next(hash);
            if (answer != null)
            {
                int output = 1;
                foreach (OutputArgument argument in arguments.OfType<OutputArgument>())
                    argument.Result = output < answer.Length ? answer[output++] : null;
            }
            return answer;
        }

        static string Line(Hash hash, InputArgument[] arguments)
        {
            string name = Enum.IsDefined(typeof(Hash), hash) ? hash.ToString() : "0x" + ((ulong)hash).ToString("X16");
            return "native " + name + "(" + string.Join(", ", arguments.Select(a => a.ToString())) + ")";
        }

        /// <summary>
        /// Queues answers for a native; each answer is its return value followed by its outputs.
        /// </summary>
        internal static void Answer(Hash hash, IEnumerable<string[]> values)
        {
            if (!answers.TryGetValue(hash, out Queue<string[]> queue))
                answers[hash] = queue = new Queue<string[]>();
            foreach (string[] value in values)
                queue.Enqueue(value);
        }

        internal static void Reset()
        {
            answers.Clear();
        }

        static string[] Next(Hash hash)
        {
            if (!answers.TryGetValue(hash, out Queue<string[]> queue) || queue.Count == 0)
                return null;
            return queue.Count > 1 ? queue.Dequeue() : queue.Peek();
        }

        internal static T Convert<T>(string value)
        {
            if (value == null)
                return default(T);
            Type type = typeof(T);
            if (type == typeof(bool))
                return (T)(object)(value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase));
            if (typeof(Entity).IsAssignableFrom(type))
                return (T)(object)World.Find(int.Parse(value, CultureInfo.InvariantCulture));
            return (T)System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
