/*
 * Declares a class with only a parameterless constructor; it holds no state and has no behaviour.
 */
using game.log;
using UnityEngine;
namespace game.model.net
{
    public class CheatSpeed
    {
        public CheatSpeed()
        {
        }
    }
}
