/*
 * Defines a protobuf-net message made of one required Action code and several optional arguments:
 * a page number, a post id, a list of army entries and a goods entry. Only action is always
 * written. The other fields are written only when they differ from their declared defaults, so a
 * page or postId of 0, an empty armyList or a null buyGood puts no bytes on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos{
    [global::ProtoBuf.ProtoContract(Name=@"Cm_CountryWarPost")]
[global::System.Serializable]
public class Cm_CountryWarPost : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Starts as 0, which is not one of the Action members, so callers set it before sending.
    /// Because the field is required, it is encoded even when it is left at 0.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Cm_CountryWarPost.Action _action;
    /// <summary>
    /// Read-only and created once. protobuf-net fills a list property like this by adding to the
    /// existing instance, so decoding into a reused object appends to whatever entries the list
    /// already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Cm_CountryWarPost_Army> _armyList = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Cm_CountryWarPost_Army>();
    private int _page = default(int);
    private int _postId = default(int);
    private soldaNia.mProject.gameServer.protos.Sm_CountryWarPost_Goods _buyGood = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Cm_CountryWarPost.Action action
    {
        get { return _action; }
        set { _action = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int page
    {
        get { return _page; }
        set { _page = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"postId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int postId
    {
        get { return _postId; }
        set { _postId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, Name=@"armyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<soldaNia.mProject.gameServer.protos.Cm_CountryWarPost_Army> armyList
    {
        get { return _armyList; }
    }
  
    /// <summary>
    /// Uses field number 10 rather than the next free number. The tag, not the declaration order,
    /// identifies this member on the wire, so the number must stay the same for both ends to agree.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"buyGood", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWarPost_Goods buyGood
    {
        get { return _buyGood; }
        set { _buyGood = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps any fields this class does not declare, so a payload with unknown tags can be decoded
    /// and re-encoded without losing them. The holder is created only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
            SYNC_ALL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SEARCH_PAGE_LEFT", Value=2)]
            SEARCH_PAGE_LEFT = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SEARCH_RIGHT", Value=3)]
            SEARCH_RIGHT = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SEARCH_HERO", Value=4)]
            SEARCH_HERO = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GO_TO_BATTLE", Value=5)]
            GO_TO_BATTLE = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BUY_BATTLE_TIMES", Value=6)]
            BUY_BATTLE_TIMES = 6,
            
            /// <summary>
            /// The values jump from 6 to 20. Only the numbers are sent, so a new member needs a
            /// number that is not already in use.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_GOODS", Value=20)]
            SYNC_GOODS = 20,
            
            [global::ProtoBuf.ProtoEnum(Name=@"POINTEXCHANGE", Value=21)]
            POINTEXCHANGE = 21,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REFRESH_GOODS", Value=22)]
            REFRESH_GOODS = 22
        }

}
}
