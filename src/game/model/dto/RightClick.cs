/*
 * Records a right-click position given at construction, plus a done flag that starts false. stop
 * sets the flag and isOver reports it; the class has no setter for the coordinates.
 */
namespace game.model.dto
{
    public class RightClick
    {
        protected bool over;
        protected int vx;
        protected int vy;
	
        public RightClick(int vx, int vy)
        {
            this.vx = vx;
            this.vy = vy;
            this.over = false;
        }
        public bool isOver()
        {
            return this.over;
        }
        public void stop()
        {
            this.over = true;
        }
        public int getX()
        {
            return this.vx;
        }
        public int getY()
        {
            return this.vy;
        }
    }
}
