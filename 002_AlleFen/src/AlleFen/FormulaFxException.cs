/*
 * Thrown by FormulaStringFx with the formula text prefixed to its message.
 */
using System;

namespace AlleFen
{
	public class FormulaFxException : Exception
	{
		public FormulaFxException (string message) : base (message)
		{
		}
	}
}
