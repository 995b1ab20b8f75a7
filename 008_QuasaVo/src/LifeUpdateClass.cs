/*
 * Declares the empty LifeUpdateClass, which has no members.
 */
using System.Windows.Forms;


namespace QuasaVo
{
    public class LifeUpdateClass
    {
    }

}
