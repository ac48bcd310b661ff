/*
 * Protobuf-net contracts for one level's score and time, plus a list wrapper serialized as one
 * message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace LavaCatLevelData
{
    [ProtoContract]
    public class LevelDataClass
    {
        /// <summary>
        /// Tag numbers, not field names, identify values when serialized, so renumbering breaks
        /// saved data.
        /// </summary>
        [ProtoMember(1)]
        public int levelScore;
        [ProtoMember(2)]
        public int levelTime;

    }

    [ProtoContract]
    public class LevelDataList
    {
        [ProtoMember(1)]
        public List<LevelDataClass> serializableItems;
    }
}
