/*
 * Base for scene size: the fields default to 1000 by 600, but both virtual getters return 0 unless
 * overridden.
 */
namespace game.model.config
{
    public class SceneSizeDataInfo
    {
        protected int sceneHeight = 600;
        protected int sceneWidth = 1000;
        public SceneSizeDataInfo()
        {
        }

        public virtual int getSceneHeight()
        {
            return 0;
        }

        public virtual int getSceneWidth()
        {
            return 0;
        }
    }
}
