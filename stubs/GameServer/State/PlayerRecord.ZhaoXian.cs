// Stand-in for the game's servers: the player record's part for recruiting sages
// (ZhaoXianControl): where the recruit list starts in config/ZhaoXianKaChi; a refresh moves it on.
namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public int SageStart;
    }
}
