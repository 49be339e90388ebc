/*
 * Names three change kinds, ADD, UPDATE and DELETE, as protobuf wire values 1 to 3; nothing is
 * declared at 0, so default(Type) is unnamed.
 */
using System;
using ProtoBuf;

namespace galvebex.lib.network.protos
{
	[global::ProtoBuf.ProtoContract(Name = @"Type")]
	public enum Type
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"ADD", Value = 1)]
		ADD = 1,
			
		[global::ProtoBuf.ProtoEnum(Name = @"UPDATE", Value = 2)]
		UPDATE = 2,
			
		[global::ProtoBuf.ProtoEnum(Name = @"DELETE", Value = 3)]
		DELETE = 3
		}

}
