using com.game;
using PathologicalGames;
using UnityEngine;

namespace com.game.common.config.configData
{
    /// <summary>
    /// Holds no fields or members.
    /// </summary>
    class xingCanshuData
    {
    }
}
