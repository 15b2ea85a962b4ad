/*
 * A graph vertex with a label and a tree-membership flag that starts false.
 */
namespace game.view.util.overMapPath
{
	public class Vertex
	 {
		public string label;					//场景 label
		public bool isInTree;
		public Vertex(string lab)
		{
	      label = lab;
		  isInTree = false;
		}
	}
}
