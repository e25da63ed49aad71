using System;
using System.Windows.Forms;
using GTA;

namespace CocoExplosivo
{
    // Plays the game's part: each line of input is one frame, with the key it names held down.
    public class Program
    {
        public static void Main(string[] args)
        {
            var script = new CocoExplosivo();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Keys key;
                // Case-insensitive, so "x" gives Keys.X; a line naming no key leaves key at
                // Keys.None, so nothing is held that frame.
                Enum.TryParse(line, true, out key);
                Game.HeldKey = key;
                if (args.Length > 0)
                    Helper.DisplayHelpTextThisFrame(args[0]);
                script.RunFrame();
            }
        }
    }
}
