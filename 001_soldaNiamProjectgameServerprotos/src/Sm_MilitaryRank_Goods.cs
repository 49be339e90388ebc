/*
 * Defines three protobuf-net data messages for the military rank feature. Sm_MilitaryRank_Goods
 * holds an id, count, status and idx. Sm_MilitaryRank_Resource pairs an item id with a count.
 * Sm_MilitaryRank_Show_Dif holds two scores and a list of Sm_MilitaryRank_Resource entries. Every
 * scalar field is optional with a zero default, so zeros are never written and absent fields read
 * back as zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos
{
  [Serializable, ProtoContract(Name=@"Sm_MilitaryRank_Goods")]
  public partial class Sm_MilitaryRank_Goods : IExtensible
  {
    public Sm_MilitaryRank_Goods() {}
    
    private int _id;
    /// <summary>
    /// Fields 1 to 4 all drop zero on write, so an entry whose four values are all 0 serializes to
    /// an empty body.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _count;
    [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private int _status;
    /// <summary>
    /// A plain int, not an enum, so any value is encoded and decoded without a range check.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _idx;
    /// <summary>
    /// Travels as field 4 and is independent of the entry's position in any list that holds it.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"idx", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"Sm_MilitaryRank_Resource")]
  public partial class Sm_MilitaryRank_Resource : IExtensible
  {
    public Sm_MilitaryRank_Resource() {}
    
    private int _itemId;
    /// <summary>
    /// Same two-field layout as the first two fields of the goods entry, but a distinct message
    /// type.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _count;
    [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"Sm_MilitaryRank_Show_Dif")]
  public partial class Sm_MilitaryRank_Show_Dif : IExtensible
  {
    public Sm_MilitaryRank_Show_Dif() {}
    
    private int _socre;
    /// <summary>
    /// Renaming this property leaves the binary format unchanged, since the wire uses field number
    /// 1.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"socre", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int socre
    {
      get { return _socre; }
      set { _socre = value; }
    }
    private int _socre_ext;
    /// <summary>
    /// Optional second score under field 2, dropped when zero.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"socre_ext", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int socre_ext
    {
      get { return _socre_ext; }
      set { _socre_ext = value; }
    }
    private readonly List<Sm_MilitaryRank_Resource> _resource = new List<Sm_MilitaryRank_Resource>();
    /// <summary>
    /// Nested Sm_MilitaryRank_Resource entries under tag 3, appended to this read-only list on
    /// read, with item order kept.
    /// </summary>
    [ProtoMember(3, Name=@"resource", DataFormat = DataFormat.Default)]
    public List<Sm_MilitaryRank_Resource> resource
    {
      get { return _resource; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
