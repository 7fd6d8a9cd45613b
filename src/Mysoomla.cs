using Soomla.Store;

/// <summary>
/// The store's items.
/// </summary>
public class Mysoomla {

	// The starter pack; ExampleEventHandler grants it by this id.
	public static VirtualGood SB_PACK = new VirtualGood { ItemId = "sbpack" };
}
