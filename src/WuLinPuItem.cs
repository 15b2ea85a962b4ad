/*
 * One parsed WuLinPu entry, holding a tag byte, an id int and a have flag.
 */
using com.game.net.game.controller.WuLinPu;

public class WuLinPuItem
{
    public int tag;
    public int id;
    public int have;

   
}
