/*
 * Raised by QHTabTable when a row's first column is not an integer id.
 */
using System;

namespace AlleFen.Tab
{
	public class TabErrorException : Exception
	{
		public TabErrorException (string message) : base (message)
		{
		}
	}
}
