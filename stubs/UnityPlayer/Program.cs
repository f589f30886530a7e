// Stands in for the Unity player executable: wires standard input/output to UnityPlayer.Player.
using System;
using System.IO;
using System.Text;

namespace UnityPlayer
{
    public static class Program
    {
        /// <summary>Argument: the data folder (Application.persistentDataPath), default ./playerdata. Commands come one a line on stdin.</summary>
        public static int Main(string[] args)
        {
            var utf8 = new UTF8Encoding(false);
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), utf8) { AutoFlush = true });
            var input = new StreamReader(Console.OpenStandardInput(), utf8);
            var player = new Player(args.Length > 0 ? args[0] : "./playerdata");
            player.Start();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string output = player.Run(line);
                if (!string.IsNullOrEmpty(output)) Console.WriteLine(output);
            }
            player.Run("quit"); // end of input ends the player, like quit
            return 0;
        }
    }
}
