// Replacement for the PlistCS reader, handing on to the NuGet package plist-cil.
using System.Text;
using Claunia.PropertyList;

namespace PlistCS
{
	public static class Plist
	{
		/// A dictionary plist gives a Dictionary<string, object>.
		public static object readPlistSource(string source)
		{
			return PropertyListParser.Parse(Encoding.UTF8.GetBytes(source)).ToObject();
		}
	}
}
