// Stand-in of the analytics SDK (not the SDK): it records what it is told, nothing more.
using System.Collections.Generic;

namespace Umeng
{
	public class GA
	{
		public enum PaySource { 移动 }
		public static List<string> pays = new List<string>();
		public static void Pay(double cash, PaySource source, string item, int amount, double price)
		{
			pays.Add(item + ":" + cash);
		}
	}

	public class Analytics
	{
		public static List<string> events = new List<string>();
		public static void Event(string eventId, string label)
		{
			events.Add(eventId + ":" + label);
		}
	}
}
