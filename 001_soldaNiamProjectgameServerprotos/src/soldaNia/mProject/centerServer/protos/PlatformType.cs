/*
 * Maps named platform ids to fixed protobuf wire values. The enum is only a number table:
 * serializers carry the integer given in each Value, and the matching Name is what schema output
 * shows. Numbers fall in separate ranges (1–3, 101–223, 300–352, 401–456), with gaps inside and
 * between them, so not every int inside a range is a member. Declaration order is ascending
 * numeric order throughout, so Enum.GetValues returns the members in the order written here.
 */
using ProtoBuf;

namespace soldaNia.mProject.centerServer.protos
{
	/// <summary>
	/// The contract name is fixed here, so renaming the C# enum does not change the name that
	/// protobuf schema output shows.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"PlatformType")]
	public enum PlatformType
	{
		/// <summary>
		/// The lowest value is 1 and nothing is declared at 0, so default(PlatformType) and any
		/// uninitialized field of this type hold 0, which matches no member; check with
		/// Enum.IsDefined before relying on a switch over it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"QH", Value = 1)]
		QH = 1,

		[global::ProtoBuf.ProtoEnum(Name = @"GM", Value = 2)]
		GM = 2,

		[global::ProtoBuf.ProtoEnum(Name = @"Zenlevia", Value = 3)]
		Zenlevia = 3,

		/// <summary>
		/// Numbering jumps from 3 to 101, leaving 4 to 100 unmapped; from here most neighbours
		/// differ by three, so 102 and 103 have no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"AiBiWei", Value = 101)]
		AiBiWei = 101,

		[global::ProtoBuf.ProtoEnum(Name = @"AiBiWeiIOS", Value = 104)]
		AiBiWeiIOS = 104,

		[global::ProtoBuf.ProtoEnum(Name = @"AiBiWeiPGY", Value = 107)]
		AiBiWeiPGY = 107,

		[global::ProtoBuf.ProtoEnum(Name = @"AiBiWeiYouMi", Value = 110)]
		AiBiWeiYouMi = 110,

		[global::ProtoBuf.ProtoEnum(Name = @"AnyuZHX", Value = 113)]
		AnyuZHX = 113,

		[global::ProtoBuf.ProtoEnum(Name = @"Anzhi", Value = 116)]
		Anzhi = 116,

		[global::ProtoBuf.ProtoEnum(Name = @"AnzhiHTC", Value = 119)]
		AnzhiHTC = 119,

		[global::ProtoBuf.ProtoEnum(Name = @"App", Value = 122)]
		App = 122,

		[global::ProtoBuf.ProtoEnum(Name = @"AppMoca", Value = 125)]
		AppMoca = 125,

		[global::ProtoBuf.ProtoEnum(Name = @"BaiduDuoKu", Value = 128)]
		BaiduDuoKu = 128,

		/// <summary>
		/// 129 breaks the step of three (128, then 129, then 131), so a member's value cannot be
		/// worked out from its position and has to be read from its declaration.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Coolpad", Value = 129)]
		Coolpad = 129,

		[global::ProtoBuf.ProtoEnum(Name = @"Dangle", Value = 131)]
		Dangle = 131,

		[global::ProtoBuf.ProtoEnum(Name = @"DianJin", Value = 134)]
		DianJin = 134,

		[global::ProtoBuf.ProtoEnum(Name = @"DianJinIOS", Value = 137)]
		DianJinIOS = 137,

		[global::ProtoBuf.ProtoEnum(Name = @"DianJinZHX", Value = 140)]
		DianJinZHX = 140,

		/// <summary>
		/// 142 and 143 sit only one apart, another break in the spacing; treat each number in this
		/// range as fixed on its own.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Haima", Value = 142)]
		Haima = 142,

		[global::ProtoBuf.ProtoEnum(Name = @"HuaWei", Value = 143)]
		HuaWei = 143,

		[global::ProtoBuf.ProtoEnum(Name = @"JanGoogle", Value = 146)]
		JanGoogle = 146,

		[global::ProtoBuf.ProtoEnum(Name = @"JiFeng", Value = 149)]
		JiFeng = 149,

		[global::ProtoBuf.ProtoEnum(Name = @"KingSoft", Value = 152)]
		KingSoft = 152,

		[global::ProtoBuf.ProtoEnum(Name = @"KuaiShou", Value = 155)]
		KuaiShou = 155,

		[global::ProtoBuf.ProtoEnum(Name = @"Opera", Value = 158)]
		Opera = 158,

		[global::ProtoBuf.ProtoEnum(Name = @"P360", Value = 161)]
		P360 = 161,

		[global::ProtoBuf.ProtoEnum(Name = @"P91", Value = 164)]
		P91 = 164,

		[global::ProtoBuf.ProtoEnum(Name = @"PiPaWang", Value = 167)]
		PiPaWang = 167,

		[global::ProtoBuf.ProtoEnum(Name = @"PP", Value = 170)]
		PP = 170,

		[global::ProtoBuf.ProtoEnum(Name = @"QianChi", Value = 173)]
		QianChi = 173,

		[global::ProtoBuf.ProtoEnum(Name = @"QuyouGoogle", Value = 176)]
		QuyouGoogle = 176,

		[global::ProtoBuf.ProtoEnum(Name = @"QuyouLianTong", Value = 179)]
		QuyouLianTong = 179,

		[global::ProtoBuf.ProtoEnum(Name = @"QuyouPay168", Value = 182)]
		QuyouPay168 = 182,

		[global::ProtoBuf.ProtoEnum(Name = @"QuyouXiyou", Value = 185)]
		QuyouXiyou = 185,

		[global::ProtoBuf.ProtoEnum(Name = @"QuyouYiDong", Value = 188)]
		QuyouYiDong = 188,

		[global::ProtoBuf.ProtoEnum(Name = @"Suishouwan", Value = 191)]
		Suishouwan = 191,

		[global::ProtoBuf.ProtoEnum(Name = @"Tencent", Value = 194)]
		Tencent = 194,

		[global::ProtoBuf.ProtoEnum(Name = @"TongBuTui", Value = 197)]
		TongBuTui = 197,

		[global::ProtoBuf.ProtoEnum(Name = @"UC", Value = 200)]
		UC = 200,

		[global::ProtoBuf.ProtoEnum(Name = @"Wali", Value = 203)]
		Wali = 203,

		/// <summary>
		/// 206 and 207 are adjacent numbers for two related spellings; a third member at 446 has a
		/// name differing from the one at 206 only in letter case.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"XiaoMi", Value = 206)]
		XiaoMi = 206,

		[global::ProtoBuf.ProtoEnum(Name = @"XiaoMiPad", Value = 207)]
		XiaoMiPad = 207,

		[global::ProtoBuf.ProtoEnum(Name = @"XinMei", Value = 209)]
		XinMei = 209,

		[global::ProtoBuf.ProtoEnum(Name = @"YingYongHui", Value = 212)]
		YingYongHui = 212,

		/// <summary>
		/// The names at 213 and 430 differ only in letter case, and 414 carries a prefixed form of
		/// the same spelling; all three are distinct numbers, so a case-insensitive Enum.Parse
		/// cannot tell the first two apart.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TorneVex", Value = 213)]
		TorneVex = 213,

		/// <summary>
		/// 215 likewise has a case-only twin at 431, plus prefixed spellings at 415 and 432, so
		/// anything that handles them as one platform has to list all four numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Yijie", Value = 215)]
		Yijie = 215,

		[global::ProtoBuf.ProtoEnum(Name = @"Letv", Value = 216)]
		Letv = 216,

		[global::ProtoBuf.ProtoEnum(Name = @"YingYongBao", Value = 217)]
		YingYongBao = 217,

		[global::ProtoBuf.ProtoEnum(Name = @"MoXian", Value = 218)]
		MoXian = 218,

		[global::ProtoBuf.ProtoEnum(Name = @"TengWang", Value = 219)]
		TengWang = 219,

		[global::ProtoBuf.ProtoEnum(Name = @"MyGame", Value = 220)]
		MyGame = 220,

		[global::ProtoBuf.ProtoEnum(Name = @"Douyu", Value = 221)]
		Douyu = 221,

		[global::ProtoBuf.ProtoEnum(Name = @"GameBT", Value = 222)]
		GameBT = 222,

		/// <summary>
		/// 223 is the top of this range; the member at 450 has the same name in capitals but is a
		/// separate wire value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Zhishang", Value = 223)]
		Zhishang = 223,

		/// <summary>
		/// A new range opens at 300 after the unmapped gap from 224 to 299.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos", Value = 300)]
		AnQuIos = 300,

		/// <summary>
		/// In 301–308 the unsuffixed member takes 301 and a two-digit suffix nn takes 300 + nn, so
		/// the member ending 05 is 305; there is no member ending 01.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos", Value = 301)]
		DianZhiIos = 301,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos02", Value = 302)]
		DianZhiIos02 = 302,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos03", Value = 303)]
		DianZhiIos03 = 303,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos04", Value = 304)]
		DianZhiIos04 = 304,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos05", Value = 305)]
		DianZhiIos05 = 305,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos06", Value = 306)]
		DianZhiIos06 = 306,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos07", Value = 307)]
		DianZhiIos07 = 307,

		[global::ProtoBuf.ProtoEnum(Name = @"DianZhiIos08", Value = 308)]
		DianZhiIos08 = 308,

		/// <summary>
		/// 311–318 follow the same last-digit scheme, but the first three carry lettered suffixes
		/// instead of 01 to 03; 314, suffix 04, is the first numbered one.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos_sgzlz", Value = 311)]
		YTKIos_sgzlz = 311,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos_swsg", Value = 312)]
		YTKIos_swsg = 312,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos_lhsgz", Value = 313)]
		YTKIos_lhsgz = 313,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos04", Value = 314)]
		YTKIos04 = 314,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos05", Value = 315)]
		YTKIos05 = 315,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos06", Value = 316)]
		YTKIos06 = 316,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos07", Value = 317)]
		YTKIos07 = 317,

		[global::ProtoBuf.ProtoEnum(Name = @"YTKIos08", Value = 318)]
		YTKIos08 = 318,

		/// <summary>
		/// 321–328 use the scheme of 301–308: the unsuffixed member at 321, then suffix nn at 320 +
		/// nn, so the member ending 06 is 326.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos", Value = 321)]
		LeTangIos = 321,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos02", Value = 322)]
		LeTangIos02 = 322,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos03", Value = 323)]
		LeTangIos03 = 323,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos04", Value = 324)]
		LeTangIos04 = 324,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos05", Value = 325)]
		LeTangIos05 = 325,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos06", Value = 326)]
		LeTangIos06 = 326,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos07", Value = 327)]
		LeTangIos07 = 327,

		[global::ProtoBuf.ProtoEnum(Name = @"LeTangIos08", Value = 328)]
		LeTangIos08 = 328,

		/// <summary>
		/// 331–338 repeat the shape of 311–318: three lettered suffixes at 331 to 333, then
		/// suffixes 04 to 08 at 334 to 338.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos_kpyxsgz", Value = 331)]
		AnQuIos_kpyxsgz = 331,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos_rxwssg", Value = 332)]
		AnQuIos_rxwssg = 332,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos_sgyxb", Value = 333)]
		AnQuIos_sgyxb = 333,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos04", Value = 334)]
		AnQuIos04 = 334,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos05", Value = 335)]
		AnQuIos05 = 335,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos06", Value = 336)]
		AnQuIos06 = 336,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos07", Value = 337)]
		AnQuIos07 = 337,

		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIos08", Value = 338)]
		AnQuIos08 = 338,

		/// <summary>
		/// 341–348 again put the unsuffixed member at 341 and suffix nn at 340 + nn.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos", Value = 341)]
		QingYuanIos = 341,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos02", Value = 342)]
		QingYuanIos02 = 342,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos03", Value = 343)]
		QingYuanIos03 = 343,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos04", Value = 344)]
		QingYuanIos04 = 344,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos05", Value = 345)]
		QingYuanIos05 = 345,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos06", Value = 346)]
		QingYuanIos06 = 346,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos07", Value = 347)]
		QingYuanIos07 = 347,

		[global::ProtoBuf.ProtoEnum(Name = @"QingYuanIos08", Value = 348)]
		QingYuanIos08 = 348,

		/// <summary>
		/// 351 and 352 close the 300s; 353 to 400 are unmapped.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VnIos", Value = 351)]
		VnIos = 351,

		[global::ProtoBuf.ProtoEnum(Name = @"LtIos", Value = 352)]
		LtIos = 352,

		/// <summary>
		/// Each IosReserved_nn sits at 400 + nn, from _01 at 401 to _10 at 410; they are ordinary
		/// members and serialize like any other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_01", Value = 401)]
		IosReserved_01 = 401,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_02", Value = 402)]
		IosReserved_02 = 402,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_03", Value = 403)]
		IosReserved_03 = 403,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_04", Value = 404)]
		IosReserved_04 = 404,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_05", Value = 405)]
		IosReserved_05 = 405,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_06", Value = 406)]
		IosReserved_06 = 406,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_07", Value = 407)]
		IosReserved_07 = 407,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_08", Value = 408)]
		IosReserved_08 = 408,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_09", Value = 409)]
		IosReserved_09 = 409,

		[global::ProtoBuf.ProtoEnum(Name = @"IosReserved_10", Value = 410)]
		IosReserved_10 = 410,
		/// <summary>
		/// From 411 to 456 the numbering is contiguous, each member one above the previous; 411 is
		/// not 1, so code matching the member at 1 does not match this one despite the shared name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_QH", Value = 411)]
		PLATFORM_QH = 411,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_QH_IOS_SHENHAO", Value = 412)]
		PLATFORM_QH_IOS_SHENHAO = 412,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_QH_IOS_PPZS", Value = 413)]
		PLATFORM_QH_IOS_PPZS = 413,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_TORNEVEX", Value = 414)]
		PLATFORM_TORNEVEX = 414,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_YIJIE", Value = 415)]
		PLATFORM_YIJIE = 415,
		/// <summary>
		/// 161, 416, 417 and 449 all have names ending in 360 but are four separate wire values, so
		/// a check for one does not cover the others.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_360", Value = 416)]
		PLATFORM_360 = 416,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_IOS_360", Value = 417)]
		PLATFORM_IOS_360 = 417,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_BINGYONGHUI_DIANXIN", Value = 418)]
		PLATFORM_BINGYONGHUI_DIANXIN = 418,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_BINGYONGHUI_LIANTONG", Value = 419)]
		PLATFORM_BINGYONGHUI_LIANTONG = 419,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_BINGYONGHUI_YIDONG", Value = 420)]
		PLATFORM_BINGYONGHUI_YIDONG = 420,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_BINGYONGHUI_WOJIA", Value = 421)]
		PLATFORM_BINGYONGHUI_WOJIA = 421,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_MI", Value = 422)]
		PLATFORM_MI = 422,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_MI_BINGYONGHUI", Value = 423)]
		PLATFORM_MI_BINGYONGHUI = 423,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_UC", Value = 424)]
		PLATFORM_UC = 424,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_PPZS", Value = 425)]
		PLATFORM_PPZS = 425,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_IOS_ZHONGSHUWANGU", Value = 426)]
		PLATFORM_IOS_ZHONGSHUWANGU = 426,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_LUNKU_IOS_91", Value = 427)]
		PLATFORM_LUNKU_IOS_91 = 427,
		[global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_YINGYONGBAO", Value = 428)]
		PLATFORM_YINGYONGBAO = 428,
		/// <summary>
		/// DEBUG here is an ordinary member at 429, unrelated to the DEBUG preprocessor symbol, so
		/// it exists and serializes in every build configuration.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DEBUG", Value = 429)]
		DEBUG = 429,
		[global::ProtoBuf.ProtoEnum(Name = @"Tornevex", Value = 430)]
		Tornevex = 430,
		[global::ProtoBuf.ProtoEnum(Name = @"YIJIE", Value = 431)]
		YIJIE = 431,
		[global::ProtoBuf.ProtoEnum(Name = @"PT_YIJIE", Value = 432)]
		PT_YIJIE = 432,
		[global::ProtoBuf.ProtoEnum(Name = @"YYB", Value = 433)]
		YYB = 433,
		[global::ProtoBuf.ProtoEnum(Name = @"WECHAT", Value = 434)]
		WECHAT = 434,
		[global::ProtoBuf.ProtoEnum(Name = @"FACEBOOK", Value = 435)]
		FACEBOOK = 435,
		[global::ProtoBuf.ProtoEnum(Name = @"SINABLOG", Value = 436)]
		SINABLOG = 436,
		[global::ProtoBuf.ProtoEnum(Name = @"NETEASE", Value = 437)]
		NETEASE = 437,
		[global::ProtoBuf.ProtoEnum(Name = @"MOBIL", Value = 438)]
		MOBIL = 438,
		[global::ProtoBuf.ProtoEnum(Name = @"KWAI", Value = 439)]
		KWAI = 439,
		[global::ProtoBuf.ProtoEnum(Name = @"IFEEL", Value = 440)]
		IFEEL = 440,
		[global::ProtoBuf.ProtoEnum(Name = @"FS_SELF", Value = 441)]
		FS_SELF = 441,
		[global::ProtoBuf.ProtoEnum(Name = @"DISNEY", Value = 442)]
		DISNEY = 442,
		[global::ProtoBuf.ProtoEnum(Name = @"ASIA_IOS", Value = 443)]
		ASIA_IOS = 443,
		[global::ProtoBuf.ProtoEnum(Name = @"ALWIN_IOS", Value = 444)]
		ALWIN_IOS = 444,
		[global::ProtoBuf.ProtoEnum(Name = @"STEAM", Value = 445)]
		STEAM = 445,
		/// <summary>
		/// 446 is the case-only twin of 206, and 447 extends the same spelling with a suffix; each
		/// decodes to its own member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Xiaomi", Value = 446)]
		Xiaomi = 446,
		[global::ProtoBuf.ProtoEnum(Name = @"XiaomiKr", Value = 447)]
		XiaomiKr = 447,
		[global::ProtoBuf.ProtoEnum(Name = @"KuPai", Value = 448)]
		KuPai = 448,
		[global::ProtoBuf.ProtoEnum(Name = @"u360", Value = 449)]
		u360 = 449,
		/// <summary>
		/// 450 and 223 differ only in letter case; the wire carries only the number, so the two
		/// never compare equal.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ZHISHANG", Value = 450)]
		ZHISHANG = 450,
		[global::ProtoBuf.ProtoEnum(Name = @"Zhifubao", Value = 451)]
		Zhifubao = 451,
		[global::ProtoBuf.ProtoEnum(Name = @"PPS_Android", Value = 452)]
		PPS_Android = 452,
		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIosHaiWai", Value = 453)]
		AnQuIosHaiWai = 453,
		[global::ProtoBuf.ProtoEnum(Name = @"AnQuIosHaiWai1", Value = 454)]
		AnQuIosHaiWai1 = 454,
		[global::ProtoBuf.ProtoEnum(Name = @"IPHONE_AN_QU_TW9", Value = 455)]
		IPHONE_AN_QU_TW9 = 455,
		/// <summary>
		/// 456 is the highest value and this last member has no trailing comma, so appending a
		/// member needs a comma added here. A new member must take a number not already listed,
		/// because peers decode by number alone and a reused number would be read as the existing
		/// member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"NOTEYUOU", Value = 456)]
		NOTEYUOU = 456
	}
}
