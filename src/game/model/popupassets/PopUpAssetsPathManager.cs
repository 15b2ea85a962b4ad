/*
 * Lazily created registry that maps a popup asset key to an array of paths. getAssetsPath casts
 * the stored entry to string[], and addAsset refuses keys that are already taken.
 */
using game.util;
namespace game.model.popupassets {
    public class PopUpAssetsPathManager
    {
        private static PopUpAssetsPathManager instance; 
	    private Dictionary pathDic = new Dictionary();
	    public PopUpAssetsPathManager()
	    {
		
	    }
	    public static PopUpAssetsPathManager getInstance() {
		    if (instance == null) {
		        instance = new PopUpAssetsPathManager();
		    }
		    return instance;
		
	    }
	    public string[] getAssetsPath(string index)
	    {
		    return (string[])pathDic[index];
	    }

	    private void addAsset(string index, string[] arr)
	    {
		    // A key counts as taken when its stored value is non-null; the exception message
		    // includes that key.
		    if (pathDic[index] != null) {
                throw new System.Exception("there is duplicate popUpLoader asset: " + index);
		    }
		    pathDic[index] = arr;
	    }

    }
}
