/*
 * Declares a class whose constructor does nothing.
 */
namespace CyteRo
{
    public class LifeUpdateClass
    {
        public LifeUpdateClass()
        {
        }
    }
}
