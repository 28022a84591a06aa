/*
 * Lists two edge choices, Top and Bottom, for values typed as EtchEdge.
 */
namespace Wizard.Controls
{
    public enum EtchEdge
    {
        Top,
        Bottom
    }

}
