// the overall "model"
public sealed class DataBuilder : ProtoBuf.Meta.TypeModel
{
    public DataBuilder() { }
    /// <summary>
    /// The order of this array sets each type's key: GameData is 0, LevelDatas is 1 and Root is 2.
    /// GetKeyImpl returns these positions, and the switch statements in Serialize and Deserialize
    /// depend on them, so any reordering or insertion here must be matched in both switches.
    /// </summary>
    private static readonly System.Type[] knownTypes = new System.Type[]{  typeof(Data.GameData),  typeof(Data.LevelDatas),  typeof(Data.Root)};

    // Data.GameData
    private static void Write(Data.GameData obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a derived class is rejected here rather
        // than written as if it were the base type.
        if(obj.GetType() != typeof(Data.GameData)) ThrowUnexpectedSubtype(typeof(Data.GameData), obj.GetType());
        // Null strings and zero integers are left out of the output completely. When the data is
        // read back, those fields keep whatever value the object already had, which for a new
        // object is its default.
        if(obj.dataString!=null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.dataString, dest);
        }
        if(obj.dataInt!=0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(obj.dataInt, dest);
        }
        if(obj.key!=null)
        {
            // The key string uses field number 100 in both GameData and LevelDatas. That leaves
            // the low numbers free for the data fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.key, dest);
        }
    }
    /// <summary>
    /// Reading merges into obj when one is passed in. If obj is null, the object is created the
    /// first time any field arrives, and NoteObject registers it with the reader.
    /// </summary>
    private static Data.GameData Read(Data.GameData obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. fieldNumber is captured so that the repeated-field cases can reuse it.
        while (source.ReadFieldHeader() > 0) switch (fieldNumber = source.FieldNumber)
        {
            case 1:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), source);
                {
                    string dataString = source.ReadString();
                    // A null result does not overwrite a value that is already there.
                    if(dataString!=null) obj.dataString = dataString;
                }
                break;
            case 2:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), source);
                obj.dataInt = source.ReadInt32();
                break;
            case 100:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), source);
                {
                    string key = source.ReadString();
                    if(key!=null) obj.key = key;
                }
                break;
            // An unrecognised field number is skipped rather than treated as an error, so input
            // that carries extra fields can still be read.
            default:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), source);
                source.SkipField();
                break;
        }
        // An empty message never enters the loop. This line still creates the object, so callers
        // get an instance and never null.
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.GameData(), source);
        return obj;
    }
    // Data.LevelDatas
    private static void Write(Data.LevelDatas obj, ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(Data.LevelDatas)) ThrowUnexpectedSubtype(typeof(Data.LevelDatas), obj.GetType());
        if(obj.index!=0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(obj.index, dest);
        }
        if(obj.clue!=null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.clue, dest);
        }
        if(obj.width!=0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(obj.width, dest);
        }
        if(obj.height!=0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(obj.height, dest);
        }
        // write words
        if(obj.words != null)
        {
            // Each char is written as its own field-5 entry holding its UInt16 value, not as a
            // packed block. For example, words {'A','B'} becomes two field-5 varints, 65 and 66.
            for(int i = 0; i < obj.words.Length; i++)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteUInt16(obj.words[i], dest);
            }
        }
        // write answers
        if(obj.answers != null)
        {
            for(int i = 0; i < obj.answers.Length; i++)
            {
                string answer = obj.answers[i];
                // Null answers are dropped, so positions in the array are not kept. For example,
                // {"x", null, "y"} reads back as {"x", "y"}.
                if(answer != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(answer, dest);
                }
            }
        }
        // write answerBeginIndices
        if(obj.answerBeginIndices != null)
        {
            // Each begin index is written as a separate field-7 varint, in array order. A reader
            // that appends them in order rebuilds the same sequence.
            for(int i = 0; i < obj.answerBeginIndices.Length; i++)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(obj.answerBeginIndices[i], dest);
            }
        }
        if(obj.key!=null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.key, dest);
        }
    }
    /// <summary>
    /// This follows the same merge-or-create pattern as the GameData Read above. The array fields
    /// are the difference: they append to any existing contents instead of replacing them.
    /// </summary>
    private static Data.LevelDatas Read(Data.LevelDatas obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while (source.ReadFieldHeader() > 0) switch (fieldNumber = source.FieldNumber)
        {
            case 1:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                obj.index = source.ReadInt32();
                break;
            case 2:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                {
                    string clue = source.ReadString();
                    if(clue!=null) obj.clue = clue;
                }
                break;
            case 3:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                obj.width = source.ReadInt32();
                break;
            case 4:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                obj.height = source.ReadInt32();
                break;
            case 5:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                {
                    char[] oldValue = obj.words, newValue;
                    {
                        System.Collections.Generic.List<char> list = new System.Collections.Generic.List<char>();
                        // This handles both encodings of field 5. A length-delimited wire type
                        // means a packed block of varints, and anything else means one value per
                        // header, as Write produces.
                        if (source.WireType == ProtoBuf.WireType.String) // packed element arrays always use string wiretype
                        {
                            ProtoBuf.SubItemToken tokenSub = ProtoBuf.ProtoReader.StartSubItem(source);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                // Each UInt16 is cast back to char, which mirrors the WriteUInt16
                                // call in Write.
                                list.Add((char)source.ReadUInt16());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(tokenSub, source);
                        }
                        else
                        {
                            // TryReadFieldHeader consumes the next header only when it carries
                            // this same field number. Otherwise it leaves that header for the
                            // outer loop, so consecutive field-5 entries are gathered in a single
                            // pass.
                            fieldNumber = source.FieldNumber;
                            do
                            {
                                list.Add((char)source.ReadUInt16());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                        // New elements are appended after any existing array. For example, words
                        // already holding 2 chars plus 3 newly read gives a 5-element array with
                        // the old chars first.
                        int oldLen = oldValue == null ? 0 : oldValue.Length;
                        newValue = new char[oldLen + list.Count];
                        if(oldLen!=0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLen);
                    }
                    // newValue is always assigned at this point, so the words array is always
                    // replaced with the combined copy.
                    if(newValue!=null) obj.words = newValue;
                }
                break;
            case 6:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                {
                    string[] oldValue = obj.answers, newValue;
                    {
                        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                        // Strings cannot be packed, so answers are read only in the
                        // one-header-per-value form. Consecutive field-6 entries are gathered
                        // together.
                        fieldNumber = source.FieldNumber
                        ;
                        do
                        {
                            list.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(fieldNumber));
                        int oldLen = oldValue == null ? 0 : oldValue.Length;
                        newValue = new string[oldLen + list.Count];
                        if(oldLen!=0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLen);
                    }
                    if(newValue!=null) obj.answers = newValue;
                }
                break;
            case 7:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                {
                    int[] oldValue = obj.answerBeginIndices, newValue;
                    {
                        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                        // This uses the same packed-or-unpacked branching as field 5, but reads
                        // Int32 values for the answer begin indices.
                        if (source.WireType == ProtoBuf.WireType.String) // packed element arrays always use string wiretype
                        {
                            ProtoBuf.SubItemToken tokenSub = ProtoBuf.ProtoReader.StartSubItem(source);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                list.Add(source.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(tokenSub, source);
                        }
                        else
                        {
                            fieldNumber = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                        // The merge rule matches the other arrays. For example, 1 existing index
                        // plus 2 newly read gives {old, new1, new2}.
                        int oldLen = oldValue == null ? 0 : oldValue.Length;
                        newValue = new int[oldLen + list.Count];
                        if(oldLen!=0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLen);
                    }
                    if(newValue!=null) obj.answerBeginIndices = newValue;
                }
                break;
            case 100:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                {
                    string key = source.ReadString();
                    if(key!=null) obj.key = key;
                }
                break;
            default:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
                source.SkipField();
                break;
        }
        // As with GameData, this guarantees that an object is returned even for an empty message.
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.LevelDatas(), source);
        return obj;
    }
    // Data.Root
    private static void Write(Data.Root obj, ProtoBuf.ProtoWriter dest)
    {
        // Root writes its nested objects through the Write overloads above. Each one is framed as
        // a length-delimited sub-message.
        if(obj.GetType() != typeof(Data.Root)) ThrowUnexpectedSubtype(typeof(Data.Root), obj.GetType());
        if(obj.gameData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem, Write and EndSubItem must run in this order. EndSubItem closes the
            // length prefix that StartSubItem opened around the nested GameData fields.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.gameData, dest); Write(obj.gameData, dest); ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // write levelDatas
        if(obj.levelDatas != null)
        {
            for(int i = 0; i < obj.levelDatas.Length; i++)
            {
                Data.LevelDatas level = obj.levelDatas[i];
                // Null levels are skipped, so they do not survive a round trip. For example, three
                // entries with a null in the middle read back as two.
                if(level != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    // Each level gets its own field-2 header and sub-item frame. Reading therefore
                    // sees one nested message per level.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(level, dest); Write(level, dest); ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Root's fields are nested messages. Each read is bracketed by StartSubItem and EndSubItem so
    /// that the inner Read stops at the sub-message boundary.
    /// </summary>
    private static Data.Root Read(Data.Root obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while (source.ReadFieldHeader() > 0) switch (fieldNumber = source.FieldNumber)
        {
            case 1:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), source);
                {
                    ProtoBuf.SubItemToken tokenSub = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing gameData is passed in. If field 1 appears more than once, the
                    // later occurrence merges into the same object instead of replacing it.
                    Data.GameData gameData = Read( obj.gameData, source);
                    ProtoBuf.ProtoReader.EndSubItem(tokenSub, source);
                    // Read always returns an instance, so this assignment takes effect whenever
                    // field 1 is present.
                    if(gameData!=null) obj.gameData = gameData;
                }
                break;
            case 2:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), source);
                {
                    Data.LevelDatas[] oldValue = obj.levelDatas, newValue;
                    {
                        System.Collections.Generic.List<Data.LevelDatas> list = new System.Collections.Generic.List<Data.LevelDatas>();
                        fieldNumber = source.FieldNumber
                        ;
                        do
                        {
                            ProtoBuf.SubItemToken tokenSub = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each level is read into a fresh object, because null is passed.
                            // Repeated entries therefore become separate array elements and are
                            // not merged together.
                            Data.LevelDatas item = Read( (Data.LevelDatas)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(tokenSub, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(fieldNumber));
                        // Levels read here are appended after any levels the Root already held.
                        int oldLen = oldValue == null ? 0 : oldValue.Length;
                        newValue = new Data.LevelDatas[oldLen + list.Count];
                        if(oldLen!=0) oldValue.CopyTo(newValue, 0);
                        list.CopyTo(newValue, oldLen);
                    }
                    if(newValue!=null) obj.levelDatas = newValue;
                }
                break;
            default:
                if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), source);
                source.SkipField();
                break;
        }
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new Data.Root(), source);
        return obj;
    }
    /// <summary>
    /// Types not in knownTypes get -1 from IndexOf.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
        { return ((System.Collections.IList)knownTypes).IndexOf(type); }
    /// <summary>
    /// key is an index into knownTypes. A key outside 0–2 matches no case, and nothing is written.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
    {
        switch(key)
        {
            // The casts rely on the key matching the value's type. A mismatched pair makes the
            // cast fail with an exception.
            case 0: Write((Data.GameData)value, dest); break;
            case 1: Write((Data.LevelDatas)value, dest); break;
            case 2: Write((Data.Root)value, dest); break;
        }
    }
    /// <summary>
    /// value may be an existing instance to merge into, or null to create a new one.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
    {
        switch(key)
        {
            case 0: return Read((Data.GameData)value, source);
            case 1: return Read((Data.LevelDatas)value, source);
            case 2: return Read((Data.Root)value, source);
            // An unrecognised key returns null without reading any input.
            default: return null;
        }
    }
}
