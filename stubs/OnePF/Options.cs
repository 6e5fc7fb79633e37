// A plain stand-in for the billing plug-in's options: filled in by the game, never read here.
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING
	}

	public class Options
	{
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}
}
