// A plain stand-in for the billing plug-in's purchase record: only what the shop reads.
namespace OnePF
{
	public class Purchase
	{
		public string Sku { get; private set; }
		public string DeveloperPayload { get; private set; }
	}
}
