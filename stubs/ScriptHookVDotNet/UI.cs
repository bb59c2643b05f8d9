/*
 * Stand-in for the script host's screen API: notifications, subtitles, textures and text each print
 * one line instead of drawing. The screen is 1280x720. A texture file that is missing throws, as a
 * texture the game can't load would.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace GTA
{
    public static class UI
    {
        public const int WIDTH = 1280;
        public const int HEIGHT = 720;

        public static void Notify(string message)
        {
            Notify(message, false);
        }

        /// <summary>
        /// This stub returns nothing, whereas the script host's Notify gives back a Notification
        /// that the caller can hide later.
        /// </summary>
        public static void Notify(string message, bool blinking)
        {
            Console.WriteLine("notification: " + message + (blinking ? " (blinking)" : ""));
        }

        public static void ShowSubtitle(string message, int duration)
        {
            Console.WriteLine("subtitle: " + message + " (" + duration + " ms)");
        }

        public static void DrawTexture(string filename, int index, int level, int time, Point pos, Size size)
        {
            DrawTexture(filename, index, level, time, pos, size, 0f, Color.White);
        }

        public static void DrawTexture(string filename, int index, int level, int time, Point pos, Size size, float rotation, Color color)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("texture file not found: " + filename, filename);
            Console.WriteLine("texture " + filename + " for " + time + " ms at " + pos.X + "," + pos.Y + " size " + size.Width + "x" + size.Height + (color == Color.White ? "" : " tint " + color.Name));
        }
    }

    public class UIText
    {
        readonly string caption;
        readonly Point position;
        readonly float scale;
        readonly Color color;
        readonly Font font;
        readonly bool centered;

        public UIText(string caption, Point position, float scale, Color color, Font font, bool centered)
        {
            this.caption = caption;
            this.position = position;
            this.scale = scale;
            this.color = color;
            this.font = font;
            this.centered = centered;
        }

        public void Draw()
        {
            Console.WriteLine("text \"" + caption + "\" at " + position.X + "," + position.Y + " scale " + scale.ToString(CultureInfo.InvariantCulture) + " " + font + " " + color.Name + (centered ? " centered" : ""));
        }
    }

    public enum Font
    {
        Pricedown = 7,
        ChaletComprimeCologne = 4,
        Monospace = 2,
    }
}
