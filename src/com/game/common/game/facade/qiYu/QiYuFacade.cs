/*
 * Declares one notification key whose value equals its own name.
 */
namespace com.game.common.game.facade.qiYu
{
    public class QiYuFacade
    {
        public const string OPEN_QIYU = "OPEN_QIYU";
    }
}
