/*
 * Reads and writes level records in the protobuf wire format: an object with two int fields,
 * levelScore and levelTime, and a list object holding a List of those records. Each type's key is
 * its position in knownTypes, and the Serialize and Deserialize overrides use that key to pick the
 * matching Write or Read overload. The list's Write and Read call the record's Write and Read for
 * each element and frame each one as a length-prefixed sub-message. Fields holding zero are not
 * written, so reading them back leaves the default of 0.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed class LevelDataSerializer : TypeModel
{
    /// <summary>
    /// The array order sets the keys (0 object, 1 LevelDataClass, 2 LevelDataList), and the switch
    /// cases in Serialize and Deserialize must use the same numbers.
    /// </summary>
    private static readonly global::System.Type[] knownTypes = new global::System.Type[]
    {
        typeof (object),
        typeof (LavaCatLevelData.LevelDataClass),
        typeof (LavaCatLevelData.LevelDataList)
    };

    /// <summary>
    /// A plain object writes no fields; the only work done is the exact-type check.
    /// </summary>
    private static void Write(object obj, ProtoWriter dest)
    {
       {
           // A derived type is rejected here rather than written as if it were the base type.
           if(obj.GetType() != typeof(object)) ThrowUnexpectedSubtype(typeof(object), obj.GetType());
       }
    }

    /// <summary>
    /// Every field is skipped, but a new object is still returned, even when the input has no
    /// fields at all.
    /// </summary>
    private static object Read(object obj, ProtoReader source)
    {
       {
                int fieldNumber;
                while ((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    // The instance is created only once a field arrives and is registered with the
                    // reader as soon as it is built.
                    if (obj == null) {obj = new object(); ProtoReader.NoteObject(obj, source);}
                    { source.SkipField(); continue; }
                }
                if (obj == null) {obj = new object(); ProtoReader.NoteObject(obj, source);}
       }
       return obj;
    }

    private static void Write(LavaCatLevelData.LevelDataClass obj, ProtoWriter dest)
    {
       {
           if(obj.GetType() != typeof(LavaCatLevelData.LevelDataClass)) ThrowUnexpectedSubtype(typeof(LavaCatLevelData.LevelDataClass), obj.GetType());
       }
       // For example, a score of 0 with a time of 45 writes only field 2, and the reader leaves
       // levelScore at 0.
       int score = obj.levelScore;
       if((score != default(int)))
       {
          // The field is written as a varint, so a negative int32 takes ten bytes on the wire.
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          ProtoWriter.WriteInt32(score, dest);
       }
       int time = obj.levelTime;
       if((time != default(int)))
       {
          ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
          ProtoWriter.WriteInt32(time, dest);
       }
    }

    private static LavaCatLevelData.LevelDataClass Read(LavaCatLevelData.LevelDataClass obj, ProtoReader source)
    {
       {
                int fieldNumber;
                // ReadFieldHeader returns 0 at the end of the message or sub-message, which ends
                // the loop.
                while ((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if(obj == null) {obj = new LavaCatLevelData.LevelDataClass(); ProtoReader.NoteObject(obj, source);}
                                obj.levelScore = source.ReadInt32();
                                continue;
                            }
                        case 2:
                            {
                                if(obj == null) {obj = new LavaCatLevelData.LevelDataClass(); ProtoReader.NoteObject(obj, source);}
                                obj.levelTime = source.ReadInt32();
                                continue;
                            }
                    }
                    {
                        if(obj == null) {obj = new LavaCatLevelData.LevelDataClass(); ProtoReader.NoteObject(obj, source);}
                        source.SkipField();
                    }
                }
                // An empty message still gives a fresh instance with both fields at 0.
                if(obj == null) {obj = new LavaCatLevelData.LevelDataClass(); ProtoReader.NoteObject(obj, source);}
       }
       return obj;
    }

    private static void Write(LavaCatLevelData.LevelDataList obj, ProtoWriter dest)
    {
       {
           if(obj.GetType() != typeof(LavaCatLevelData.LevelDataList)) ThrowUnexpectedSubtype(typeof(LavaCatLevelData.LevelDataList), obj.GetType());
       }
       // For a null or empty list nothing is written, so the reader never sees field 1 and leaves
       // serializableItems as it finds it.
       global::System.Collections.Generic.List<LavaCatLevelData.LevelDataClass> items = obj.serializableItems;
       if((items != null))
       {
          using (global::System.Collections.Generic.List<LavaCatLevelData.LevelDataClass>.Enumerator en = items.GetEnumerator())
          {
             while (en.MoveNext())
             {
                LavaCatLevelData.LevelDataClass current = en.Current;
                // Each element is written as its own field 1, length-delimited, and the token from
                // StartSubItem lets EndSubItem write the length.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                Write(current, dest);
                ProtoWriter.EndSubItem(token, dest);
             }
          }
       }
    }

    private static LavaCatLevelData.LevelDataList Read(LavaCatLevelData.LevelDataList obj, ProtoReader source)
    {
       {
                int fieldNumber;
                while ((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    switch (fieldNumber)
                    {
                        case 1:
                            {
                                if(obj == null) {obj = new LavaCatLevelData.LevelDataList(); ProtoReader.NoteObject(obj, source);}
                                // Items are added to any list already present, so reading into an
                                // existing object merges with its contents.
                                global::System.Collections.Generic.List<LavaCatLevelData.LevelDataClass> items = obj.serializableItems;
                                global::System.Collections.Generic.List<LavaCatLevelData.LevelDataClass> existingItems = items;
                                if((items == null))
                                {
                                   items = new global::System.Collections.Generic.List<LavaCatLevelData.LevelDataClass>();
                                }
                                // TryReadFieldHeader consumes the next header only if it is field
                                // 1 again. For example, with fields 1, 1, 3, 1, this loop reads
                                // two items, field 3 is skipped, and the last item re-enters case
                                // 1 and is appended to the same list.
                                do
                                {
                                   SubItemToken token = ProtoReader.StartSubItem(source);
                                   // Passing null makes each element a new instance rather than
                                   // one reused object.
                                   LavaCatLevelData.LevelDataClass item = Read(default(LavaCatLevelData.LevelDataClass), source);
                                   ProtoReader.EndSubItem(token, source);
                                   items.Add(item);
                                }
                                while (source.TryReadFieldHeader(fieldNumber));
                                // Only a list created here is assigned back; when the existing
                                // list was appended to in place, items equals existingItems and no
                                // assignment is needed.
                                if(existingItems != items)
                                {
                                   obj.serializableItems = items;
                                }
                                continue;
                            }
                    }
                    {
                        if(obj == null) {obj = new LavaCatLevelData.LevelDataList(); ProtoReader.NoteObject(obj, source);}
                        source.SkipField();
                    }
                }
                if(obj == null) {obj = new LavaCatLevelData.LevelDataList(); ProtoReader.NoteObject(obj, source);}
       }
       return obj;
    }

    protected override int GetKeyImpl(global::System.Type type)
    {
       // A type not in the array gives -1.
       return global::System.Array.IndexOf(knownTypes, type);
    }
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
       // A key with no case writes nothing.
       switch (key)
          {
             case 0:
                Write(value, dest);
                return;
             case 1:
                Write((LavaCatLevelData.LevelDataClass)value, dest);
                return;
             case 2:
                Write((LavaCatLevelData.LevelDataList)value, dest);
                return;
          }
    }

    protected override object Deserialize(int key, object value, ProtoReader source)
    {
       switch (key)
          {
             case 0:
                return Read(value, source);
             case 1:
                return Read((LavaCatLevelData.LevelDataClass)value, source);
             case 2:
                return Read((LavaCatLevelData.LevelDataList)value, source);
          }
       // A key with no case returns null.
       return null;
    }

}
