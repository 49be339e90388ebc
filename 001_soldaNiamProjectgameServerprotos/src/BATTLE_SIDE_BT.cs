/*
 * Identifies the two battle sides, A at 1 and B at 2, for protobuf messages; NONE sits at 0, so
 * default(BATTLE_SIDE_BT) is NONE.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
	[global::ProtoBuf.ProtoContract(Name = @"BATTLE_SIDE_BT")]
	public enum BATTLE_SIDE_BT
	{
		[global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 0)]
		NONE = 0,

		[global::ProtoBuf.ProtoEnum(Name = @"A", Value = 1)]
		A = 1,

		[global::ProtoBuf.ProtoEnum(Name = @"B", Value = 2)]
		B = 2
	}
}
