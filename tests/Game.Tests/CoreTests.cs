/*
 * Checks core helpers: the formula evaluator's variables, precedence and functions, time text
 * formats, the int tuples' text forms, and a dictionary whose key list keeps order.
 */
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;
using Xunit;

public class CoreTests
{
	[Fact]
	public void FormulaUsesVariablesPrecedenceAndFunctions ()
	{
		Dictionary<string, float> args = new Dictionary<string, float> ();
		args.Add ("hero_lv", 10);
		args.Add ("hero_class_lv", 3);
		// With hero_lv 10 and hero_class_lv 3: 10*20 + (3-1)^2 + 1 = 200 + 4 + 1 = 205.
		Assert.Equal (205f, new FormulaStringFx ("hero_lv*20+(hero_class_lv-1)^2+1").GetData (args));
		// -4 shows that ^ binds tighter than the leading minus, as -(2^2).
		Assert.Equal (-4f, new FormulaStringFx ("-2^2").GetData (args));
		Assert.Equal (3f, new FormulaStringFx ("max(1, floor(hero_lv/3))").GetData (args));
	}

	[Fact]
	public void FormulaWithUnknownVariableThrows ()
	{
		Assert.Throws<FormulaFxException> (() => new FormulaStringFx ("sumSec*2").GetData (new Dictionary<string, float> ()));
	}

	[Fact]
	public void TimeFormats ()
	{
		Assert.Equal ("01:02:05", GameCommon.GetTimeFormat (3725));
		Assert.Equal ("0:00", GameCommon.GetMiniteTimeFormat (0));
		Assert.Equal ("01:15", Common.GetTimeString (75));
	}

	[Fact]
	public void IntTextFormsParseBack ()
	{
		Int2 a = new Int2 (410001, -3);
		Assert.Equal (a, Int2.Parse (a.ToString ()));
		Int5 b;
		Assert.True (Int5.TryParse ("1:2:3:4:5", out b));
		Assert.Equal ("1:2:3:4:5", b.ToString ());
		Assert.False (Int3.TryParse ("1:2", out _));
	}

	[Fact]
	public void DictionaryKeepsKeyOrderAndSortsByValue ()
	{
		QHDictionary<int, int> d = new QHDictionary<int, int> ();
		d.Add (5, 30);
		d.Add (1, 10);
		d [7] = 20;
		d.Remove (1);
		d.SortByValue ((x, y) => x.CompareTo (y));
		// Key 1 is gone, and sorting ascending by value puts 7 (20) before 5 (30).
		Assert.Equal (new[] { 7, 5 }, d.keyList.ToArray ());
	}
}
