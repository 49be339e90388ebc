/*
 * Declares Cm_LifeLong, a protobuf-net message that pairs a required Action (SYNC, REWARD or ROLL)
 * with an optional rewardId. Fields with unknown tags are kept in the extension slot so they
 * survive a round trip.
 */
namespace soldaNia.mProject.gameServer.protos
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_LifeLong")]
	public class Cm_LifeLong : global::ProtoBuf.IExtensible
	{
		public Cm_LifeLong() {}
		
		/// <summary>
		/// The backing field starts at 0, which matches no Action member, so action is set before
		/// sending.
		/// </summary>
		private soldaNia.mProject.gameServer.protos.Cm_LifeLong.Action _action;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Cm_LifeLong.Action action
		{
			get { return _action; }
			set { _action = value; }
		}
		private int _rewardId = default(int);
		/// <summary>
		/// rewardId is omitted when 0, so a reward id of 0 cannot be sent in a way that differs
		/// from sending no id.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoContract(Name=@"Action")]
		public enum Action
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
			SYNC = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"REWARD", Value=2)]
			REWARD = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"ROLL", Value=3)]
			ROLL = 3
		}
	
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
