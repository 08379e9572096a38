/// <summary>
/// The game's platform plug-ins. The app store itself is not part of this project: nothing here buys.
/// </summary>
public class GamePluginManager
{
	private static GamePluginManager mShareManager = null;
	public static GamePluginManager ShareManager
	{
		get
		{
			if(mShareManager == null)
			{
				mShareManager = new GamePluginManager();
			}
			return mShareManager;
		}
	}
	
	/// <summary>
	/// The store's product id for each product.
	/// </summary>
	public string StoreProductBundleIdentifier(GameStoreProductId pProductId)
	{
		return "pony." + pProductId.ToString().ToLower();
	}
}
