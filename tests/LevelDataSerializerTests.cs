/*
 * Tests that LevelDataSerializer writes the same bytes as protobuf-net's generic serializer for a
 * LevelDataList, reads them back, tolerates empty input and unknown fields, merges into an
 * existing list, and rejects subclassed records. Save and Load wrap the serializer in memory
 * streams, so every case round-trips through plain byte arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LavaCatLevelData;
using Xunit;

public class LevelDataSerializerTests
{
    private class ExtendedLevelData : LevelDataClass
    {
    }

    private static LevelDataList TwoRecords()
    {
        // Each call builds fresh instances, so a case that mutates one list never changes the one
        // it is compared against.
        return new LevelDataList { serializableItems = new List<LevelDataClass> {
            new LevelDataClass { levelScore = 0, levelTime = 35 },
            new LevelDataClass { levelScore = 120, levelTime = -1 } } };
    }

    private static byte[] Save(LevelDataList list)
    {
        MemoryStream stream = new MemoryStream();
        new LevelDataSerializer().Serialize(stream, list);
        return stream.ToArray();
    }

    private static LevelDataList Load(byte[] bytes, LevelDataList into = null)
    {
        // The second argument is the instance to fill; null asks the serializer to create one.
        return (LevelDataList)new LevelDataSerializer().Deserialize(new MemoryStream(bytes), into, typeof(LevelDataList));
    }

    [Fact]
    public void SaveWritesTheBytesOfTheContracts()
    {
        MemoryStream expected = new MemoryStream();
        ProtoBuf.Serializer.Serialize(expected, TwoRecords());
        Assert.Equal(expected.ToArray(), Save(TwoRecords()));
    }

    [Fact]
    public void LoadReadsSavedRecordsBack()
    {
        List<LevelDataClass> items = Load(Save(TwoRecords())).serializableItems;
        Assert.Equal(new[] { 0, 120 }, items.ConvertAll(item => item.levelScore));
        Assert.Equal(new[] { 35, -1 }, items.ConvertAll(item => item.levelTime));
    }

    [Fact]
    public void LoadHandlesEmptyUnknownAndExistingData()
    {
        // With no bytes there are no records, so the list field stays null rather than becoming
        // empty.
        Assert.Null(Load(new byte[0]).serializableItems);

        // One record: field 1 = 5, unknown field 3 = 7, field 2 = 2.
        LevelDataClass record = Assert.Single(Load(new byte[] { 0x0A, 0x06, 0x08, 0x05, 0x18, 0x07, 0x10, 0x02 }).serializableItems);
        Assert.Equal(5, record.levelScore);
        Assert.Equal(2, record.levelTime);

        LevelDataList existing = TwoRecords();
        List<LevelDataClass> items = existing.serializableItems;
        // Loading into an existing instance returns that same object and appends to its list: 2
        // existing records plus 2 loaded gives 4.
        Assert.Same(existing, Load(Save(TwoRecords()), existing));
        Assert.Same(items, existing.serializableItems);
        Assert.Equal(4, items.Count);
    }

    [Fact]
    public void SaveRefusesASubclass()
    {
        LevelDataList list = new LevelDataList { serializableItems = new List<LevelDataClass> { new ExtendedLevelData() } };
        // The error message must name the subclass's full type name.
        Exception error = Assert.Throws<InvalidOperationException>(() => Save(list));
        Assert.Contains(typeof(ExtendedLevelData).FullName, error.Message);
    }
}
