/*
 * Declares protobuf-net message contracts for hero soldier and yoke data, resolve requests, item
 * bundles, lieutenant upgrades, debug text, GM commands, keyed notices, and a table of numeric
 * message codes. Each class is a plain property bag: callers set properties, and protobuf-net
 * reads and writes them by the tag number in each ProtoMember attribute, not by property name. The
 * classes share no state; each keeps its own extension object for fields it does not declare.
 * Several ProtoCodes.Code member names match class names here, such as CM_LIEUTENANT,
 * SM_LIEUTENANT, CM_GMCOMMAND, SM_DEBUGTEXT and SM_NOTICEONLYKEY.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;

#pragma warning disable 1591, 0612
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// 卡牌单条统领信息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Hero_Solider")]
  public class Sm_Hero_Solider : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor lets protobuf-net create an empty instance before it
    /// fills properties from the wire, so it must stay even if other constructors are added.
    /// </summary>
    public Sm_Hero_Solider() {}
    
    /// <summary>
    /// DefaultValue(0) together with IsRequired = false makes protobuf-net skip this field when it
    /// holds 0. A reader then gets 0 from the field's initial value, so a sent 0 and an absent
    /// field look the same.
    /// </summary>
    private int _soliderId;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soliderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soliderId
    {
      get { return _soliderId; }
      set { _soliderId = value; }
    }
    /// <summary>
    /// Attribute order does not matter here; only the tag number 2 fixes where this value sits on
    /// the wire, so changing a tag breaks every peer that still uses the old one.
    /// </summary>
    private int _soliderLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soliderLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int soliderLevel
    {
      get { return _soliderLevel; }
      set { _soliderLevel = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 5 takes one byte, but any negative value
    /// such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    private int _soliderNum;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soliderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soliderNum
    {
      get { return _soliderNum; }
      set { _soliderNum = value; }
    }
    /// <summary>
    /// Like the fields above, this count is omitted when it is 0, so a reader cannot tell "no extra
    /// soldiers" from "not sent".
    /// </summary>
    private int _addSoliderCount;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addSoliderCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addSoliderCount
    {
      get { return _addSoliderCount; }
      set { _addSoliderCount = value; }
    }
    /// <summary>
    /// Starts null; protobuf-net stores fields with tag numbers this class does not declare here,
    /// so they survive a read-then-write round trip.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this can return null when nothing unknown was read; with true it
    /// creates the storage on first use and keeps it in the field passed by ref.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 卡牌某一星级的轭位配置信息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroYoke")]
  public class Sm_HeroYoke : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed by protobuf-net to build an empty instance during deserialization.
    /// </summary>
    public Sm_HeroYoke() {}
    
    /// <summary>
    /// Tag 1 carries the yoke id and tag 2 the class level; both are optional and omitted when 0,
    /// so a yoke id of 0 is never written.
    /// </summary>
    private int _yokeId;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"yokeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int yokeId
    {
      get { return _yokeId; }
      set { _yokeId = value; }
    }
    /// <summary>
    /// A minimum class level of 0 is dropped from the wire and reads back as 0 through the field's
    /// initial value.
    /// </summary>
    private int _minClassLevel;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"minClassLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minClassLevel
    {
      get { return _minClassLevel; }
      set { _minClassLevel = value; }
    }
    /// <summary>
    /// Holds unknown fields read for this message; created lazily through the explicit interface
    /// method below.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three required fields: id, count and type. IsRequired = true makes protobuf-net write each one
  /// even when it holds its default, so a count of 0 is still sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Resolve")]
  public class Cm_Resolve : global::ProtoBuf.IExtensible
  {
    public Cm_Resolve() {}
    
    /// <summary>
    /// No DefaultValue attribute here, unlike the optional fields above; the required flag alone
    /// decides that 0 is still written.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Written on every send; for example id 1001 with count 0 produces both fields on the wire.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// A new instance holds 0 here, which names neither HERO nor PIECE, so callers set type
    /// explicitly before sending.
    /// </summary>
    private Cm_Resolve.Type _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Resolve.Type type
    {
      get { return _type; }
      set { _type = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// The ProtoEnum Value gives the number that goes on the wire: HERO travels as 1 and PIECE as
    /// 2. Renumbering a member changes what existing peers read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Type")]
    public enum Type
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"HERO", Value=1)]
      HERO = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PIECE", Value=2)]
      PIECE = 2
    }
  
  }

  
  /// <summary>
  /// 定义道具相关
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_ItemBundle")]
  public class Cm_ItemBundle : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries an item id and a count, both required and so always written, even when 0.
    /// </summary>
    public Cm_ItemBundle() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The count is a signed varint; a negative count is written in ten bytes rather than rejected
    /// by this class.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The action is required; itemId is optional and dropped when 0; consumeItemId is a repeated
  /// list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Lieutenant")]
  public class Cm_Lieutenant : global::ProtoBuf.IExtensible
  {
    public Cm_Lieutenant() {}
    
    /// <summary>
    /// Required, so it is sent even when it holds 0, the initial value of a new instance, which is
    /// not the UPGRADE member.
    /// </summary>
    private Cm_Lieutenant.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Lieutenant.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// Omitted from the wire when 0 because of the DefaultValue attribute.
    /// </summary>
    private int _itemId;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// Readonly and created inline, so the list is never null and has no setter. protobuf-net adds
    /// decoded values to this existing list. An empty list writes nothing. Without IsPacked each
    /// element goes out as its own tag-3 entry, so [7, 7, 9] writes three entries and reads back
    /// with the duplicate and the order kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _consumeItemId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"consumeItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> consumeItemId
    {
      get { return _consumeItemId; }
    }
  
    /// <summary>
    /// Unknown-field storage for this message; left null until needed.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Single member; any other action value a peer sends is outside this enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      /// <summary>
      /// Sent on the wire as 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"UPGRADE", Value=1)]
      UPGRADE = 1
    }
  
  }

  
  /// <summary>
  /// The action and resultCode are required and always written; itemId is optional and omitted when
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Lieutenant")]
  public class Sm_Lieutenant : global::ProtoBuf.IExtensible
  {
    public Sm_Lieutenant() {}
    
    private Sm_Lieutenant.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Lieutenant.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// The meaning of each result value is not defined in this class; the field is written even
    /// when it is 0.
    /// </summary>
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Skipped on the wire when 0, so a reader sees 0 either when the sender set 0 or when it left
    /// the field out.
    /// </summary>
    private int _itemId;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// A separate enum type from Cm_Lieutenant.Action even though both use 1, so moving a value
    /// between them needs an explicit cast.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      /// <summary>
      /// Sent on the wire as 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_UPGRADE", Value=1)]
      RSEP_UPGRADE = 1
    }
  
  }
  
  /// <summary>
  /// 调试文本信息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_DebugText")]
  public class Sm_DebugText : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed by protobuf-net for creating the instance during deserialization.
    /// </summary>
    public Sm_DebugText() {}
    
    /// <summary>
    /// DataFormat.Default writes the array as a length-prefixed run of bytes. This class sets no
    /// text encoding, so sender and reader must agree on one. The getter returns the stored array
    /// itself, so changing its bytes after assignment changes what is sent.
    /// </summary>
    private byte[] _text;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] text
    {
      get { return _text; }
      set { _text = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// The action is required; content is optional raw bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_GmCommand")]
  public class Cm_GmCommand : global::ProtoBuf.IExtensible
  {
    public Cm_GmCommand() {}
    
    private Cm_GmCommand.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_GmCommand.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// DefaultValue(null) marks null as the default, so a null content is left off the wire and
    /// reads back as null.
    /// </summary>
    private byte[] _content;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// Lazily created holder for unknown fields of this message.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      /// <summary>
      /// Sent on the wire as 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SEND", Value=1)]
      SEND = 1
    }
  
  }
  
  /// <summary>
  /// 该key表示一个消息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_NoticeOnlyKey")]
  public class Sm_NoticeOnlyKey : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed by protobuf-net to create the instance before filling key and arg.
    /// </summary>
    public Sm_NoticeOnlyKey() {}
    
    /// <summary>
    /// Required and written as length-prefixed bytes; the getter hands out the same array that was
    /// assigned.
    /// </summary>
    private byte[] _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// Never null and has no setter; callers add to it. Each byte array is written as its own tag-2
    /// entry in list order, so the reader gets the arguments back in the same positions. An empty
    /// list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _arg = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(2, Name=@"arg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> arg
    {
      get { return _arg; }
    }
  
    /// <summary>
    /// Unknown-field storage; null until protobuf-net or a caller asks for it with createIfMissing
    /// true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields of its own; serializing it writes only whatever extension data it holds.
  /// Its use here is to hold the Code enum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProtoCodes")]
  public class ProtoCodes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor for protobuf-net.
    /// </summary>
    public ProtoCodes() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Each member's ProtoEnum Name matches its C# name and Value matches its C# number, so the
    /// wire number and the enum number are the same. Adding a code means choosing a value not
    /// already listed below.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Code")]
    public enum Code
    {
            
      /// <summary>
      /// Codes 1 to 3 form the lowest block; all later codes start at 110.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_HEARTBEAT", Value=1)]
      CM_HEARTBEAT = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_RECONNECT", Value=2)]
      CM_RECONNECT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_RECONNECT", Value=3)]
      SM_RECONNECT = 3,
            
      /// <summary>
      /// From here most codes come in adjacent CM_/SM_ pairs inside blocks of ten. This block has
      /// three: 110, 111 and 112.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_LOGIN_GAMESERVER", Value=110)]
      CM_LOGIN_GAMESERVER = 110,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_LOGOUT_GAMESERVER", Value=111)]
      CM_LOGOUT_GAMESERVER = 111,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_LOGIN_GAMESERVER", Value=112)]
      SM_LOGIN_GAMESERVER = 112,
            
      /// <summary>
      /// Order within a pair varies: here the SM_ name takes 120 and the CM_ name 121, while other
      /// blocks put CM_ first, so parity does not tell the two apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SM_PLAYER", Value=120)]
      SM_PLAYER = 120,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_PLAYER", Value=121)]
      CM_PLAYER = 121,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_BUILDINGS", Value=130)]
      SM_BUILDINGS = 130,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_BUILDINGS", Value=131)]
      CM_BUILDINGS = 131,
            
      /// <summary>
      /// A block with a single member; the name matches the Sm_NoticeOnlyKey class above.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SM_NOTICEONLYKEY", Value=140)]
      SM_NOTICEONLYKEY = 140,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_SERVERTIME", Value=150)]
      SM_SERVERTIME = 150,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_SERVERTIME", Value=151)]
      CM_SERVERTIME = 151,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ITEMBAG", Value=160)]
      SM_ITEMBAG = 160,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ITEMBAG", Value=161)]
      CM_ITEMBAG = 161,
            
      /// <summary>
      /// CM_ first in this block, the reverse of the 120 and 130 blocks.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_RESOURCEPOINT", Value=170)]
      CM_RESOURCEPOINT = 170,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_RESOURCEPOINT", Value=171)]
      SM_RESOURCEPOINT = 171,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_RESIDENCES", Value=180)]
      CM_RESIDENCES = 180,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_RESIDENCES", Value=181)]
      SM_RESIDENCES = 181,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_STOREHOUSE", Value=190)]
      CM_STOREHOUSE = 190,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_STOREHOUSE", Value=191)]
      SM_STOREHOUSE = 191,
            
      /// <summary>
      /// Codes from 210 to 233 use several pairs within one block of ten or close by, such as 220
      /// to 223 and 230 to 233.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MISSION", Value=210)]
      CM_MISSION = 210,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MISSION", Value=211)]
      SM_MISSION = 211,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_EQUIPMENTREINFORCE", Value=220)]
      CM_EQUIPMENTREINFORCE = 220,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_EQUIPMENTREINFORCE", Value=221)]
      SM_EQUIPMENTREINFORCE = 221,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_EQUIPMENTWASH", Value=222)]
      CM_EQUIPMENTWASH = 222,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_EQUIPMENTWASH", Value=223)]
      SM_EQUIPMENTWASH = 223,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ANTIQUERISESASTRAL", Value=230)]
      CM_ANTIQUERISESASTRAL = 230,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ANTIQUERISESASTRAL", Value=231)]
      SM_ANTIQUERISESASTRAL = 231,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ANTIQUEUPGRADE", Value=232)]
      CM_ANTIQUEUPGRADE = 232,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ANTIQUEUPGRADE", Value=233)]
      SM_ANTIQUEUPGRADE = 233,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MARKET", Value=240)]
      CM_MARKET = 240,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MARKET", Value=241)]
      SM_MARKET = 241,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MYSTERY_MARKET", Value=242)]
      CM_MYSTERY_MARKET = 242,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MYSTERY_MARKET", Value=243)]
      SM_MYSTERY_MARKET = 243,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_HEROS", Value=260)]
      CM_HEROS = 260,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_HEROS", Value=261)]
      SM_HEROS = 261,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_TAVERN", Value=270)]
      CM_TAVERN = 270,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_TAVERN", Value=271)]
      SM_TAVERN = 271,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_PVE", Value=280)]
      CM_PVE = 280,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_PVE", Value=281)]
      SM_PVE = 281,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_BLACKSMITH", Value=290)]
      CM_BLACKSMITH = 290,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_BLACKSMITH", Value=291)]
      SM_BLACKSMITH = 291,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ENERGYRULE", Value=300)]
      CM_ENERGYRULE = 300,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ENERGYRULE", Value=301)]
      SM_ENERGYRULE = 301,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_CITYHALLAFFAIRS", Value=310)]
      CM_CITYHALLAFFAIRS = 310,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_CITYHALLAFFAIRS", Value=311)]
      SM_CITYHALLAFFAIRS = 311,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MAIL", Value=320)]
      CM_MAIL = 320,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MAIL", Value=321)]
      SM_MAIL = 321,
            
      /// <summary>
      /// Another block of one, with no CM_ partner.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SM_PLAYER_UPGRADE", Value=330)]
      SM_PLAYER_UPGRADE = 330,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_NEW_PLAYER_GUIDE", Value=340)]
      CM_NEW_PLAYER_GUIDE = 340,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_NEW_PLAYER_GUIDE", Value=341)]
      SM_NEW_PLAYER_GUIDE = 341,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_HERO_OF_ROAD", Value=350)]
      CM_HERO_OF_ROAD = 350,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_HERO_OF_ROAD", Value=351)]
      SM_HERO_OF_ROAD = 351,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_PVP", Value=360)]
      CM_PVP = 360,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_PVP", Value=361)]
      SM_PVP = 361,
            
      /// <summary>
      /// The 360 block holds four pairs in a row, 360 to 367 and then 368 to 373 continue without a
      /// new block of ten.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MILITARY_RANK", Value=362)]
      CM_MILITARY_RANK = 362,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MILITARY_RANK", Value=363)]
      SM_MILITARY_RANK = 363,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_LIFELONG", Value=364)]
      CM_LIFELONG = 364,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_LIFELONOG", Value=365)]
      SM_LIFELONOG = 365,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_RANK", Value=366)]
      CM_RANK = 366,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_RANK", Value=367)]
      SM_RANK = 367,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_LUCK", Value=368)]
      CM_LUCK = 368,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_LUCK", Value=369)]
      SM_LUCK = 369,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_SAWMILLS", Value=370)]
      CM_SAWMILLS = 370,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_SAWMILLS", Value=371)]
      SM_SAWMILLS = 371,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MAGIC", Value=372)]
      CM_MAGIC = 372,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MAGIC", Value=373)]
      SM_MAGIC = 373,
            
      /// <summary>
      /// SM_ takes the even number here and CM_ the odd one.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SM_BARRACKS", Value=380)]
      SM_BARRACKS = 380,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_BARRACKS", Value=381)]
      CM_BARRACKS = 381,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_TRIALTOWER", Value=390)]
      CM_TRIALTOWER = 390,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_TRIALTOWER", Value=391)]
      SM_TRIALTOWER = 391,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_SIGNIN", Value=400)]
      CM_SIGNIN = 400,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_SIGNIN", Value=401)]
      SM_SIGNIN = 401,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_PRESENT", Value=410)]
      CM_PRESENT = 410,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_PRESENT", Value=411)]
      SM_PRESENT = 411,
            
      /// <summary>
      /// Mixed-case names; the Name strings match exactly, so text forms use the same spelling as
      /// the member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Cm_ResourceBuy", Value=420)]
      Cm_ResourceBuy = 420,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Sm_ResourceBuy", Value=421)]
      Sm_ResourceBuy = 421,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_CONSORTIA", Value=430)]
      CM_CONSORTIA = 430,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_CONSORTIA", Value=431)]
      SM_CONSORTIA = 431,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ONLINE_REWARDS", Value=440)]
      CM_ONLINE_REWARDS = 440,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ONLINE_REWARDS", Value=441)]
      SM_ONLINE_REWARDS = 441,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ACTIVITIES", Value=450)]
      CM_ACTIVITIES = 450,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ACTIVITIES", Value=451)]
      SM_ACTIVITIES = 451,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_COUNTRYWAR", Value=460)]
      CM_COUNTRYWAR = 460,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_COUNTRYWAR", Value=461)]
      SM_COUNTRYWAR = 461,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_KINGDOM", Value=462)]
      CM_KINGDOM = 462,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_KINGDOM", Value=463)]
      SM_KINGDOM = 463,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MARQUEE", Value=470)]
      CM_MARQUEE = 470,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MARQUEE", Value=471)]
      SM_MARQUEE = 471,
            
      /// <summary>
      /// A third member in the 470 block after the CM_/SM_ pair.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MARQUEEPACK", Value=472)]
      SM_MARQUEEPACK = 472,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_NEWBARRACKS", Value=480)]
      CM_NEWBARRACKS = 480,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_NEWBARRACKS", Value=481)]
      SM_NEWBARRACKS = 481,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_AUTOBATTLESCRIPT", Value=490)]
      CM_AUTOBATTLESCRIPT = 490,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_AUTOBATTLESCRIPT", Value=491)]
      SM_AUTOBATTLESCRIPT = 491,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_COUNTRYWAR_POST", Value=500)]
      CM_COUNTRYWAR_POST = 500,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_COUNTRYWAR_POST", Value=501)]
      SM_COUNTRYWAR_POST = 501,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_FUNCIONSWITCH", Value=510)]
      CM_FUNCIONSWITCH = 510,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_FUNCIONSWITCH", Value=511)]
      SM_FUNCIONSWITCH = 511,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_PAYMENT", Value=520)]
      CM_PAYMENT = 520,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_PAYMENT", Value=521)]
      SM_PAYMENT = 521,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_ORDER", Value=530)]
      CM_ORDER = 530,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ORDER", Value=531)]
      SM_ORDER = 531,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_NEW_CITYHALL_AFFAIRS", Value=540)]
      CM_NEW_CITYHALL_AFFAIRS = 540,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_NEW_CITYHALL_AFFAIRS", Value=541)]
      SM_NEW_CITYHALL_AFFAIRS = 541,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_GRAB", Value=550)]
      CM_GRAB = 550,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_GRAB", Value=551)]
      SM_GRAB = 551,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_MYSTERYCAVERN", Value=560)]
      CM_MYSTERYCAVERN = 560,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_MYSTERYCAVERN", Value=561)]
      SM_MYSTERYCAVERN = 561,
            
      /// <summary>
      /// These names match the Cm_Lieutenant and Sm_Lieutenant classes above.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_LIEUTENANT", Value=570)]
      CM_LIEUTENANT = 570,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_LIEUTENANT", Value=571)]
      SM_LIEUTENANT = 571,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_DISCOUNTANDLIMITBUY", Value=580)]
      CM_DISCOUNTANDLIMITBUY = 580,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_DISCOUNTANDLIMITBUY", Value=581)]
      SM_DISCOUNTANDLIMITBUY = 581,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CM_LIMITGODHERO", Value=590)]
      CM_LIMITGODHERO = 590,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_LIMITGODHERO", Value=591)]
      SM_LIMITGODHERO = 591,
            
      /// <summary>
      /// CM_GMCOMMAND and SM_DEBUGTEXT match the Cm_GmCommand and Sm_DebugText classes; 602 adds a
      /// third code to this block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_GMCOMMAND", Value=600)]
      CM_GMCOMMAND = 600,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_DEBUGTEXT", Value=601)]
      SM_DEBUGTEXT = 601,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_ITEMCHANGE_LOG", Value=602)]
      SM_ITEMCHANGE_LOG = 602,
            
      /// <summary>
      /// The values jump from 602 to 1700; nothing in this enum uses the range between them.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CM_BATTLE", Value=1700)]
      CM_BATTLE = 1700,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SM_BATTLE", Value=1701)]
      SM_BATTLE = 1701,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Cm_Battle_Heart", Value=1702)]
      Cm_Battle_Heart = 1702,
            
      /// <summary>
      /// Highest code and last member, so it takes no trailing comma.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Sm_Battle_Heart", Value=1703)]
      Sm_Battle_Heart = 1703
    }
  
  }

}
