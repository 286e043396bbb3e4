/*
 * Declares a serializable value type that holds a title and ten ranked string slots, First through
 * Tenth.
 */
using System;
namespace NinjaGuardian
{
	[Serializable]
	public struct LeaderboardSave
	{
		/// <summary>
		/// Because this is a struct, assignment copies all eleven references, and any field left
		/// unset stays null.
		/// </summary>
		public string Title;
		public string First;
		public string Second;
		public string Third;
		public string Fourth;
		public string Fifth;
		public string Sixth;
		public string Seventh;
		public string Eighth;
		public string Ninth;
		public string Tenth;
		
	}
}
