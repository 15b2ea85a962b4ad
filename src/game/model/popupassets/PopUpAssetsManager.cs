using game.util;

namespace game.model.popupassets {
    public class PopUpAssetsManager
    {
	    

	    private static PopUpAssetsManager instance; 
	
	    private Dictionary assetsDic = new Dictionary();
	
	    public PopUpAssetsManager()
	    {
	    }

		public static PopUpAssetsManager getInstance() {
            if (instance == null) {
                instance = new PopUpAssetsManager();
            }
            return instance;
		
	    }

	    /// <summary>
	    /// Casts the stored value to bool; an index that was never set reads as false.
	    /// </summary>
	    public bool hasLoaded(string index)
	    {
		    // Reads through getInstance(), not this, so the flag always comes from the singleton.
		    object value = getInstance().assetsDic[index];
		    return value is bool && (bool)value;
	    }

        public void setLoaded(string index, bool flag)
	    {
		    assetsDic[index] = flag;
	    }

    }
}
