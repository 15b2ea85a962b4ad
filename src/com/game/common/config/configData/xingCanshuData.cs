/*
 * Declares an empty internal class with no fields or methods.
 */
using com.game;
using UnityEngine;

namespace com.game.common.config.configData
{
    class xingCanshuData
    {
    }
}
