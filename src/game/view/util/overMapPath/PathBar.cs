/*
 * A plain record filled through its constructor, which takes the parent first and the distance
 * second.
 */
namespace game.view.util.overMapPath
{
	public class PathBar
	{
	    public int distance;                    //到初始顶点的距离
		public int parentVert;					//最短路径中的父顶点

		public PathBar(int pv, int d)
		{
		  	this.distance = d;
			this.parentVert = pv;
		}
	}
}
