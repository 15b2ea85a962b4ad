using game.util;

namespace game.model.config
{
    public partial class JinDouYunOffXYConfig
    {
        /// <summary>
        /// Starts the table empty, as the other offset tables do; getConfig then answers {0, 0}
        /// for every id nobody has added.
        /// </summary>
        public static void initOffXYConfig()
        {
            dic = new Dictionary();
        }
    }
}
