using System;
using System.Collections.Generic;
using System.IO;
using LavaCatLevelData;

/// <summary>
/// The host's part: "track" does what the engine does for the install tracker when the scene
/// starts; "save" and "load" do the game's part for level data.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        switch (args[0])
        {
            case "track":
                new SynoTraWorkaroundTracker().Start();
                break;
            case "save":
                // Each argument after FILE is one record, SCORE:TIME.
                LevelDataList list = new LevelDataList { serializableItems = new List<LevelDataClass>() };
                for (int i = 2; i < args.Length; i++)
                {
                    string[] pair = args[i].Split(':');
                    list.serializableItems.Add(new LevelDataClass { levelScore = int.Parse(pair[0]), levelTime = int.Parse(pair[1]) });
                }
                using (FileStream stream = File.Create(args[1]))
                {
                    new LevelDataSerializer().Serialize(stream, list);
                }
                break;
            case "load":
                LevelDataList loaded;
                using (FileStream stream = File.OpenRead(args[1]))
                {
                    loaded = (LevelDataList)new LevelDataSerializer().Deserialize(stream, null, typeof(LevelDataList));
                }
                if (loaded.serializableItems == null)
                {
                    Console.WriteLine("No level records.");
                    break;
                }
                foreach (LevelDataClass record in loaded.serializableItems)
                {
                    Console.WriteLine("score " + record.levelScore + ", time " + record.levelTime);
                }
                break;
        }
    }
}
