// Stand-in for the part of Microsoft PowerPoint's interop assembly
// (Microsoft.Office.Interop.PowerPoint) that 009's own interop declarations name and do not hold:
// the base Collection interface and PrintRange. PowerPoint, a host program, is not on this
// machine; these are type declarations that nothing implements here.
using System.Collections;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Collection : IEnumerable
    {
        int Count { get; }
    }

    public interface PrintRange
    {
        int Start { get; }

        int End { get; }
    }
}
