/*
 * Declares Sm_ItemChangeLog, a protobuf-net message with a required action (SYNC is the only
 * member), a required ChangeType of ADD, REDUCE or REFRESH, required caller and cause byte arrays,
 * and a repeated list of nested ItemPojo id/count pairs. The items list has tag 5 while caller and
 * cause have tags 3 and 4; protobuf-net writes members by tag, not by declaration order. Unknown
 * fields are kept in each class's extension slot.
 */
namespace soldaNia.mProject.gameServer.protos
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_ItemChangeLog")]
	public class Sm_ItemChangeLog : global::ProtoBuf.IExtensible
	{
		public Sm_ItemChangeLog() {}
		
		private soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.Action _action;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.Action action
		{
			get { return _action; }
			set { _action = value; }
		}
		private soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.ChangeType _type;
		/// <summary>
		/// type is required and 0 is not a ChangeType member, so it is set along with action before
		/// serializing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.ChangeType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.ItemPojo> _items = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.ItemPojo>();
		/// <summary>
		/// The get-only items list is never null. Each ItemPojo is a separate length-delimited
		/// tag-5 entry.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ItemChangeLog.ItemPojo> items
		{
			get { return _items; }
		}
	  
		private byte[] _caller;
		/// <summary>
		/// caller and cause start null and are written as raw length-delimited bytes. Nothing here
		/// says how they are encoded, so sender and reader agree on that outside this contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"caller", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] caller
		{
			get { return _caller; }
			set { _caller = value; }
		}
		private byte[] _cause;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cause", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] cause
		{
			get { return _cause; }
			set { _cause = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemPojo")]
		public class ItemPojo : global::ProtoBuf.IExtensible
		{
			public ItemPojo() {}
			
			private int _id;
			/// <summary>
			/// id and count are both required with no DefaultValue, so they are written even when
			/// 0. An item with id 0 and count 0 still encodes as 0x08 0x00 0x10 0x00.
			/// </summary>
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			private int _count;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int count
			{
				get { return _count; }
				set { _count = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// SYNC is the only member.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Action")]
		public enum Action
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
			SYNC = 1
		}
		
		[global::ProtoBuf.ProtoContract(Name=@"ChangeType")]
		public enum ChangeType
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"ADD", Value=1)]
			ADD = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"REDUCE", Value=2)]
			REDUCE = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"REFRESH", Value=3)]
			REFRESH = 3
		}
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
