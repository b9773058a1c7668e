/*
 * Builds the world, places player then target, draws it, then forever moves, checks for a hit and
 * redraws.
 */
namespace Game
{
    class Program
    {
        static void Main(string[] args)
        {
            World world = new World();
            world.createPlayer();
            world.createTarget();
            world.anzeigen();
            while (true)
            {
                world.move();
                world.check();
                world.anzeigen();
            }
        }
    }
}
