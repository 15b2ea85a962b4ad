/*
 * Holds a 5000 check-delay constant; the constructor and init are empty.
 */
namespace game.model.dto
{
    public class CheatChecker
        {
            public static readonly double CHECK_DELAY = 5000;
            public CheatChecker()
            {
            }
            public void init()
            {
            }
        }
}
