/*
 * Evaluates arithmetic formulas from text: the constructor splits the string once into number,
 * name and one-character operator tokens, and each GetData call walks those tokens with a
 * recursive-descent parser that computes the value as it goes. Precedence runs from
 * ParseExpression (+ -) through ParseTerm (* / %), ParseUnary and ParsePower down to ParsePrimary
 * (numbers, parentheses, variables, calls). The cursor pos and the table args are fields that
 * GetData resets, so the parse methods share them and only run inside GetData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AlleFen.Formula
{
	/// <summary>
	/// A formula from a table string, e.g. "hero_lv*10+(hero_class_lv-1)^2". Numbers, variables
	/// (letters, digits, '_'), + - * / % ^ (power), unary minus, parentheses and the functions
	/// min, max, floor, ceil, round, abs, pow, sqrt. Variables come from the table given to GetData.
	/// A malformed formula or an unknown variable throws FormulaFxException.
	/// </summary>
	public class FormulaStringFx
	{
		private readonly string formula;
		/// <summary>
		/// Filled once by the constructor; every GetData call reparses these same tokens from the
		/// start.
		/// </summary>
		private readonly List<string> tokens = new List<string> ();
		private int pos;
		private Dictionary<string, float> args;

		public FormulaStringFx (string formula)
		{
			// A null formula becomes empty, which Tokenize then rejects with "empty".
			this.formula = formula == null ? string.Empty : formula;
			Tokenize ();
		}

		public float GetData (Dictionary<string, float> table)
		{
			args = table;
			pos = 0;
			double value = ParseExpression ();
			// ParseExpression stops at the first token it cannot continue with: "2 3" yields 2 and
			// leaves "3", which is reported here.
			if (pos != tokens.Count) {
				throw Error ("unexpected '" + tokens [pos] + "'");
			}
			// All arithmetic runs in double and is narrowed to float only here.
			return (float)value;
		}

		public override string ToString ()
		{
			return formula;
		}

		private FormulaFxException Error (string message)
		{
			return new FormulaFxException ("formula \"" + formula + "\": " + message);
		}

		private void Tokenize ()
		{
			int i = 0;
			while (i < formula.Length) {
				char c = formula [i];
				if (char.IsWhiteSpace (c)) {
					i++;
				} else if (char.IsDigit (c) || c == '.') {
					int start = i;
					while (i < formula.Length && (char.IsDigit (formula [i]) || formula [i] == '.')) {
						i++;
					}
					tokens.Add (formula.Substring (start, i - start));
				} else if (char.IsLetter (c) || c == '_') {
					int start = i;
					while (i < formula.Length && (char.IsLetterOrDigit (formula [i]) || formula [i] == '_')) {
						i++;
					}
					tokens.Add (formula.Substring (start, i - start));
				} else if ("+-*/%^(),".IndexOf (c) >= 0) {
					tokens.Add (c.ToString ());
					i++;
				} else {
					throw Error ("bad character '" + c + "'");
				}
			}
			if (tokens.Count == 0) {
				throw Error ("empty");
			}
		}

		private string Peek ()
		{
			return pos < tokens.Count ? tokens [pos] : null;
		}

		private void Expect (string token)
		{
			if (Peek () != token) {
				throw Error ("'" + token + "' expected");
			}
			pos++;
		}

		private double ParseExpression ()
		{
			double value = ParseTerm ();
			// The loop keeps left-to-right order: "10-3-2" is (10-3)-2 = 5.
			while (Peek () == "+" || Peek () == "-") {
				string op = tokens [pos++];
				double rhs = ParseTerm ();
				value = op == "+" ? value + rhs : value - rhs;
			}
			return value;
		}

		private double ParseTerm ()
		{
			double value = ParseUnary ();
			while (Peek () == "*" || Peek () == "/" || Peek () == "%") {
				string op = tokens [pos++];
				double rhs = ParseUnary ();
				if (op == "*") {
					value *= rhs;
				} else if (op == "/") {
					// Division by zero is not checked; double gives infinity or NaN, and % keeps
					// the sign of the left operand.
					value /= rhs;
				} else {
					value %= rhs;
				}
			}
			return value;
		}

		private double ParseUnary ()
		{
			// Unary minus sits above ^ in the call chain, so "-2^2" is -(2^2) = -4.
			if (Peek () == "-") {
				pos++;
				return -ParseUnary ();
			}
			if (Peek () == "+") {
				pos++;
				return ParseUnary ();
			}
			return ParsePower ();
		}

		private double ParsePower ()
		{
			double value = ParsePrimary ();
			if (Peek () == "^") {
				pos++;
				// The exponent goes through ParseUnary, which reaches ParsePower again, so ^
				// groups to the right: "2^3^2" is 2^9 = 512, and "2^-1" is 0.5.
				return Math.Pow (value, ParseUnary ());
			}
			return value;
		}

		private double ParsePrimary ()
		{
			string token = Peek ();
			if (token == null) {
				throw Error ("unexpected end");
			}
			pos++;
			if (token == "(") {
				double value = ParseExpression ();
				Expect (")");
				return value;
			}
			if (char.IsDigit (token [0]) || token [0] == '.') {
				double number;
				if (!double.TryParse (token, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
					throw Error ("bad number '" + token + "'");
				}
				return number;
			}
			if (char.IsLetter (token [0]) || token [0] == '_') {
				// pos already points past the name, so a following "(" makes it a call; "min
				// (1,2)" counts too, since Tokenize drops spaces.
				if (Peek () == "(") {
					return CallFunction (token);
				}
				return Variable (token);
			}
			throw Error ("unexpected '" + token + "'");
		}

		private double Variable (string name)
		{
			float value;
			if (args != null) {
				// An exact key is tried first; otherwise the first key equal ignoring case, in the
				// dictionary's enumeration order, wins.
				if (args.TryGetValue (name, out value)) {
					return value;
				}
				foreach (KeyValuePair<string, float> pair in args) {
					if (string.Equals (pair.Key, name, StringComparison.OrdinalIgnoreCase)) {
						return pair.Value;
					}
				}
			}
			// With a null table every variable ends here.
			throw Error ("unknown variable '" + name + "'");
		}

		private double CallFunction (string name)
		{
			Expect ("(");
			List<double> a = new List<double> ();
			if (Peek () != ")") {
				a.Add (ParseExpression ());
				while (Peek () == ",") {
					pos++;
					a.Add (ParseExpression ());
				}
			}
			Expect (")");
			// Names match ignoring case; min and max take one or more arguments, pow exactly two,
			// the rest exactly one.
			switch (name.ToLowerInvariant ()) {
			case "min":
				if (a.Count > 0) {
					double m = a [0];
					for (int i = 1; i < a.Count; i++) {
						m = Math.Min (m, a [i]);
					}
					return m;
				}
				break;
			case "max":
				if (a.Count > 0) {
					double m = a [0];
					for (int i = 1; i < a.Count; i++) {
						m = Math.Max (m, a [i]);
					}
					return m;
				}
				break;
			case "floor":
				if (a.Count == 1) {
					return Math.Floor (a [0]);
				}
				break;
			case "ceil":
				if (a.Count == 1) {
					return Math.Ceiling (a [0]);
				}
				break;
			case "round":
				if (a.Count == 1) {
					// AwayFromZero turns 2.5 into 3 and -2.5 into -3, where Math.Round's default
					// gives 2 and -2.
					return Math.Round (a [0], MidpointRounding.AwayFromZero);
				}
				break;
			case "abs":
				if (a.Count == 1) {
					return Math.Abs (a [0]);
				}
				break;
			case "sqrt":
				if (a.Count == 1) {
					return Math.Sqrt (a [0]);
				}
				break;
			case "pow":
				if (a.Count == 2) {
					return Math.Pow (a [0], a [1]);
				}
				break;
			default:
				throw Error ("unknown function '" + name + "'");
			}
			// Reached only through a known function's break, that is a wrong argument count;
			// unknown names already threw in default.
			throw Error ("wrong argument count for '" + name + "'");
		}
	}
}
