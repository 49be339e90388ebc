/*
 * Round-trips an Sm_LimitGodHero through protobuf-net in memory and checks that its enum, number,
 * repeated nested items and nested message read back.
 */
using System.IO;
using ProtoBuf;
using soldaNia.mProject.gameServer.protos;
using Xunit;

public class ContractTests
{
	[Fact]
	public void ContractWithNestedMessageAndListReadsBackAsWritten()
	{
		Sm_LimitGodHero sent = new Sm_LimitGodHero();
		sent.action = Sm_LimitGodHero.Action.RESP_DROP;
		sent.resultCode = 3;
		sent.idAndCounts.Add(new Sm_LimitGodHero_IdAndCount { id = 1001, count = 2 });
		// A zero count checks that a default value still reads back as 0.
		sent.idAndCounts.Add(new Sm_LimitGodHero_IdAndCount { id = 1002, count = 0 });
		sent.playerTotalInfo = new Sm_LimitGodHero_PlayerTotalInfo { limitGodHeroId = 7 };

		MemoryStream wire = new MemoryStream();
		Serializer.Serialize(wire, sent);
		// Rewound so deserializing starts at the first written byte rather than at the end.
		wire.Position = 0;
		Sm_LimitGodHero got = Serializer.Deserialize<Sm_LimitGodHero>(wire);

		Assert.Equal(Sm_LimitGodHero.Action.RESP_DROP, got.action);
		Assert.Equal(3, got.resultCode);
		Assert.Equal(2, got.idAndCounts.Count);
		Assert.Equal(1002, got.idAndCounts[1].id);
		Assert.Equal(0, got.idAndCounts[1].count);
		Assert.Equal(7, got.playerTotalInfo.limitGodHeroId);
	}
}
