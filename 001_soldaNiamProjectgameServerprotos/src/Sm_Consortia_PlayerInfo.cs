/*
 * Describes one player record. Player id, chat role and name are raw byte strings under tags 1 to
 * 3, and head id, level and job are varint ints under tags 4 to 6.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_PlayerInfo")]
  public class Sm_Consortia_PlayerInfo : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_PlayerInfo() {}
    
    /// <summary>
    /// The three byte fields default to null and are skipped while null. A record read without them
    /// keeps null, so any code that compares ids must handle null before comparing contents.
    /// </summary>
    private byte[] _playerId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// chatServerRole travels as opaque bytes. This class applies no encoding, so sender and reader
    /// settle its format between them.
    /// </summary>
    private byte[] _chatServerRole = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chatServerRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] chatServerRole
    {
      get { return _chatServerRole; }
      set { _chatServerRole = value; }
    }
    private byte[] _name = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// headId, level and job each start at 0 and are omitted when 0. A new record with only the
    /// byte fields set therefore sends just tags 1 to 3.
    /// </summary>
    private int _headId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// job is encoded as a TwosComplement varint. A small positive value costs one byte, while a
    /// negative value costs ten.
    /// </summary>
    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
